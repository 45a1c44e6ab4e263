/*
 * A WinForms test window loads grayscale images from a file, a folder or a camera, preprocesses
 * them, runs a single-pattern or multi-pattern 2D search on them, and shows the matches both drawn
 * over the image and listed in a table. The raw image in _img becomes the processed _gimg in
 * _UpdateCrrImage, which applies Gaussian smoothing, then gain alpha and offset beta.
 * ProcessCurrentImage then runs the finder chosen by _mode, and the view's post-render handler
 * draws the stored results. A 50 ms timer captures camera frames on a worker thread while RUN is
 * checked. The _syncobj lock and the _busy flag keep the two threads from overlapping. Finder and
 * camera settings are kept in the LotusAPI Registry as CBOR-encoded JSON.
 */
namespace PatternSearch2DTest {
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Drawing;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Threading.Tasks;
   using System.Windows.Forms;
   using LotusAPI;
   using LotusAPI.Controls;
   using LotusAPI.Controls.Dialogs;
   using LotusAPI.HW;
   using LotusAPI.Math;
   using LotusAPI.MV;
   using Abeo.Controls;
   using Abeo.Controls.Common;
   using Abeo.Controls.Roundable;
   using Logger = LotusAPI.Logger;
   using Image = LotusAPI.MV.Image;

   public class FormPatternSearch : Form {
      /// <summary>
      /// Chooses which finder ProcessCurrentImage runs and which result array the overlay draws;
      /// _mode is never initialised, so it starts as SinglePattern (0).
      /// </summary>
      private enum SearchMode {
         SinglePattern = 0,
         MultiPattern = 1
      }

      private CameraDevice _cam;
      /// <summary>
      /// Latest raw grayscale image from a file or camera; it is the source for preprocessing and
      /// is what the detector editors receive.
      /// </summary>
      private Image _img;
      /// <summary>
      /// Preprocessed image that is searched and displayed; it is only reassigned inside the
      /// _syncobj lock.
      /// </summary>
      private Image _gimg;
      /// <summary>
      /// Single-pattern matches from the last search; they stay in place when a later search is
      /// skipped.
      /// </summary>
      private PatternSearch2D.Result[] _results;
      /// <summary>
      /// Multi-pattern matches from the last search; each entry carries its detector and detector
      /// index.
      /// </summary>
      private MultiPatternSearch2D.Result[] _multi_results;

      private SearchMode _mode;
      private CameraModel _cam_model;
      private Plane3f _plane;
      /// <summary>
      /// Gaussian radius computed by cbb_Blur_SelectedIndexChanged; 0 means no smoothing.
      /// </summary>
      private int _blur_rad;
      /// <summary>
      /// Set by the timer's worker task while it runs, so a tick that arrives meanwhile returns at
      /// once.
      /// </summary>
      private bool _busy;
      /// <summary>
      /// Folder chosen by Open Directory; cbb_File holds bare file names that are joined to this
      /// path when loaded, and it is empty after Open Image.
      /// </summary>
      private string _path = "";
      /// <summary>
      /// Window title captured in the constructor, so the current file path can be appended to it
      /// without piling up.
      /// </summary>
      private string _progname = "";
      private PatternSearch2D _finder = new PatternSearch2D();
      /// <summary>
      /// Created fresh and replaced only when the multi-pattern editor returns OK; the constructor
      /// does not read it from the registry.
      /// </summary>
      private MultiPatternSearch2D _multi_finder = new MultiPatternSearch2D();

      private System.ComponentModel.IContainer components;
      private LogView logView1;
      private FlatPanel flatPanel1;
      private Timer timer1;
      private FlatCheckBox ckbLive;
      private FastImageView iv;
      private FlatComboBox cbb_File;
      private FlatLabel lbl_File;
      private FlatPanel panelMultiFile;
      private FlatButton bt_Prev;
      private FlatButton bt_Nxt;
      private ToolTip toolTip1;
      private FlatComboBox cbb_Blur;
      private FlatLabel flatLabel1;
      private Splitter splitter1;
      private Splitter splitter3;
      private MenuStrip menuStrip1;
      private ToolStripMenuItem fileToolStripMenuItem;
      private ToolStripMenuItem openToolStripMenuItem;
      private ToolStripMenuItem openDirectoryToolStripMenuItem;
      private ToolStripMenuItem hardwareToolStripMenuItem;
      private ToolStripMenuItem connectToolStripMenuItem;
      private ToolStripMenuItem cameraSettingsToolStripMenuItem;
      private ToolStripMenuItem toolToolStripMenuItem;
      private StatusStrip statusStrip1;
      private ToolStripStatusLabel status_ImgSize;
      private ToolStripStatusLabel status_ProcessingTime;
      private ToolStripMenuItem exportCameraSettingsToolStripMenuItem;
      private Splitter splitter4;
      private ToolStripStatusLabel toolStripStatusLabel1;
      private ToolStripMenuItem showLogToolStripMenuItem;
      private ToolStripMenuItem importCameraModelToolStripMenuItem;
      private ToolStripMenuItem importPlaneToolStripMenuItem;
      private ToolStripStatusLabel toolStripStatusLabel2;
      private ToolStripStatusLabel status_Calib;
      private FlatLabel lblResult;
      private AdvancedDataGrid dgv_Result;
      private FlatPanel panel1;
      private ToolStripMenuItem detectorToolStripMenuItem;
      private ToolStripMenuItem singlePatternToolStripMenuItem;
      private ToolStripMenuItem multiPatternToolStripMenuItem;
      private FlatLabel lblMode;
      /// <summary>
      /// Lock shared by ProcessCurrentImage and _UpdateCrrImage, so a search and a swap of _gimg on
      /// different threads never interleave.
      /// </summary>
      private object _syncobj = new object();
      private RoundTextbox tb_Beta;
      private FlatLabel flatLabel3;
      private RoundTextbox tb_Alpha;
      private FlatLabel flatLabel2;

      /// <summary>
      /// Runs the action on the UI thread. From another thread it is queued with BeginInvoke and
      /// the caller does not wait for it; on the UI thread it runs inline.
      /// </summary>
      void BInvoke(Action a) {
         if (this.InvokeRequired) {
            this.BeginInvoke(a);
            return;
         }
         a();
      }

      /// <summary>
      /// InitializeComponent must come first so logView1 exists before the logger is attached. The
      /// alpha and beta texts are set before the blur index because setting that index can raise
      /// cbb_Blur_SelectedIndexChanged, which writes both text boxes back to the registry. Doing it
      /// in the other order would overwrite the stored values with the designer's "1.0" and "0.0".
      /// </summary>
      public FormPatternSearch() {
         this.InitializeComponent();
         LotusAPI.Logger.Add(new LogViewLogger(this.logView1));
         LotusAPI.Library.Initialize();
         this._progname = this.Text;
         try {
            // Reads bytes stored under the key "PatternSearch2D", decodes the CBOR into JSON and
            // fills the public instance members; a null result or any exception falls back to a
            // default finder.
            this._finder = JsonUtils.Read<PatternSearch2D>(
                             Json.FromCBOR(
                                Registry.GetByteArrayValue(nameof(PatternSearch2D))), BindingFlags.Instance | BindingFlags.Public);
            if (this._finder == null)
               this._finder = new PatternSearch2D();
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
            this._finder = new PatternSearch2D();
         }
         // Stops the timer so no new tick starts a capture, then disconnects any camera; errors
         // are only logged, because the form is already closed.
         this.FormClosed += (o,e) => {
            try {
               this.timer1.Stop();
               this._cam?.Disconnect();
            } catch (Exception ex) {
               LotusAPI.Logger.Error(ex.Message);
            }
         };

         this.iv.PostRenderDrawEvent += this.Imgview_PostRenderDrawEvent;
         this.FormClosing += this.FormPatternSearch_FormClosing;

         // Registry defaults are alpha 1, beta 0 and smoothing index 1 (BLUR_1, radius 1).
         this.tb_Alpha.Text = LotusAPI.Registry.GetDoubleValue("Preprocessing\\Alpha", 1).ToString();
         this.tb_Beta.Text = LotusAPI.Registry.GetDoubleValue("Preprocessing\\Beta", 0).ToString();
         this.cbb_Blur.SelectedIndex = LotusAPI.Registry.GetIntValue("Preprocessing\\SmoothIndex", 1);

         this.Init();
      }

