// Stand-in for the LotusAPI vision library's controls and dialogs, which no registry serves: a log
// view, the standard WinForms dialogs, and plain editors built on a PropertyGrid.
namespace LotusAPI.Controls {
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   public enum LogDateTimeFormat { TimeOnly, DateTime }

   public class LogView : RichTextBox {
      public Color ColorDateTime { get; set; }
      public Color ColorDebug { get; set; }
      public Color ColorError { get; set; }
      public Color ColorFatal { get; set; }
      public Color ColorInfo { get; set; }
      public Color ColorNormal { get; set; }
      public Color ColorTrace { get; set; }
      public Color ColorWarning { get; set; }
      public LogDateTimeFormat DateTimeFormat { get; set; }
      public int LineBuffer { get; set; }
      public bool ShowDateTime { get; set; }
      public int UpdateInterval { get; set; }
   }

   /// <summary>Writes error messages into a log view, from any thread.</summary>
   public class LogViewLogger {
      readonly LogView _view;

      public LogViewLogger(LogView view) {
         this._view = view;
      }

      public void Write(string msg) {
         Action add = () => {
            this._view.SelectionStart = this._view.TextLength;
            this._view.SelectionColor = this._view.ColorError;
            this._view.AppendText(msg + Environment.NewLine);
         };
         if (this._view.IsHandleCreated && this._view.InvokeRequired)
            this._view.BeginInvoke(add);
         else
            add();
      }
   }
}

namespace LotusAPI.Controls.Dialogs {
   using System;
   using System.Drawing;
   using System.IO;
   using System.Reflection;
   using System.Windows.Forms;
   using LotusAPI.HW;
   using LotusAPI.MV;
   using PeterO.Cbor;
   using Image = LotusAPI.MV.Image;

   public static class DialogUtils {
      const BindingFlags Props = BindingFlags.Instance | BindingFlags.Public;

      public static void ShowErrMsg(string msg) =>
         MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

      public static bool AskForConfirmation(string msg) =>
         MessageBox.Show(msg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

      /// <summary>The picked folder, or "" on cancel.</summary>
      public static string ShowFolderBrowserDialog(string title) {
         using (var d = new FolderBrowserDialog { Description = title })
            return d.ShowDialog() == DialogResult.OK ? d.SelectedPath : "";
      }

      /// <summary>The picked file, or "" on cancel.</summary>
      public static string ShowOpenImageFileDialog(string title) {
         using (var d = new OpenFileDialog { Title = title, Filter = "Images|*.bmp;*.jpg;*.jpeg;*.png|All files|*.*" })
            return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
      }

      public static void SaveJsonFile(object obj, string title) {
         using (var d = new SaveFileDialog { Title = title, Filter = "JSON|*.json" })
            if (d.ShowDialog() == DialogResult.OK)
               File.WriteAllText(d.FileName, JsonUtils.ToJson(obj, Props).Cbor.ToJSONString());
      }

      /// <summary>The picked JSON file; cancel throws OperationCanceledException.</summary>
      public static Json OpenJsonFile(string title) {
         using (var d = new OpenFileDialog { Title = title, Filter = "JSON|*.json" }) {
            if (d.ShowDialog() != DialogResult.OK)
               throw new OperationCanceledException();
            return new Json(CBORObject.FromJSONString(File.ReadAllText(d.FileName)));
         }
      }
   }

   /// <summary>A PropertyGrid over a copy of the object; OK copies the edits back.</summary>
   public class FormObjectEditor : Form {
      protected const BindingFlags Props = BindingFlags.Instance | BindingFlags.Public;
      protected readonly PropertyGrid Grid = new PropertyGrid { Dock = DockStyle.Fill };
      protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
      readonly object _obj;

      public FormObjectEditor(object obj) {
         this.Text = obj.GetType().Name;
         this.ClientSize = new Size(420, 480);
         this.StartPosition = FormStartPosition.CenterParent;
         this.Controls.Add(this.Grid);
         this.Controls.Add(this.Buttons);
         this.AcceptButton = this.AddButton("OK", () => {
            this.Accept();
            this.DialogResult = DialogResult.OK;
         });
         this.CancelButton = this.AddButton("Cancel", () => this.DialogResult = DialogResult.Cancel);
         this._obj = obj;
         this.Grid.SelectedObject = JsonUtils.Read(obj.GetType(), JsonUtils.ToJson(obj, Props), Props);
      }

      /// <summary>Adds a button whose errors are shown, not thrown.</summary>
      protected Button AddButton(string text, Action click) {
         var b = new Button { Text = text, AutoSize = true };
         b.Click += (o, e) => {
            try {
               click();
            } catch (Exception ex) {
               DialogUtils.ShowErrMsg(ex.Message);
            }
         };
         this.Buttons.Controls.Add(b);
         return b;
      }

