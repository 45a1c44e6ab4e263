namespace PatternSearch2DTest.Tests {
   using System.Drawing;
   using System.IO;
   using System.Linq;
   using System.Windows.Forms;
   using Abeo.Controls;
   using Abeo.Controls.Roundable;
   using LotusAPI.HW;
   using LotusAPI.MV;
   using Xunit;
   using Image = LotusAPI.MV.Image;

   /// <summary>Start, files, pre-processing, log and closing.</summary>
   public class FileJobs {
      /// <summary>
      /// The 40 × 30 pattern at (30, 40) has its centre at (50, 55).
      /// </summary>
      static readonly Point[] One = { new Point(30, 40) };

      [Fact]
      public void StartShowsTheWindowWithDarkMenus() {
         using (var f = UI.Open()) {
            var menu = f.Get<MenuStrip>("menuStrip1");
            Assert.Equal(new[] { "&File", "Detector", "&View", "&Hardware" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal("SINGLE", f.Get<Label>("lblMode").Text);
            Assert.Equal("RUN", f.Get<CheckBox>("ckbLive").Text);
            Assert.Equal(5, f.Get<ComboBox>("cbb_Blur").Items.Count);
            Assert.True(new[] { "iv", "dgv_Result", "logView1", "statusStrip1", "tb_Alpha", "tb_Beta" }.All(c => f.Get<Control>(c).Visible));
            var colors = ((ToolStripProfessionalRenderer)f.Get<ToolStripMenuItem>("fileToolStripMenuItem").DropDown.Renderer).ColorTable;
            Assert.IsType<ToolStripColorTable>(colors);
            Assert.True(colors.ToolStripDropDownBackground.GetBrightness() < 0.3);
            Assert.Equal(SolarizedColor.Base3, f.Get<ToolStripMenuItem>("openToolStripMenuItem").ForeColor);
            Assert.NotNull(f.Icon);
         }
      }

      [Fact]
      public void OpenImageShowsAndSearchesIt() {
         var dir = UI.Folder();
         var path = UI.Scene(Path.Combine(dir, "a.png"), One);
         var bad = Path.Combine(dir, "bad.png");
         File.WriteAllText(bad, "not an image");
         using (var f = UI.Open()) {
            // A cancelled open dialog leaves the title and image unchanged.
            UI.OnDialog(d => d.Press("Cancel"));
            f.Fire("openToolStripMenuItem_Click");
            Assert.Equal("PatternSearch2D_v1.0", f.Text);
            Assert.Null(f.Get<Image>("_img"));

            // A detector trained outside the form is put in place, so opening the image runs a
            // search at once.
            var finder = new PatternSearch2D { PatternRect = new Rectangle(30, 40, 40, 30) };
            finder.Train(Image.FromFile(path));
            f.Set("_finder", finder);
            f.OpenImage(path);
            Assert.Equal("PatternSearch2D_v1.0 [" + path + "]", f.Text);
            Assert.Equal("320x240", f.Get<ToolStripStatusLabel>("status_ImgSize").Text);
            var row = Assert.Single(f.Rows());
            Assert.Equal((50f, 55f), ((float)row["X"], (float)row["Y"]));

            // An unreadable file is logged and the previously loaded 320-pixel-wide image stays.
            f.OpenImage(bad);
            Assert.NotEmpty(f.Get<RichTextBox>("logView1").Text);
            Assert.Equal(320, f.Get<Image>("_img").Width);
         }
      }

      [Fact]
      public void OpenDirectoryListsImagesAndSteps() {
         var dir = UI.Folder();
         foreach (var n in new[] { "a.png", "b.jpg", "c.bmp" })
            UI.Scene(Path.Combine(dir, n), One);
         // Files that are not images must be left out of the list.
         File.WriteAllText(Path.Combine(dir, "note.txt"), "");
         using (var f = UI.Open()) {
            UI.OnDialog(d => UI.PickFolder(d, dir));
            f.Fire("openDirectoryToolStripMenuItem_Click");
            var files = f.Get<ComboBox>("cbb_File");
            Assert.Equal(new[] { "a.png", "b.jpg", "c.bmp" }, files.Items.Cast<string>().OrderBy(s => s));
            Assert.True(f.Get<Panel>("panelMultiFile").Visible);
            // The first file is selected and loaded at once.
            Assert.Equal(0, files.SelectedIndex);
            // The title joins the folder and file name with a forward slash.
            Assert.EndsWith(dir + "/" + files.Items[0] + "]", f.Text);
            Assert.NotNull(f.Get<Image>("_gimg"));

            var prev = f.Get<Button>("bt_Prev");
            var next = f.Get<Button>("bt_Nxt");
            // Prev on the first file stays at index 0 instead of wrapping.
            prev.PerformClick();
            Assert.Equal(0, files.SelectedIndex);
            next.PerformClick();
            Assert.EndsWith(files.Items[1] + "]", f.Text);
            // Next on the last file stays at index 2, and the form stays open.
            next.PerformClick();
            next.PerformClick();
            Assert.Equal(2, files.SelectedIndex);
            Assert.True(f.Visible);
         }
      }

      [Fact]
      public void PreProcessingAppliesAndIsRestored() {
         var path = UI.Scene(Path.Combine(UI.Folder(), "a.png"), One);
         using (var f = UI.Open()) {
            f.OpenImage(path);
            var raw = f.Get<Image>("_img");
            // Blur choice 0 applies no filter, so the processed data equals the raw data byte for
            // byte.
            f.Get<ComboBox>("cbb_Blur").SelectedIndex = 0;
            Assert.Equal(raw.Get<byte[]>("Data"), f.Get<Image>("_gimg").Get<byte[]>("Data"));
            // Blur choice 2 changes the pixel at the pattern's corner.
            f.Get<ComboBox>("cbb_Blur").SelectedIndex = 2;
            Assert.NotEqual(raw.Pixel(30, 40), f.Get<Image>("_gimg").Pixel(30, 40));

            void Type(string box, string text) {
               var tb = f.Get<RoundTextbox>(box);
               tb.Focus();
               tb.SelectAll();
               tb.SelectedText = text;
               // Pressing Enter commits the typed value; it is raised through OnKeyDown because no
               // real key is pressed.
               typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                  .Invoke(tb, new object[] { new KeyEventArgs(Keys.Enter) });
            }
            Type("tb_Alpha", "1.5");
            Type("tb_Beta", "-20");
            // The 120 background becomes 120 × 1.5 − 20 = 160.
            Assert.Equal(160, f.Get<Image>("_gimg").Pixel(200, 200));
            // Text that is not a number is rejected and the last valid value is kept.
            Type("tb_Alpha", "x");
            Assert.Equal("1.5", f.Get<RoundTextbox>("tb_Alpha").Text);
         }
         // Alpha, beta and the blur choice are restored in a new form.
         using (var f = UI.Open(fresh: false)) {
            Assert.Equal(1.5, double.Parse(f.Get<RoundTextbox>("tb_Alpha").Text));
            Assert.Equal(-20, double.Parse(f.Get<RoundTextbox>("tb_Beta").Text));
            Assert.Equal(2, f.Get<ComboBox>("cbb_Blur").SelectedIndex);
         }
      }

      [Fact]
      public void ShowLogHidesAndShowsTheLog() {
         using (var f = UI.Open()) {
            var item = f.Get<ToolStripMenuItem>("showLogToolStripMenuItem");
            // The log and its splitter are hidden and shown together.
            item.PerformClick();
            Assert.False(f.Get<Control>("logView1").Visible || f.Get<Control>("splitter4").Visible);
            item.PerformClick();
            Assert.True(f.Get<Control>("logView1").Visible && f.Get<Control>("splitter4").Visible);
         }
      }

      [Fact]
      public void ClosingAsksAndThenDisconnects() {
         var dir = UI.Folder();
         UI.Scene(Path.Combine(dir, "a.png"), One);
         var cam = new CameraDevice { Address = dir };
         cam.Connect();
         var f = UI.Open();
         f.Set("_cam", cam);
         f.Get<Timer>("timer1").Start();
         // Answering No cancels the close and the form stays visible.
         UI.OnDialog(d => d.Press("No"));
         f.Close();
         Assert.True(f.Visible);
         // Answering Yes closes the form, disconnects the camera and stops the timer.
         UI.OnDialog(d => d.Press("Yes"));
         f.Close();
         Assert.True(f.IsDisposed);
         Assert.False(cam.IsConnected);
         Assert.False(f.Get<Timer>("timer1").Enabled);
      }
   }
}