      /// <summary>
      /// Recolours the menu strip, its top-level items and their direct drop-down items, then swaps
      /// in a professional renderer with a default colour table; any error is shown in a dialog.
      /// </summary>
      void Init() {
         try {
            this.menuStrip1.ForeColor = SolarizedColor.Base3;
            this.menuStrip1.BackColor = SolarizedColor.Base03;

            // The loop variable is typed as ToolStripMenuItem, so each top-level item must be one;
            // only the first level of sub-items is recoloured.
            foreach (ToolStripMenuItem tssi in this.menuStrip1.Items) {
               tssi.ForeColor = SolarizedColor.Base3;
               foreach (ToolStripItem sub in tssi.DropDownItems) {
                  sub.ForeColor = SolarizedColor.Base3;
               }
            }
            this.menuStrip1.Renderer = new ToolStripProfessionalRenderer(new ToolStripColorTable());
         } catch (Exception e) {
            DialogUtils.ShowErrMsg(e.Message);
         }
      }

      
      /// <summary>
      /// Returns null until a multi-pattern search has run. PAT holds the detector index, so each
      /// row shows which pattern matched. World columns are added only when both a plane and a
      /// calibrated camera model are loaded.
      /// </summary>
      DataTable GetMultiResultTable() {
         if (this._multi_results == null)
            return null;

         DataTable tb = new DataTable();
         tb.Columns.Add("ID", typeof(int));
         tb.Columns.Add("PAT", typeof(int));
         tb.Columns.Add("LVL", typeof(int));
         tb.Columns.Add("X", typeof(float));
         tb.Columns.Add("Y", typeof(float));
         tb.Columns.Add("Scale", typeof(float));
         tb.Columns.Add("Angle", typeof(float));
         tb.Columns.Add("Score", typeof(float));

         // The column set and the row values must agree: 11 values with world coordinates, 8
         // without. Each image position is triangulated onto the plane to give P.X, P.Y and P.Z.
         if (HasPlane && HasCamModel) {
            tb.Columns.Add("P.X", typeof(float));
            tb.Columns.Add("P.Y", typeof(float));
            tb.Columns.Add("P.Z", typeof(float));
            for (int i = 0; i < this._multi_results.Length; i++) {
               var res = this._multi_results[i].Data;
               var wpos = this._cam_model.Triangulate(res.Position, this._plane);
               tb.Rows.Add(i, this._multi_results[i].DetectorIndex, res.Level, res.Position.X, res.Position.Y, res.Scale, res.Angle, res.Score, wpos.X, wpos.Y, wpos.Z);
            }
         } else {
            for (int i = 0; i < this._multi_results.Length; i++) {
               var res = this._multi_results[i].Data;
               tb.Rows.Add(i, this._multi_results[i].DetectorIndex, res.Level, res.Position.X, res.Position.Y, res.Scale, res.Angle, res.Score);
            }
         }
         return tb;
      }


      /// <summary>
      /// Same layout as the multi table minus PAT, giving 7 columns, or 10 with world coordinates.
      /// It returns null before any single-pattern search; IDs are array indices, so three matches
      /// give rows 0, 1 and 2.
      /// </summary>
      DataTable GetResultTable() {
         if (this._results == null)
            return null;

         DataTable tb = new DataTable();
         tb.Columns.Add("ID", typeof(int));
         tb.Columns.Add("LVL", typeof(int));
         tb.Columns.Add("X", typeof(float));
         tb.Columns.Add("Y", typeof(float));
         tb.Columns.Add("Scale", typeof(float));
         tb.Columns.Add("Angle", typeof(float));
         tb.Columns.Add("Score", typeof(float));

         if (HasPlane && HasCamModel) {
            tb.Columns.Add("P.X", typeof(float));
            tb.Columns.Add("P.Y", typeof(float));
            tb.Columns.Add("P.Z", typeof(float));
            for (int i = 0; i < this._results.Length; i++) {
               var res = this._results[i];
               var wpos = this._cam_model.Triangulate(res.Position, this._plane);
               tb.Rows.Add(i, res.Level, res.Position.X, res.Position.Y, res.Scale, res.Angle, res.Score, wpos.X, wpos.Y, wpos.Z);
            }
         } else {
            for (int i = 0; i < this._results.Length; i++) {
               var res = this._results[i];
               tb.Rows.Add(i, res.Level, res.Position.X, res.Position.Y, res.Scale, res.Angle, res.Score);
            }
         }
         return tb;
      }

      /// <summary>
      /// Stores the single-pattern finder under the same key the constructor reads, so edits
      /// survive a restart, then searches the current image again; failures are ignored.
      /// </summary>
      void UpdateSetting() {
         try {
            Registry.SetValue(nameof(PatternSearch2D), JsonUtils.ToJson(this._finder, BindingFlags.Instance | BindingFlags.Public).CBOR);
            this.ProcessCurrentImage();
         } catch { }
      }

      /// <summary>
      /// Cancelling here keeps the form open, and the FormClosed handler that disconnects the
      /// camera does not run.
      /// </summary>
      void FormPatternSearch_FormClosing(object sender, FormClosingEventArgs e) {
         if (!DialogUtils.AskForConfirmation("Do you want to close this program?"))
            e.Cancel = true;
      }

      /// <summary>
      /// Called by the view after it renders the image. The single-pattern branch draws the
      /// finder's search area once, in blue. For each match it draws the outline (lime if valid,
      /// red if not), a tick at each model point, the match's axes, a centre marker and a label.
      /// Drawing errors are swallowed so rendering continues.
      /// </summary>
      void Imgview_PostRenderDrawEvent(FastImageView sender) {
         try {
            if (this._mode == SearchMode.SinglePattern && this._results != null) {
               sender.DrawRectangle(this._finder.SearchArea, Color.Blue, 1);
               for (int i = 0; i < this._results.Length; i++) {
                  var r = this._results[i];
                  var col = r.Valid ? Color.Lime : Color.Red;
                  sender.DrawPolygon(r.RectPoints, col, 2);

                  // Half-length of each tick: 0.6 × Span, but at least 0.7. For example, Span 10
                  // gives 6, so the tick is 12 long, and Span 1 gives 0.6, which is raised to 0.7.
                  var len = (float)Math.Max(0.7, r.Span * 0.6f);

                  Array.ForEach(r.GetPoints(), (op) => {
                     // (-N.Y, N.X) is N turned by 90°, so the tick runs across the normal; the
                     // point is offset half a pixel in x and y.
                     Point2f n = new Point2f(-op.N.Y, op.N.X) * len;
                     Point2f p = op.P + new Point2f(0.5f, 0.5f);
                     Point2f p1 = p + n;
                     Point2f p2 = p - n;
                     // A tick is lime for Response above 0.866, yellow for Response above 0.5, and
                     // red otherwise.
                     if (op.Response > 0.866) {
                        sender.DrawLine(p1, p2, Color.Lime, 1);
                     } else if (op.Response > 0.5) {
                        sender.DrawLine(p1, p2, Color.Yellow, 1);
                     } else {
                        sender.DrawLine(p1, p2, Color.Red, 1);
                     }
                  });

                  // Dividing by the zoom keeps the arrows at 100 and their heads at 15 screen
                  // units. At zoom 2 an arrow spans 50 image pixels; the label is offset by 14
                  // screen units in the same way.
                  float dscale = 1f / this.iv.ZoomFactor;
                  sender.DrawArrowedLine(r.Position, r.Position + r.Vx.ToPoint2f() * 100 * dscale, Color.Red, 2, 15 * dscale);
                  sender.DrawArrowedLine(r.Position, r.Position + r.Vy.ToPoint2f() * 100 * dscale, Color.Lime, 2, 15 * dscale);

                  // The centre is the mean of the outline's corners, which can differ from
                  // r.Position. The cross arms of ±10 and the circle of radius 5 are in image
                  // units and are not scaled.
                  Point2f mid = new Point2f(r.RectPoints.Average(p => p.X), r.RectPoints.Average(p => p.Y));
                  sender.DrawLine(mid + new Point2f(-10, 0), mid + new Point2f(10, 0), col);
                  sender.DrawLine(mid + new Point2f(0, -10), mid + new Point2f(0, 10), col);
                  sender.DrawCircle(mid, 5, col);
                  // The label shows the index and the score to two decimals, for example "[0]
                  // 0.93".
                  sender.DrawShadowText(string.Format("[{0}] {1}", i, r.Score.ToString("F2")), r.Position.X, r.Position.Y + 14 * dscale, Color.Magenta, fontSize: 14);
               }
            } else if (this._mode == SearchMode.MultiPattern && this._multi_results != null) {
               // Each multi result draws its own detector's search area, so an area is drawn again
               // for every further match from that detector.
               for (int i = 0; i < this._multi_results.Length; i++) {
                  var r = this._multi_results[i].Data;
                  sender.DrawRectangle(this._multi_results[i].Detector.SearchArea, Color.Blue, 1);
                  var col = r.Valid ? Color.Lime : Color.Red;
                  sender.DrawPolygon(r.RectPoints, col, 2);

                  var len = (float)Math.Max(0.7, r.Span * 0.6f);

                  Array.ForEach(r.GetPoints(), (op) => {
                     Point2f n = new Point2f(-op.N.Y, op.N.X) * len;
                     Point2f p = op.P + new Point2f(0.5f, 0.5f);
                     Point2f p1 = p + n;
                     Point2f p2 = p - n;
                     if (op.Response > 0.866) {
                        sender.DrawLine(p1, p2, Color.Lime, 1);
                     } else if (op.Response > 0.5) {
                        sender.DrawLine(p1, p2, Color.Yellow, 1);
                     } else {
                        sender.DrawLine(p1, p2, Color.Red, 1);
                     }
                  });

                  float dscale = 1f / this.iv.ZoomFactor;
                  sender.DrawArrowedLine(r.Position, r.Position + r.Vx.ToPoint2f() * 100 * dscale, Color.Red, 2, 15 * dscale);
                  sender.DrawArrowedLine(r.Position, r.Position + r.Vy.ToPoint2f() * 100 * dscale, Color.Lime, 2, 15 * dscale);

                  Point2f mid = new Point2f(r.RectPoints.Average(p => p.X), r.RectPoints.Average(p => p.Y));
                  sender.DrawLine(mid + new Point2f(-10, 0), mid + new Point2f(10, 0), col);
                  sender.DrawLine(mid + new Point2f(0, -10), mid + new Point2f(0, 10), col);
                  sender.DrawCircle(mid, 5, col);
                  sender.DrawShadowText(string.Format("[{0}] {1}", i, r.Score.ToString("F2")), r.Position.X, r.Position.Y + 14 * dscale, Color.Magenta, fontSize: 14);
               }
            }
         } catch {
         }
      }

