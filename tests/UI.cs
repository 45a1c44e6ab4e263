[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PatternSearch2DTest.Tests {
   using System;
   using System.Diagnostics;
   using System.Drawing;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Threading;
   using System.Windows.Forms;
   using LotusAPI.Controls.Dialogs;
   using Xunit;

   /// <summary>Drives the main window as the program builds it: its controls, its own handlers,
   /// and the dialogs they open.</summary>
   static class UI {
      const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

      /// <summary>Starts the main window as Program does; fresh, with no saved settings.</summary>
      public static FormPatternSearch Open(bool fresh = true) {
         if (fresh)
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\LotusAPI", false);
         var f = new FormPatternSearch();
         f.Show();
         Pump();
         return f;
      }

      public static T Get<T>(this object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
      public static void Set(this object o, string name, object v) => o.GetType().GetField(name, Any).SetValue(o, v);
      public static void Fire(this Form f, string handler) => f.GetType().GetMethod(handler, Any).Invoke(f, new object[] { null, EventArgs.Empty });

      /// <summary>Runs act on the next dialog that shows, once.</summary>
      public static void OnDialog(Action<Form> act) {
         EventHandler h = null;
         h = (s, e) => {
            var d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
            if (d != null) {
               Application.Idle -= h;
               act(d);
            }
         };
         Application.Idle += h;
      }

      /// <summary>Clicks the dialog's button with this text.</summary>
      public static void Press(this Control d, string text) =>
         All(d).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

      public static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
         c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

      public static void Pump(int ms = 100) {
         var sw = Stopwatch.StartNew();
         while (sw.ElapsedMilliseconds < ms) {
            Application.DoEvents();
            Thread.Sleep(5);
         }
      }

      public static void WaitFor(Func<bool> done, int ms = 10000) {
         var sw = Stopwatch.StartNew();
         while (!done()) {
            Assert.True(sw.ElapsedMilliseconds < ms, "timed out");
            Pump(20);
         }
      }

      /// <summary>Types the path into a file dialog and presses its button.</summary>
      public static void PickFile(Form d, string path, string button) {
         All(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
         d.Press(button);
      }

      /// <summary>Picks a folder on the Desktop in the folder dialog.</summary>
      public static void PickFolder(Form d, string dir) {
         var tv = All(d).OfType<TreeView>().First();
         tv.Nodes[0].Expand();
         tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == Path.GetFileName(dir));
         d.Press("OK");
      }

      public static void OpenImage(this Form f, string path) {
         OnDialog(d => PickFile(d, path, "Open"));
         f.Fire("openToolStripMenuItem_Click");
      }

      /// <summary>Trains the single detector in its editor on the pattern at r.</summary>
      public static void Train(this Form f, Rectangle r) {
         OnDialog(d => {
            ((FormPatternSearch2DEditor)d).Detector.PatternRect = r;
            d.Press("OK");
         });
         f.Fire("singlePatternToolStripMenuItem_Click");
      }

      /// <summary>Connects the folder camera in the connect dialog.</summary>
      public static void Connect(this Form f, string dir) {
         OnDialog(d => {
            ((LotusAPI.HW.CameraDevice)All(d).OfType<PropertyGrid>().First().SelectedObject).Address = dir;
            d.Press("OK");
         });
         f.Fire("connectToolStripMenuItem_Click");
      }

      /// <summary>The result grid's rows.</summary>
      public static System.Data.DataRow[] Rows(this Form f) =>
         ((System.Data.DataTable)f.Get<DataGridView>("dgv_Result").DataSource)?.Rows.Cast<System.Data.DataRow>().ToArray();

      /// <summary>The gray level of an image at (x, y).</summary>
      public static int Pixel(this LotusAPI.MV.Image img, int x, int y) => img.Get<byte[]>("Data")[y * img.Width + x];

      /// <summary>A new empty folder on the Desktop, where the folder dialog can pick it.</summary>
      public static string Folder() {
         var d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Path.GetRandomFileName());
         Directory.CreateDirectory(d);
         return d;
      }

      /// <summary>Saves a 320x240 gray (120) scene with a 40x30 pattern A at each point of a, and
      /// a pattern B at each point of b.</summary>
      public static string Scene(string path, Point[] a, params Point[] b) {
         using (var bmp = new Bitmap(320, 240))
         using (var g = Graphics.FromImage(bmp)) {
            g.Clear(Color.FromArgb(120, 120, 120));
            foreach (var p in a) {
               g.FillRectangle(Brushes.Black, p.X, p.Y, 40, 30);
               g.FillEllipse(Brushes.White, p.X + 4, p.Y + 4, 16, 16);
               g.FillRectangle(Brushes.White, p.X + 24, p.Y + 18, 12, 8);
            }
            foreach (var p in b) {
               g.FillRectangle(Brushes.White, p.X, p.Y, 40, 30);
               g.FillRectangle(Brushes.Black, p.X + 17, p.Y + 2, 6, 26);
               g.FillRectangle(Brushes.Black, p.X + 2, p.Y + 12, 36, 6);
            }
            bmp.Save(path);
         }
         return path;
      }
   }
}