      protected virtual void Accept() =>
         JsonUtils.Fill(this._obj, JsonUtils.ToJson(this.Grid.SelectedObject, Props).Cbor, Props);
   }

   /// <summary>Picks the folder of a folder camera; OK connects it.</summary>
   public class FormCameraConnect : FormObjectEditor {
      public FormCameraConnect() : base(new CameraDevice()) {
         this.Text = "Camera Connect";
         this.AddButton("Folder...", () => {
            ((CameraDevice)this.Grid.SelectedObject).Address = DialogUtils.ShowFolderBrowserDialog("Camera folder");
            this.Grid.Refresh();
         });
      }

      public CameraDevice Camera { get; private set; }

      protected override void Accept() {
         var cam = (CameraDevice)this.Grid.SelectedObject;
         cam.Connect();
         this.Camera = cam;
      }
   }

   /// <summary>Edits a copy of a detector over the image; OK trains it and returns it in
   /// Detector.</summary>
   public class FormPatternSearch2DEditor : FormObjectEditor {
      readonly FastImageView _view = new FastImageView { Dock = DockStyle.Fill, ShowImageBorder = true };
      readonly bool _reset_searcharea;
      Image _img;

      public FormPatternSearch2DEditor(PatternSearch2D detector, bool reset_searcharea_when_open) : base(detector) {
         this.Text = "Pattern";
         this.ClientSize = new Size(1000, 600);
         this._reset_searcharea = reset_searcharea_when_open;
         this.Grid.Dock = DockStyle.Right;
         this.Grid.Width = 300;
         this.Grid.PropertyValueChanged += (o, e) => this._view.Invalidate();
         this.Controls.Add(this._view);
         this._view.BringToFront();
         this._view.SizeChanged += (o, e) => this._view.AutoScale();
         this._view.PostRenderDrawEvent += v => {
            v.DrawRectangle(this.Detector.SearchArea, Color.Blue, 1);
            v.DrawRectangle(this.Detector.PatternRect, Color.Lime, 2);
         };
      }

      public PatternSearch2D Detector => (PatternSearch2D)this.Grid.SelectedObject;

      public void SetImage(Image img) {
         this._img = img ?? throw new ArgumentException("No image: open an image first.");
         if (this._reset_searcharea)
            this.Detector.SearchArea = new Rectangle(0, 0, img.Width, img.Height);
         if (this.Detector.PatternRect.IsEmpty)
            this.Detector.PatternRect = new Rectangle(img.Width / 4, img.Height / 4, img.Width / 2, img.Height / 2);
         this._view.SetImage(img, true);
      }

      protected override void Accept() => this.Detector.Train(this._img);
   }

   /// <summary>Lists the patterns of a multi detector; Add trains one more through the single
   /// editor on the same image.</summary>
   public class FormMultiPatternSearch2DEditor : FormObjectEditor {
      readonly ListBox _list = new ListBox { Dock = DockStyle.Left, Width = 150 };
      Image _img;

      public FormMultiPatternSearch2DEditor(MultiPatternSearch2D multi, bool reset_searcharea_when_open, bool copy) : base(multi) {
         this.Text = "Patterns";
         if (!copy)
            this.Grid.SelectedObject = multi;
         this.MultiPatternDetector = (MultiPatternSearch2D)this.Grid.SelectedObject;
         this.Controls.Add(this._list);
         this._list.SelectedIndexChanged += (o, e) => this.Grid.SelectedObject = this._list.SelectedItem;
         this._list.Format += (o, e) => e.Value = "Pattern " + this.MultiPatternDetector.Detectors.IndexOf((PatternSearch2D)e.ListItem);
         this._list.Items.AddRange(this.MultiPatternDetector.Detectors.ToArray());
         this.AddButton("Remove", () => {
            this.MultiPatternDetector.Detectors.Remove((PatternSearch2D)this._list.SelectedItem);
            this._list.Items.Remove(this._list.SelectedItem);
         });
         this.AddButton("Add...", () => {
            var frm = new FormPatternSearch2DEditor(new PatternSearch2D(), reset_searcharea_when_open);
            frm.SetImage(this._img);
            if (frm.ShowDialog(this) == DialogResult.OK) {
               this.MultiPatternDetector.Detectors.Add(frm.Detector);
               this._list.Items.Add(frm.Detector);
            }
         });
      }

      public MultiPatternSearch2D MultiPatternDetector { get; private set; }

      public void SetImage(Image img) => this._img = img ?? throw new ArgumentException("No image: open an image first.");

      protected override void Accept() { }
   }
}