      /// <summary>
      /// The whole method holds _syncobj and returns early when there is no processed image. It
      /// searches only if the finder for the current mode is trained; otherwise the previous
      /// results stay. The grid and status text go through BInvoke, because the timer's worker
      /// thread also calls this.
      /// </summary>
      void ProcessCurrentImage(bool search = true) {
         lock (this._syncobj) {
            try {
               if (this._gimg is null || this._gimg.IsEmpty)
                  return;

               if (search) {
                  if (this._mode == SearchMode.SinglePattern && this._finder.Trained) {
                     TicToc clk = new TicToc();
                     // The field is assigned before the queued UI update, which builds its table
                     // from whatever the field holds when it runs.
                     this._results = this._finder.Find(this._gimg);
                     var elapsedTime = clk.Toc();
                     this.BInvoke(() => {
                        this.dgv_Result.DataSource = this.GetResultTable();
                        this.status_ProcessingTime.Text = "Procesing time: " + elapsedTime.ToString("F3") + "ms";
                     });
                  } else if (this._mode == SearchMode.MultiPattern && this._multi_finder.Trained) {
                     TicToc clk = new TicToc();
                     this._multi_results = this._multi_finder.Find(this._gimg);
                     var elapsedTime = clk.Toc();
                     this.BInvoke(() => {
                        this.dgv_Result.DataSource = this.GetMultiResultTable();
                        this.status_ProcessingTime.Text = "Procesing time: " + elapsedTime.ToString("F3") + "ms";
                     });
                  }
               }

               // The image is set after the results are stored, so the redraw it triggers overlays
               // the new results.
               if (search) {
                  this.iv.SetImage(this._gimg, false);
               }
            } catch (Exception e) {
               LotusAPI.Logger.Error(e.Message);
            }
         }
      }
      /// <summary>
      /// Joins _path and the selected name with "/" and loads the file as grayscale, then
      /// preprocesses and searches it. This runs when the Prev/Next buttons or opening a folder
      /// change the selection.
      /// </summary>
      void cbb_File_SelectedIndexChanged(object sender, EventArgs e) {
         try {
            var filepath = this._path + "/" + this.cbb_File.Text;
            this.Text = this._progname + " [" + filepath + "]";
            this._img = Image.FromFile(filepath).ToGray();
            this._UpdateCrrImage();
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }

      /// <summary>
      /// Does nothing until an image exists. For example, alpha 1.5 and beta -20 turn a smoothed
      /// pixel of 100 into 130. If either text box fails to parse, the empty catch leaves _gimg as
      /// it was. The status label update is queued because this can run on the timer's worker
      /// thread.
      /// </summary>
      void _UpdateCrrImage(bool search = true) {
         try {
            if (this._img is null)
               return;

            // The processed image is replaced under the search lock, so no search sees it half done.
            lock (this._syncobj) {
               this._gimg = this._img.Smooth(SmoothMethod.Gaussian, this._blur_rad);
               this._gimg = this._gimg * double.Parse(tb_Alpha.Text) + double.Parse(tb_Beta.Text);
            }

            this.BInvoke(() => {
               this.status_ImgSize.Text = $"{this._gimg.Width}x{this._gimg.Height}";
            });

            // With search off, the new image is only shown; this path is used after a camera
            // connect or settings change.
            if (search)
               this.ProcessCurrentImage();
            else {
               this.iv.SetImage(this._gimg, false);
            }
         } catch {
         }
      }

      /// <summary>
      /// Clamped at 0; setting the same index raises no change event, so the first image is not
      /// reloaded.
      /// </summary>
      void bt_Prev_Click(object sender, EventArgs e) {
         this.cbb_File.SelectedIndex = Math.Max(0, this.cbb_File.SelectedIndex - 1);
      }

      /// <summary>
      /// Clamped at the last item; with 5 files at index 4, Min(4, 5) keeps 4.
      /// </summary>
      void bt_Nxt_Click(object sender, EventArgs e) {
         this.cbb_File.SelectedIndex = Math.Min(this.cbb_File.Items.Count - 1, this.cbb_File.SelectedIndex + 1);
      }

      /// <summary>
      /// Also wired to the alpha and beta EditFinished events, so editing any of the three controls
      /// saves all three values and reprocesses the image; double.Parse throws on text that is not
      /// a number.
      /// </summary>
      void cbb_Blur_SelectedIndexChanged(object sender, EventArgs e) {
         LotusAPI.Registry.SetValue("Preprocessing\\SmoothIndex", this.cbb_Blur.SelectedIndex);
         LotusAPI.Registry.SetValue("Preprocessing\\Alpha", double.Parse(tb_Alpha.Text));
         LotusAPI.Registry.SetValue("Preprocessing\\Beta", double.Parse(tb_Beta.Text));

         // Index 0 ("ORIGINAL") gives radius 0, the unsmoothed image. Indices 1 to 4 give radii
         // 1, 2, 4 and 8, matching the BLUR_n labels.
         this._blur_rad = this.cbb_Blur.SelectedIndex == 0 ? 0 : 1 << (this.cbb_Blur.SelectedIndex - 1);
         this._UpdateCrrImage();
      }
      /// <summary>
      /// Captures only while a camera is connected. The finally block stops acquisition even when
      /// the trigger or capture throws, and on failure _img keeps its old frame. Callers run
      /// _UpdateCrrImage afterwards.
      /// </summary>
      void CaptureOne() {
         try {
            if (this._cam != null && this._cam.IsConnected) {
               this._cam.StartAcquisition();
               try {
                  this._cam.Trigger();
                  this._img = this._cam.Capture().ToGray();
               } finally {
                  this._cam.StopAcquisition();
               }
            }
         } catch (Exception e) {
            LotusAPI.Logger.Error(e.Message);
         }
      }
      /// <summary>
      /// The checkbox is read on the UI thread before the work moves off it. The timer is stopped
      /// so ticks do not queue up behind a slow capture, and it restarts after the await, back on
      /// the UI thread. With RUN unchecked the task does nothing.
      /// </summary>
      async void timer1_Tick(object sender, EventArgs e) {
         if (this._busy)
            return;

         bool live = this.ckbLive.Checked;
         this.timer1.Stop();
         await Task.Run(() => {
            this._busy = true;
            try {
               if (live) {
                  this.CaptureOne();
                  this._UpdateCrrImage();
               }
            } catch (Exception e) {
               LotusAPI.Logger.Error(e.Message);
            } finally {
               this._busy = false;
            }
         });
         this.timer1.Start();
      }
      /// <summary>
      /// The view recomputes its layout; this is called after a form resize and after splitter1,
      /// splitter3 or splitter4 moves, since all three use splitter2_SplitterMoved.
      /// </summary>
      void FixIvs() {
         this.iv.OnSizeChanged();
      }

      void FormPatternSearch_SizeChanged(object sender, EventArgs e) {
         this.FixIvs();
      }

      private void splitter2_SplitterMoved(object sender, SplitterEventArgs e) {
         this.FixIvs();
      }

      /// <summary>
      /// Unchecking RUN stops the timer from capturing. The file panel is hidden while the list is
      /// rebuilt. EndsWith is case-sensitive, so "a.PNG" is not listed. Only names go into the
      /// combo; selecting index 0 loads the first image through cbb_File_SelectedIndexChanged.
      /// </summary>
      private void openDirectoryToolStripMenuItem_Click(object sender, EventArgs e) {
         this.ckbLive.Checked = false;

         try {
            this.panelMultiFile.Visible = false;
            this._path = "";
            this.cbb_File.Items.Clear();
            this._path = DialogUtils.ShowFolderBrowserDialog("Open image folder");
            var filepaths =
               Directory.GetFiles(this._path).
               Where(f => f.EndsWith(".bmp") || f.EndsWith(".jpg") || f.EndsWith(".png") || f.EndsWith(".jpeg"))
                  .ToArray();

            this.cbb_File.Items.AddRange(
               filepaths.Select(s => Path.GetFileName(s))
                      .ToArray());

            this.panelMultiFile.Visible = true;

            if (this.cbb_File.Items.Count > 0)
               this.cbb_File.SelectedIndex = 0;

            this._cam?.Disconnect();
            this.timer1.Start();


            this.iv.AutoScale();
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }


      /// <summary>
      /// Clearing _path and the combo leaves no folder list. The window title gets the full path,
      /// and an empty path from the dialog returns before anything else changes.
      /// </summary>
      private void openToolStripMenuItem_Click(object sender, EventArgs e) {
         this.ckbLive.Checked = false;

         try {
            this.panelMultiFile.Visible = false;
            this._path = "";
            this.cbb_File.Items.Clear();
            var filepath = DialogUtils.ShowOpenImageFileDialog("Open image");
            if (filepath == "")
               return;

            this.Text = this._progname + " [" + filepath + "]";

            this._cam?.Disconnect();

            this._img = Image.FromFile(filepath).ToGray();
            this.status_ImgSize.Text = $"{this._img.Width}x{this._img.Height}";
            this._UpdateCrrImage();
            this.timer1.Start();
            this.iv.AutoScale();
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }


      /// <summary>
      /// The timer is stopped while the modal dialog is open. On OK, the camera's first connection
      /// saves its current settings under its device signature, and later connections read them
      /// back and apply them with Invalidate. One frame is then shown without searching.
      /// </summary>
      private void connectToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            this.timer1.Stop();
            FormCameraConnect frm = new FormCameraConnect();
            if (frm.ShowDialog() == DialogResult.OK) {
               this._cam = frm.Camera;
               if (this._cam.IsConnected) {
                  try {
                     var key = "Camera\\" + this._cam.DeviceInfo.Signature;
                     var json = Registry.GetByteArrayValue(key);
                     if (json is null) {
                        Registry.SetValue(key, JsonUtils.ToJson(this._cam, BindingFlags.Instance | BindingFlags.Public).CBOR);
                     } else {
                        this._cam.Read(Json.FromCBOR(json));
                        this._cam.Invalidate();
                     }
                  } catch { }
               }
               this.CaptureOne();
               this._UpdateCrrImage(false);
               this.timer1.Start();
            }
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }

      /// <summary>
      /// Applies the edited settings, saves them under the same signature key that connect reads,
      /// and shows a fresh frame without searching.
      /// </summary>
      private void cameraSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            if (this._cam is null || !this._cam.IsConnected)
               return;
            FormObjectEditor frm = new FormObjectEditor(this._cam);
            if (frm.ShowDialog() == DialogResult.OK) {
               this._cam.Invalidate();
               var key = "Camera\\" + this._cam.DeviceInfo.Signature;
               Registry.SetValue(key, JsonUtils.ToJson(this._cam, BindingFlags.Instance | BindingFlags.Public).CBOR);
               this.CaptureOne();
               this._UpdateCrrImage(false);
            }
         } catch {
         }
      }



      /// <summary>
      /// CheckOnClick has already flipped the check state, so the log and its splitter follow the
      /// new value.
      /// </summary>
      private void showLogToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            this.splitter4.Visible = this.showLogToolStripMenuItem.Checked;
            this.logView1.Visible = this.showLogToolStripMenuItem.Checked;

         } catch { }
      }

      /// <summary>
      /// The throw sends the no-camera case to the same log line as any save error.
      /// </summary>
      private void exportCameraSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            if (this._cam is null || !this._cam.IsConnected)
               throw new Exception("No camera!");
            DialogUtils.SaveJsonFile(this._cam, "Save JSON file");
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }

      /// <summary>
      /// World coordinates need both a calibrated model and a plane; a loaded but uncalibrated
      /// model does not count.
      /// </summary>
      bool HasCamModel => this._cam_model != null && this._cam_model.IsCalibrated;

      bool HasPlane => this._plane != null;

      /// <summary>
      /// A cancelled dialog is ignored without logging; any other error is logged and the old model
      /// is kept.
      /// </summary>
      private void importCameraModelToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            this._cam_model = JsonUtils.Read<CameraModel>(DialogUtils.OpenJsonFile("Import camera model"), BindingFlags.Instance | BindingFlags.Public);
            this.UpdateCalibInfo();
         } catch (OperationCanceledException) {
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }

      private void importPlaneToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            this._plane = JsonUtils.Read<Plane3f>(DialogUtils.OpenJsonFile("Import plane"), BindingFlags.Instance | BindingFlags.Public);
            this.UpdateCalibInfo();
         } catch (OperationCanceledException) {
         } catch (Exception ex) {
            LotusAPI.Logger.Error(ex.Message);
         }
      }

      /// <summary>
      /// Shows "M" for a model, "P" for a plane, "MP" for both and nothing for neither; only "MP"
      /// adds world columns to the tables.
      /// </summary>
      private void UpdateCalibInfo() {
         var msg = "";
         if (this.HasCamModel)
            msg += "M";
         if (this.HasPlane)
            msg += "P";
         this.status_Calib.Text = msg;
      }

      

      /// <summary>
      /// The editor gets the raw image, not the preprocessed one. On OK the mode switches to
      /// single, and the finder is saved and searched again; on cancel the mode and finder are
      /// unchanged.
      /// </summary>
      private void singlePatternToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            FormPatternSearch2DEditor frm = new FormPatternSearch2DEditor(this._finder, reset_searcharea_when_open: true);
            frm.SetImage(this._img);

            if (frm.ShowDialog() == DialogResult.OK) {
               this._mode = SearchMode.SinglePattern;
               this._finder = frm.Detector;
               this.lblMode.Text = "SINGLE";
               this.UpdateSetting();
            }
         } catch (Exception ex) {
            DialogUtils.ShowErrMsg(ex.Message);
         }
      }

      /// <summary>
      /// On OK the mode switches to multi and the image is searched again, but nothing is written
      /// to the registry.
      /// </summary>
      private void multiPatternToolStripMenuItem_Click(object sender, EventArgs e) {
         try {
            FormMultiPatternSearch2DEditor frm = new FormMultiPatternSearch2DEditor(
               this._multi_finder,
               true,
               true);
            frm.SetImage(this._img);

            if (frm.ShowDialog() == DialogResult.OK) {
               this._mode = SearchMode.MultiPattern;
               this._multi_finder = frm.MultiPatternDetector;
               this.lblMode.Text = "MULTI";
               this.ProcessCurrentImage();
            }
         } catch (Exception ex) {
            DialogUtils.ShowErrMsg(ex.Message);
         }
      }

      /// <summary>
      /// Disposing the container also disposes the timer and tooltip created in
      /// InitializeComponent.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the layout: a 50 ms timer interval, three splitters sharing one moved handler, and
      /// the alpha and beta boxes wired to the blur handler. Docking follows the order controls are
      /// added.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPatternSearch));
         this.timer1 = new Timer(this.components);
         this.toolTip1 = new ToolTip(this.components);
         this.splitter1 = new Splitter();
         this.splitter3 = new Splitter();
         this.menuStrip1 = new MenuStrip();
         this.fileToolStripMenuItem = new ToolStripMenuItem();
         this.openToolStripMenuItem = new ToolStripMenuItem();
         this.openDirectoryToolStripMenuItem = new ToolStripMenuItem();
         this.detectorToolStripMenuItem = new ToolStripMenuItem();
         this.singlePatternToolStripMenuItem = new ToolStripMenuItem();
         this.multiPatternToolStripMenuItem = new ToolStripMenuItem();
         this.toolToolStripMenuItem = new ToolStripMenuItem();
         this.showLogToolStripMenuItem = new ToolStripMenuItem();
         this.hardwareToolStripMenuItem = new ToolStripMenuItem();
         this.connectToolStripMenuItem = new ToolStripMenuItem();
         this.cameraSettingsToolStripMenuItem = new ToolStripMenuItem();
         this.exportCameraSettingsToolStripMenuItem = new ToolStripMenuItem();
         this.importCameraModelToolStripMenuItem = new ToolStripMenuItem();
         this.importPlaneToolStripMenuItem = new ToolStripMenuItem();
         this.statusStrip1 = new StatusStrip();
         this.status_ImgSize = new ToolStripStatusLabel();
         this.toolStripStatusLabel1 = new ToolStripStatusLabel();
         this.status_ProcessingTime = new ToolStripStatusLabel();
         this.toolStripStatusLabel2 = new ToolStripStatusLabel();
         this.status_Calib = new ToolStripStatusLabel();
         this.splitter4 = new Splitter();
         this.flatPanel1 = new FlatPanel();
         this.ckbLive = new FlatCheckBox();
         this.panelMultiFile = new FlatPanel();
         this.cbb_File = new FlatComboBox();
         this.bt_Prev = new FlatButton();
         this.bt_Nxt = new FlatButton();
         this.lbl_File = new FlatLabel();
         this.tb_Beta = new RoundTextbox();
         this.flatLabel3 = new FlatLabel();
         this.tb_Alpha = new RoundTextbox();
         this.flatLabel2 = new FlatLabel();
         this.cbb_Blur = new FlatComboBox();
         this.flatLabel1 = new FlatLabel();
         this.lblMode = new FlatLabel();
         this.lblResult = new FlatLabel();
         this.dgv_Result = new AdvancedDataGrid();
         this.panel1 = new FlatPanel();
         this.iv = new FastImageView();
         this.logView1 = new LogView();
         this.menuStrip1.SuspendLayout();
         this.statusStrip1.SuspendLayout();
         this.flatPanel1.SuspendLayout();
         this.panelMultiFile.SuspendLayout();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.iv)).BeginInit();
         this.SuspendLayout();
         // 
         // timer1
         // 
         this.timer1.Interval = 50;
         this.timer1.Tick += new EventHandler(this.timer1_Tick);
         // 
         // splitter1
         // 
         this.splitter1.BackColor = Color.FromArgb(0, 11, 22);
         this.splitter1.Dock = DockStyle.Right;
         this.splitter1.Location = new Point(1093, 61);
         this.splitter1.Name = "splitter1";
         this.splitter1.Size = new Size(5, 567);
         this.splitter1.TabIndex = 7;
         this.splitter1.TabStop = false;
         this.splitter1.SplitterMoved += new SplitterEventHandler(this.splitter2_SplitterMoved);
         // 
         // splitter3
         // 
         this.splitter3.BackColor = Color.FromArgb(0, 11, 22);
         this.splitter3.Dock = DockStyle.Right;
         this.splitter3.Location = new Point(1506, 61);
         this.splitter3.Name = "splitter3";
         this.splitter3.Size = new Size(5, 567);
         this.splitter3.TabIndex = 8;
         this.splitter3.TabStop = false;
         this.splitter3.SplitterMoved += new SplitterEventHandler(this.splitter2_SplitterMoved);
         // 
         // menuStrip1
         // 
         this.menuStrip1.BackColor = SystemColors.Control;
         this.menuStrip1.Font = new Font("Segoe UI", 12F);
         this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.detectorToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.hardwareToolStripMenuItem});
         this.menuStrip1.Location = new Point(0, 0);
         this.menuStrip1.Name = "menuStrip1";
         this.menuStrip1.Size = new Size(1511, 29);
         this.menuStrip1.TabIndex = 10;
         this.menuStrip1.Text = "menuStrip1";
         // 
         // fileToolStripMenuItem
         // 
         this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openDirectoryToolStripMenuItem});
         this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
         this.fileToolStripMenuItem.Size = new Size(46, 25);
         this.fileToolStripMenuItem.Text = "&File";
         // 
         // openToolStripMenuItem
         // 
         this.openToolStripMenuItem.BackColor = SystemColors.Control;
         this.openToolStripMenuItem.ForeColor = Color.Black;
         this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
         this.openToolStripMenuItem.Name = "openToolStripMenuItem";
         this.openToolStripMenuItem.Size = new Size(195, 26);
         this.openToolStripMenuItem.Text = "Open &Image...";
         this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
         // 
         // openDirectoryToolStripMenuItem
         // 
         this.openDirectoryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openDirectoryToolStripMenuItem.Image")));
         this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
         this.openDirectoryToolStripMenuItem.Size = new Size(195, 26);
         this.openDirectoryToolStripMenuItem.Text = "Open &Directory...";
         this.openDirectoryToolStripMenuItem.Click += new EventHandler(this.openDirectoryToolStripMenuItem_Click);
         // 
         // detectorToolStripMenuItem
         // 
         this.detectorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.singlePatternToolStripMenuItem,
            this.multiPatternToolStripMenuItem});
         this.detectorToolStripMenuItem.Name = "detectorToolStripMenuItem";
         this.detectorToolStripMenuItem.Size = new Size(81, 25);
         this.detectorToolStripMenuItem.Text = "Detector";
         // 
         // singlePatternToolStripMenuItem
         // 
         this.singlePatternToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("singlePatternToolStripMenuItem.Image")));
         this.singlePatternToolStripMenuItem.Name = "singlePatternToolStripMenuItem";
         this.singlePatternToolStripMenuItem.Size = new Size(177, 26);
         this.singlePatternToolStripMenuItem.Text = "Single pattern";
         this.singlePatternToolStripMenuItem.Click += new EventHandler(this.singlePatternToolStripMenuItem_Click);
         // 
         // multiPatternToolStripMenuItem
         // 
         this.multiPatternToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("multiPatternToolStripMenuItem.Image")));
         this.multiPatternToolStripMenuItem.Name = "multiPatternToolStripMenuItem";
         this.multiPatternToolStripMenuItem.Size = new Size(177, 26);
         this.multiPatternToolStripMenuItem.Text = "Multi pattern";
         this.multiPatternToolStripMenuItem.Click += new EventHandler(this.multiPatternToolStripMenuItem_Click);
         // 
         // toolToolStripMenuItem
         // 
         this.toolToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.showLogToolStripMenuItem});
         this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
         this.toolToolStripMenuItem.Size = new Size(56, 25);
         this.toolToolStripMenuItem.Text = "&View";
         // 
         // showLogToolStripMenuItem
         // 
         this.showLogToolStripMenuItem.Checked = true;
         this.showLogToolStripMenuItem.CheckOnClick = true;
         this.showLogToolStripMenuItem.CheckState = CheckState.Checked;
         this.showLogToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showLogToolStripMenuItem.Image")));
         this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
         this.showLogToolStripMenuItem.Size = new Size(145, 26);
         this.showLogToolStripMenuItem.Text = "Show log";
         this.showLogToolStripMenuItem.Click += new EventHandler(this.showLogToolStripMenuItem_Click);
         // 
         // hardwareToolStripMenuItem
         // 
         this.hardwareToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.cameraSettingsToolStripMenuItem,
            this.exportCameraSettingsToolStripMenuItem,
            this.importCameraModelToolStripMenuItem,
            this.importPlaneToolStripMenuItem});
         this.hardwareToolStripMenuItem.Name = "hardwareToolStripMenuItem";
         this.hardwareToolStripMenuItem.Size = new Size(90, 25);
         this.hardwareToolStripMenuItem.Text = "&Hardware";
         // 
         // connectToolStripMenuItem
         // 
         this.connectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("connectToolStripMenuItem.Image")));
         this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
         this.connectToolStripMenuItem.Size = new Size(251, 26);
         this.connectToolStripMenuItem.Text = "Camera &Connect...";
         this.connectToolStripMenuItem.Click += new EventHandler(this.connectToolStripMenuItem_Click);
         // 
         // cameraSettingsToolStripMenuItem
         // 
         this.cameraSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cameraSettingsToolStripMenuItem.Image")));
         this.cameraSettingsToolStripMenuItem.Name = "cameraSettingsToolStripMenuItem";
         this.cameraSettingsToolStripMenuItem.Size = new Size(251, 26);
         this.cameraSettingsToolStripMenuItem.Text = "Camera &Settings...";
         this.cameraSettingsToolStripMenuItem.Click += new EventHandler(this.cameraSettingsToolStripMenuItem_Click);
         // 
         // exportCameraSettingsToolStripMenuItem
         // 
         this.exportCameraSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportCameraSettingsToolStripMenuItem.Image")));
         this.exportCameraSettingsToolStripMenuItem.Name = "exportCameraSettingsToolStripMenuItem";
         this.exportCameraSettingsToolStripMenuItem.Size = new Size(251, 26);
         this.exportCameraSettingsToolStripMenuItem.Text = "Export Camera Settings...";
         this.exportCameraSettingsToolStripMenuItem.Click += new EventHandler(this.exportCameraSettingsToolStripMenuItem_Click);
         // 
         // importCameraModelToolStripMenuItem
         // 
         this.importCameraModelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importCameraModelToolStripMenuItem.Image")));
         this.importCameraModelToolStripMenuItem.Name = "importCameraModelToolStripMenuItem";
         this.importCameraModelToolStripMenuItem.Size = new Size(251, 26);
         this.importCameraModelToolStripMenuItem.Text = "Import camera model...";
         this.importCameraModelToolStripMenuItem.Click += new EventHandler(this.importCameraModelToolStripMenuItem_Click);
         // 
         // importPlaneToolStripMenuItem
         // 
         this.importPlaneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importPlaneToolStripMenuItem.Image")));
         this.importPlaneToolStripMenuItem.Name = "importPlaneToolStripMenuItem";
         this.importPlaneToolStripMenuItem.Size = new Size(251, 26);
         this.importPlaneToolStripMenuItem.Text = "Import plane...";
         this.importPlaneToolStripMenuItem.Click += new EventHandler(this.importPlaneToolStripMenuItem_Click);
         // 
         // statusStrip1
         // 
         this.statusStrip1.BackColor = SystemColors.Control;
         this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.status_ImgSize,
            this.toolStripStatusLabel1,
            this.status_ProcessingTime,
            this.toolStripStatusLabel2,
            this.status_Calib});
         this.statusStrip1.Location = new Point(0, 815);
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.Size = new Size(1511, 22);
         this.statusStrip1.TabIndex = 11;
         this.statusStrip1.Text = "statusStrip1";
         // 
         // status_ImgSize
         // 
         this.status_ImgSize.Name = "status_ImgSize";
         this.status_ImgSize.Size = new Size(62, 17);
         this.status_ImgSize.Text = "Image size";
         // 
         // toolStripStatusLabel1
         // 
         this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
         this.toolStripStatusLabel1.Size = new Size(13, 17);
         this.toolStripStatusLabel1.Text = "⏐";
         // 
         // status_ProcessingTime
         // 
         this.status_ProcessingTime.Name = "status_ProcessingTime";
         this.status_ProcessingTime.Size = new Size(47, 17);
         this.status_ProcessingTime.Text = "Elapsed";
         // 
         // toolStripStatusLabel2
         // 
         this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
         this.toolStripStatusLabel2.Size = new Size(1335, 17);
         this.toolStripStatusLabel2.Spring = true;
         // 
         // status_Calib
         // 
         this.status_Calib.Name = "status_Calib";
         this.status_Calib.Size = new Size(39, 17);
         this.status_Calib.Text = "CALIB";
         // 
         // splitter4
         // 
         this.splitter4.BackColor = Color.FromArgb(0, 11, 22);
         this.splitter4.Cursor = Cursors.HSplit;
         this.splitter4.Dock = DockStyle.Bottom;
         this.splitter4.Location = new Point(0, 628);
         this.splitter4.Name = "splitter4";
         this.splitter4.Size = new Size(1511, 5);
         this.splitter4.TabIndex = 12;
         this.splitter4.TabStop = false;
         this.splitter4.SplitterMoved += new SplitterEventHandler(this.splitter2_SplitterMoved);
         // 
         // flatPanel1
         // 
         this.flatPanel1.BackColor = Color.FromArgb(0, 22, 33);
         this.flatPanel1.Controls.Add(this.ckbLive);
         this.flatPanel1.Controls.Add(this.panelMultiFile);
         this.flatPanel1.Controls.Add(this.tb_Beta);
         this.flatPanel1.Controls.Add(this.flatLabel3);
         this.flatPanel1.Controls.Add(this.tb_Alpha);
         this.flatPanel1.Controls.Add(this.flatLabel2);
         this.flatPanel1.Controls.Add(this.cbb_Blur);
         this.flatPanel1.Controls.Add(this.flatLabel1);
         this.flatPanel1.Controls.Add(this.lblMode);
         this.flatPanel1.Dock = DockStyle.Top;
         this.flatPanel1.Font = new Font("Segoe UI", 12F);
         this.flatPanel1.ForeColor = Color.FromArgb(98, 123, 131);
         this.flatPanel1.Location = new Point(0, 29);
         this.flatPanel1.Name = "flatPanel1";
         this.flatPanel1.Padding = new Padding(0, 1, 0, 0);
         this.flatPanel1.Size = new Size(1511, 32);
         this.flatPanel1.TabIndex = 2;
         // 
         // ckbLive
         // 
         this.ckbLive.BackColor = Color.Transparent;
         this.ckbLive.Checked = false;
         this.ckbLive.ColorOFF = Color.FromArgb(0, 54, 66);
         this.ckbLive.ColorON = Color.FromArgb(134, 150, 0);
         this.ckbLive.ColorSwitch = Color.FromArgb(239, 231, 212);
         this.ckbLive.ColorSwitchText = Color.FromArgb(239, 231, 212);
         this.ckbLive.Dock = DockStyle.Right;
         this.ckbLive.Font = new Font("Segoe UI", 12F);
         this.ckbLive.ForeColor = Color.FromArgb(239, 231, 212);
         this.ckbLive.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
         this.ckbLive.Location = new Point(1426, 1);
         this.ckbLive.Margin = new Padding(4, 5, 4, 5);
         this.ckbLive.Name = "ckbLive";
         this.ckbLive.Size = new Size(85, 31);
         this.ckbLive.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
         this.ckbLive.SwitchHeight = 16;
         this.ckbLive.TabIndex = 3;
         this.ckbLive.Text = "RUN";
         // 
         // panelMultiFile
         // 
         this.panelMultiFile.BackColor = Color.Transparent;
         this.panelMultiFile.Controls.Add(this.cbb_File);
         this.panelMultiFile.Controls.Add(this.bt_Prev);
         this.panelMultiFile.Controls.Add(this.bt_Nxt);
         this.panelMultiFile.Controls.Add(this.lbl_File);
         this.panelMultiFile.Dock = DockStyle.Left;
         this.panelMultiFile.Font = new Font("Segoe UI", 12F);
         this.panelMultiFile.ForeColor = Color.FromArgb(98, 123, 131);
         this.panelMultiFile.Location = new Point(593, 1);
         this.panelMultiFile.Name = "panelMultiFile";
         this.panelMultiFile.Size = new Size(495, 31);
         this.panelMultiFile.TabIndex = 8;
         this.panelMultiFile.Visible = false;
         // 
         // cbb_File
         // 
         this.cbb_File.BackColor = Color.FromArgb(0, 44, 55);
         this.cbb_File.BorderColor = Color.FromArgb(85, 110, 118);
         this.cbb_File.ButtonBackColor = Color.FromArgb(0, 55, 66);
         this.cbb_File.ButtonForeColor = Color.FromArgb(239, 231, 212);
         this.cbb_File.Cursor = Cursors.Hand;
         this.cbb_File.Dock = DockStyle.Fill;
         this.cbb_File.DrawMode = DrawMode.OwnerDrawFixed;
         this.cbb_File.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbb_File.FlatStyle = FlatStyle.Flat;
         this.cbb_File.Font = new Font("Segoe UI", 12F);
         this.cbb_File.ForeColor = Color.FromArgb(239, 231, 212);
         this.cbb_File.ItemListBackColor = Color.FromArgb(0, 55, 66);
         this.cbb_File.ItemListForeColor = Color.FromArgb(146, 161, 161);
         this.cbb_File.ItemListSelectedBackColor = Color.FromArgb(0, 141, 212);
         this.cbb_File.ItemListSelectedForeColor = Color.FromArgb(0, 22, 33);
         this.cbb_File.Location = new Point(73, 0);
         this.cbb_File.Name = "cbb_File";
         this.cbb_File.Size = new Size(358, 30);
         this.cbb_File.TabIndex = 5;
         this.cbb_File.SelectedIndexChanged += new EventHandler(this.cbb_File_SelectedIndexChanged);
         // 
         // bt_Prev
         // 
         this.bt_Prev.BackColor = Color.Transparent;
         this.bt_Prev.BorderColor = Color.Empty;
         this.bt_Prev.BorderSize = 0;
         this.bt_Prev.DialogResult = DialogResult.Cancel;
         this.bt_Prev.Dock = DockStyle.Right;
         this.bt_Prev.FlatAppearance.BorderSize = 0;
         this.bt_Prev.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 33, 44);
         this.bt_Prev.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 142, 212);
         this.bt_Prev.FlatStyle = FlatStyle.Flat;
         this.bt_Prev.Font = new Font("Segoe UI", 12F);
         this.bt_Prev.ForeColor = Color.FromArgb(239, 231, 212);
         this.bt_Prev.Location = new Point(431, 0);
         this.bt_Prev.Margin = new Padding(4, 5, 4, 5);
         this.bt_Prev.MouseDownBackColor = Color.FromArgb(0, 33, 44);
         this.bt_Prev.MouseOverBackColor = Color.FromArgb(0, 142, 212);
         this.bt_Prev.Name = "bt_Prev";
         this.bt_Prev.Size = new Size(32, 31);
         this.bt_Prev.TabIndex = 7;
         this.bt_Prev.Text = "◀";
         this.bt_Prev.UseVisualStyleBackColor = false;
         this.bt_Prev.Click += new EventHandler(this.bt_Prev_Click);
         // 
         // bt_Nxt
         // 
         this.bt_Nxt.BackColor = Color.Transparent;
         this.bt_Nxt.BorderColor = Color.Empty;
         this.bt_Nxt.BorderSize = 0;
         this.bt_Nxt.DialogResult = DialogResult.Cancel;
         this.bt_Nxt.Dock = DockStyle.Right;
         this.bt_Nxt.FlatAppearance.BorderSize = 0;
         this.bt_Nxt.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 33, 44);
         this.bt_Nxt.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 142, 212);
         this.bt_Nxt.FlatStyle = FlatStyle.Flat;
         this.bt_Nxt.Font = new Font("Segoe UI", 12F);
         this.bt_Nxt.ForeColor = Color.FromArgb(239, 231, 212);
         this.bt_Nxt.Location = new Point(463, 0);
         this.bt_Nxt.Margin = new Padding(4, 5, 4, 5);
         this.bt_Nxt.MouseDownBackColor = Color.FromArgb(0, 33, 44);
         this.bt_Nxt.MouseOverBackColor = Color.FromArgb(0, 142, 212);
         this.bt_Nxt.Name = "bt_Nxt";
         this.bt_Nxt.Size = new Size(32, 31);
         this.bt_Nxt.TabIndex = 7;
         this.bt_Nxt.Text = "▶";
         this.bt_Nxt.UseVisualStyleBackColor = false;
         this.bt_Nxt.Click += new EventHandler(this.bt_Nxt_Click);
         // 
         // lbl_File
         // 
         this.lbl_File.BackColor = Color.Transparent;
         this.lbl_File.Dock = DockStyle.Left;
         this.lbl_File.FlatStyle = FlatStyle.Flat;
         this.lbl_File.Font = new Font("Segoe UI", 12F);
         this.lbl_File.ForeColor = Color.FromArgb(98, 123, 131);
         this.lbl_File.Location = new Point(0, 0);
         this.lbl_File.Name = "lbl_File";
         this.lbl_File.Size = new Size(73, 31);
         this.lbl_File.TabIndex = 6;
         this.lbl_File.Text = "File";
         this.lbl_File.TextAlign = ContentAlignment.MiddleRight;
         // 
         // tb_Beta
         // 
         this.tb_Beta.BackColor = Color.Transparent;
         this.tb_Beta.BorderColor = Color.FromArgb(85, 110, 118);
         this.tb_Beta.BorderCorners = Corners.All;
         this.tb_Beta.BorderRadius = 3;
         this.tb_Beta.BorderThickness = 1;
         this.tb_Beta.ContentBackColor = Color.FromArgb(0, 44, 55);
         this.tb_Beta.ContentBackColorChecked = Color.FromArgb(0, 142, 212);
         this.tb_Beta.ContentBackColorMouseDown = Color.FromArgb(0, 44, 55);
         this.tb_Beta.ContentBackColorMouseOver = Color.FromArgb(0, 66, 77);
         this.tb_Beta.DebugMode = false;
         this.tb_Beta.Dock = DockStyle.Left;
         this.tb_Beta.EnforceContent = RoundTextbox.EnforceType.Double;
         this.tb_Beta.Font = new Font("Segoe UI", 12F);
         this.tb_Beta.ForeColor = Color.FromArgb(145, 161, 161);
         this.tb_Beta.ForeColorChecked = Color.FromArgb(0, 44, 55);
         this.tb_Beta.ForeColorMouseDown = Color.FromArgb(145, 161, 161);
         this.tb_Beta.ForeColorMouseOver = Color.FromArgb(145, 161, 161);
         this.tb_Beta.Icon = null;
         this.tb_Beta.IconPortion = 0.3F;
         this.tb_Beta.IconSize = 24;
         this.tb_Beta.IconVisible = false;
         this.tb_Beta.Image = null;
         this.tb_Beta.ImageSizeMode = SizeMode.Stretch;
         this.tb_Beta.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
         this.tb_Beta.Location = new Point(516, 1);
         this.tb_Beta.Name = "tb_Beta";
         this.tb_Beta.Padding = new Padding(6, 4, 6, 6);
         this.tb_Beta.PasswordChar = '\0';
         this.tb_Beta.ReadOnly = false;
         this.tb_Beta.Size = new Size(77, 32);
         this.tb_Beta.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
         this.tb_Beta.TabIndex = 12;
         this.tb_Beta.TagColor = Color.FromArgb(218, 66, 129);
         this.tb_Beta.TagLocation = TagLocation.Left;
         this.tb_Beta.TagOffset = 5;
         this.tb_Beta.TagVisible = false;
         this.tb_Beta.TagWidth = 5;
         this.tb_Beta.Text = "0.0";
         this.tb_Beta.TextAlign = HorizontalAlignment.Right;
         this.tb_Beta.TextAlignment = ContentAlignment.MiddleCenter;
         this.tb_Beta.TextIconRelation = TextImageRelation.ImageBeforeText;
         this.tb_Beta.EditFinished += new EventHandler(this.cbb_Blur_SelectedIndexChanged);
         // 
         // flatLabel3
         // 
         this.flatLabel3.BackColor = Color.Transparent;
         this.flatLabel3.Dock = DockStyle.Left;
         this.flatLabel3.FlatStyle = FlatStyle.Flat;
         this.flatLabel3.Font = new Font("Segoe UI", 12F);
         this.flatLabel3.ForeColor = Color.FromArgb(98, 123, 131);
         this.flatLabel3.Location = new Point(472, 1);
         this.flatLabel3.Name = "flatLabel3";
         this.flatLabel3.Size = new Size(44, 31);
         this.flatLabel3.TabIndex = 13;
         this.flatLabel3.Text = "Beta";
         this.flatLabel3.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // tb_Alpha
         // 
         this.tb_Alpha.BackColor = Color.Transparent;
         this.tb_Alpha.BorderColor = Color.FromArgb(85, 110, 118);
         this.tb_Alpha.BorderCorners = Corners.All;
         this.tb_Alpha.BorderRadius = 3;
         this.tb_Alpha.BorderThickness = 1;
         this.tb_Alpha.ContentBackColor = Color.FromArgb(0, 44, 55);
         this.tb_Alpha.ContentBackColorChecked = Color.FromArgb(0, 142, 212);
         this.tb_Alpha.ContentBackColorMouseDown = Color.FromArgb(0, 44, 55);
         this.tb_Alpha.ContentBackColorMouseOver = Color.FromArgb(0, 66, 77);
         this.tb_Alpha.DebugMode = false;
         this.tb_Alpha.Dock = DockStyle.Left;
         this.tb_Alpha.EnforceContent = RoundTextbox.EnforceType.Double;
         this.tb_Alpha.Font = new Font("Segoe UI", 12F);
         this.tb_Alpha.ForeColor = Color.FromArgb(145, 161, 161);
         this.tb_Alpha.ForeColorChecked = Color.FromArgb(0, 44, 55);
         this.tb_Alpha.ForeColorMouseDown = Color.FromArgb(145, 161, 161);
         this.tb_Alpha.ForeColorMouseOver = Color.FromArgb(145, 161, 161);
         this.tb_Alpha.Icon = null;
         this.tb_Alpha.IconPortion = 0.3F;
         this.tb_Alpha.IconSize = 24;
         this.tb_Alpha.IconVisible = false;
         this.tb_Alpha.Image = null;
         this.tb_Alpha.ImageSizeMode = SizeMode.Stretch;
         this.tb_Alpha.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
         this.tb_Alpha.Location = new Point(418, 1);
         this.tb_Alpha.Name = "tb_Alpha";
         this.tb_Alpha.Padding = new Padding(6, 4, 6, 6);
         this.tb_Alpha.PasswordChar = '\0';
         this.tb_Alpha.ReadOnly = false;
         this.tb_Alpha.Size = new Size(54, 32);
         this.tb_Alpha.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
         this.tb_Alpha.TabIndex = 12;
         this.tb_Alpha.TagColor = Color.FromArgb(218, 66, 129);
         this.tb_Alpha.TagLocation = TagLocation.Left;
         this.tb_Alpha.TagOffset = 5;
         this.tb_Alpha.TagVisible = false;
         this.tb_Alpha.TagWidth = 5;
         this.tb_Alpha.Text = "1.0";
         this.tb_Alpha.TextAlign = HorizontalAlignment.Right;
         this.tb_Alpha.TextAlignment = ContentAlignment.MiddleCenter;
         this.tb_Alpha.TextIconRelation = TextImageRelation.ImageBeforeText;
         this.tb_Alpha.EditFinished += new EventHandler(this.cbb_Blur_SelectedIndexChanged);
         // 
         // flatLabel2
         // 
         this.flatLabel2.BackColor = Color.Transparent;
         this.flatLabel2.Dock = DockStyle.Left;
         this.flatLabel2.FlatStyle = FlatStyle.Flat;
         this.flatLabel2.Font = new Font("Segoe UI", 12F);
         this.flatLabel2.ForeColor = Color.FromArgb(98, 123, 131);
         this.flatLabel2.Location = new Point(368, 1);
         this.flatLabel2.Name = "flatLabel2";
         this.flatLabel2.Size = new Size(50, 31);
         this.flatLabel2.TabIndex = 13;
         this.flatLabel2.Text = "Alpha";
         this.flatLabel2.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // cbb_Blur
         // 
         this.cbb_Blur.BackColor = Color.FromArgb(0, 44, 55);
         this.cbb_Blur.BorderColor = Color.FromArgb(85, 110, 118);
         this.cbb_Blur.ButtonBackColor = Color.FromArgb(0, 55, 66);
         this.cbb_Blur.ButtonForeColor = Color.FromArgb(239, 231, 212);
         this.cbb_Blur.Cursor = Cursors.Hand;
         this.cbb_Blur.Dock = DockStyle.Left;
         this.cbb_Blur.DrawMode = DrawMode.OwnerDrawFixed;
         this.cbb_Blur.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbb_Blur.FlatStyle = FlatStyle.Flat;
         this.cbb_Blur.Font = new Font("Segoe UI", 12F);
         this.cbb_Blur.ForeColor = Color.FromArgb(239, 231, 212);
         this.cbb_Blur.ItemListBackColor = Color.FromArgb(0, 55, 66);
         this.cbb_Blur.ItemListForeColor = Color.FromArgb(146, 161, 161);
         this.cbb_Blur.ItemListSelectedBackColor = Color.FromArgb(0, 141, 212);
         this.cbb_Blur.ItemListSelectedForeColor = Color.FromArgb(0, 22, 33);
         this.cbb_Blur.Items.AddRange(new object[] {
            "ORIGINAL",
            "BLUR_1",
            "BLUR_2",
            "BLUR_4",
            "BLUR_8"});
         this.cbb_Blur.Location = new Point(238, 1);
         this.cbb_Blur.Name = "cbb_Blur";
         this.cbb_Blur.Size = new Size(130, 30);
         this.cbb_Blur.TabIndex = 9;
         this.cbb_Blur.SelectedIndexChanged += new EventHandler(this.cbb_Blur_SelectedIndexChanged);
         // 
         // flatLabel1
         // 
         this.flatLabel1.BackColor = Color.Transparent;
         this.flatLabel1.Dock = DockStyle.Left;
         this.flatLabel1.FlatStyle = FlatStyle.Flat;
         this.flatLabel1.Font = new Font("Segoe UI", 12F);
         this.flatLabel1.ForeColor = Color.FromArgb(98, 123, 131);
         this.flatLabel1.Location = new Point(119, 1);
         this.flatLabel1.Name = "flatLabel1";
         this.flatLabel1.Size = new Size(119, 31);
         this.flatLabel1.TabIndex = 10;
         this.flatLabel1.Text = "Pre-processing";
         this.flatLabel1.TextAlign = ContentAlignment.MiddleRight;
         // 
         // lblMode
         // 
         this.lblMode.BackColor = Color.Transparent;
         this.lblMode.Dock = DockStyle.Left;
         this.lblMode.FlatStyle = FlatStyle.Flat;
         this.lblMode.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
         this.lblMode.ForeColor = Color.FromArgb(241, 196, 13);
         this.lblMode.Location = new Point(0, 1);
         this.lblMode.Name = "lblMode";
         this.lblMode.Size = new Size(119, 31);
         this.lblMode.TabIndex = 11;
         this.lblMode.Text = "SINGLE";
         this.lblMode.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // lblResult
         // 
         this.lblResult.BackColor = Color.FromArgb(0, 44, 55);
         this.lblResult.Dock = DockStyle.Top;
         this.lblResult.FlatStyle = FlatStyle.Flat;
         this.lblResult.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.lblResult.ForeColor = Color.FromArgb(98, 123, 131);
         this.lblResult.Location = new Point(0, 0);
         this.lblResult.Name = "lblResult";
         this.lblResult.Size = new Size(408, 32);
         this.lblResult.TabIndex = 12;
         this.lblResult.Text = "RESULTS";
         this.lblResult.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // dgv_Result
         // 
         this.dgv_Result.BackColor = Color.Transparent;
         this.dgv_Result.CellBorderColor = Color.FromArgb(0, 43, 55);
         this.dgv_Result.CellColorMode = false;
         this.dgv_Result.CellTextPadding = 3;
         this.dgv_Result.ColumnBorderOnly = false;
         this.dgv_Result.DataSource = null;
         this.dgv_Result.Dock = DockStyle.Fill;
         this.dgv_Result.ExpandLastColumn = false;
         this.dgv_Result.Font = new Font("Segoe UI", 12F);
         this.dgv_Result.ForeColor = Color.FromArgb(239, 231, 212);
         this.dgv_Result.HeaderBackColor = Color.FromArgb(0, 54, 67);
         this.dgv_Result.HeaderFont = new Font("Segoe UI", 12F, FontStyle.Bold);
         this.dgv_Result.HeaderForeColor = Color.FromArgb(0, 141, 212);
         this.dgv_Result.ItemBackColorEven = Color.FromArgb(0, 54, 67);
         this.dgv_Result.ItemBackColorOdd = Color.FromArgb(0, 43, 55);
         this.dgv_Result.ItemForeColorEven = Color.FromArgb(239, 231, 212);
         this.dgv_Result.ItemForeColorOdd = Color.FromArgb(239, 231, 212);
         this.dgv_Result.Location = new Point(0, 32);
         this.dgv_Result.Margin = new Padding(4, 5, 4, 5);
         this.dgv_Result.Name = "dgv_Result";
         this.dgv_Result.NumberFormat = "F3";
         this.dgv_Result.SelectionColor = Color.FromArgb(254, 245, 226);
         this.dgv_Result.ShowHeader = true;
         this.dgv_Result.ShowSelection = false;
         this.dgv_Result.Size = new Size(408, 535);
         this.dgv_Result.StretchRows = false;
         this.dgv_Result.TabIndex = 13;
         // 
         // panel1
         // 
         this.panel1.BackColor = Color.Transparent;
         this.panel1.Controls.Add(this.dgv_Result);
         this.panel1.Controls.Add(this.lblResult);
         this.panel1.Dock = DockStyle.Right;
         this.panel1.Font = new Font("Segoe UI", 12F);
         this.panel1.ForeColor = Color.FromArgb(98, 123, 131);
         this.panel1.Location = new Point(1098, 61);
         this.panel1.Name = "panel1";
         this.panel1.Size = new Size(408, 567);
         this.panel1.TabIndex = 5;
         // 
         // iv
         // 
         this.iv.Dock = DockStyle.Fill;
         this.iv.DrawFPS = false;
         this.iv.EnablePanZoom = true;
         this.iv.FrameRate = 60;
         this.iv.Location = new Point(0, 61);
         this.iv.Margin = new Padding(4, 5, 4, 5);
         this.iv.Name = "iv";
         this.iv.OpenGLVersion = SharpGL.Version.OpenGLVersion.OpenGL2_1;
         this.iv.RenderContextType = SharpGL.RenderContextType.FBO;
         this.iv.RenderTrigger = SharpGL.RenderTrigger.Manual;
         this.iv.SelectionType = FastImageView.SelectionMode.Rectangle;
         this.iv.ShowCrossHair = false;
         this.iv.ShowDebugInfo = false;
         this.iv.ShowImageBorder = true;
         this.iv.ShowPixelInfo = false;
         this.iv.Size = new Size(1093, 567);
         this.iv.TabIndex = 6;
         this.iv.UseCustomMouseEvent = false;
         this.iv.ZoomPanModifierKey = Keys.None;
         // 
         // logView1
         // 
         this.logView1.BackColor = Color.FromArgb(0, 22, 33);
         this.logView1.BorderStyle = BorderStyle.None;
         this.logView1.ColorDateTime = Color.FromArgb(85, 110, 118);
         this.logView1.ColorDebug = Color.FromArgb(98, 123, 131);
         this.logView1.ColorError = Color.FromArgb(229, 59, 39);
         this.logView1.ColorFatal = Color.FromArgb(218, 66, 129);
         this.logView1.ColorInfo = Color.FromArgb(0, 142, 212);
         this.logView1.ColorNormal = Color.FromArgb(239, 231, 212);
         this.logView1.ColorTrace = Color.FromArgb(98, 123, 131);
         this.logView1.ColorWarning = Color.FromArgb(186, 135, 0);
         this.logView1.DateTimeFormat = LogDateTimeFormat.TimeOnly;
         this.logView1.Dock = DockStyle.Bottom;
         this.logView1.Font = new Font("Consolas", 9F);
         this.logView1.ForeColor = Color.FromArgb(239, 231, 212);
         this.logView1.LineBuffer = 1000;
         this.logView1.Location = new Point(0, 633);
         this.logView1.Name = "logView1";
         this.logView1.ReadOnly = true;
         this.logView1.ShowDateTime = false;
         this.logView1.Size = new Size(1511, 182);
         this.logView1.TabIndex = 1;
         this.logView1.Text = "";
         this.logView1.UpdateInterval = 100;
         // 
         // FormPatternSearch
         // 
         this.AutoScaleMode = AutoScaleMode.None;
         this.BackColor = Color.FromArgb(0, 22, 33);
         this.ClientSize = new Size(1511, 837);
         this.Controls.Add(this.iv);
         this.Controls.Add(this.splitter1);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.splitter3);
         this.Controls.Add(this.flatPanel1);
         this.Controls.Add(this.menuStrip1);
         this.Controls.Add(this.splitter4);
         this.Controls.Add(this.logView1);
         this.Controls.Add(this.statusStrip1);
         this.Font = new Font("Segoe UI", 12F);
         this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
         this.KeyPreview = true;
         this.MainMenuStrip = this.menuStrip1;
         this.Name = "FormPatternSearch";
         this.Text = "PatternSearch2D_v1.0";
         this.SizeChanged += new EventHandler(this.FormPatternSearch_SizeChanged);
         this.menuStrip1.ResumeLayout(false);
         this.menuStrip1.PerformLayout();
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.flatPanel1.ResumeLayout(false);
         this.panelMultiFile.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.iv)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
