namespace PatternSearch2DTest.Tests {
   using System.Drawing;
   using System.IO;
   using System.Linq;
   using System.Windows.Forms;
   using LotusAPI.Controls;
   using LotusAPI.Controls.Dialogs;
   using LotusAPI.MV;
   using Xunit;

   /// <summary>Single and multi pattern detectors, and the search they rest on.</summary>
   public class DetectorJobs {
      static readonly Point[] Two = { new Point(20, 30), new Point(200, 150) };

      /// <summary>
      /// The PAT column exists only in multi mode, so single mode counts as pattern 0; sorting
      /// makes the check independent of result order.
      /// </summary>
      static (int, float, float)[] Matches(Form f) =>
         f.Rows().Select(r => (r.Table.Columns.Contains("PAT") ? (int)r["PAT"] : 0, (float)r["X"], (float)r["Y"])).OrderBy(m => m).ToArray();

      [Fact]
      public void SinglePatternFindsDrawsAndIsRestored() {
         var path = UI.Scene(Path.Combine(UI.Folder(), "a.png"), Two);
         using (var f = UI.Open()) {
            f.OpenImage(path);
            f.Train(new Rectangle(20, 30, 40, 30));
            Assert.Equal("SINGLE", f.Get<Label>("lblMode").Text);
            Assert.Equal(new[] { "ID", "LVL", "X", "Y", "Scale", "Angle", "Score" },
               f.Rows()[0].Table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            // A 40 × 30 pattern at (20, 30) and at (200, 150) gives centres (40, 45) and (220,
            // 165).
            Assert.Equal(new[] { (0, 40f, 45f), (0, 220f, 165f) }, Matches(f));
            Assert.All(f.Rows(), r => Assert.True((float)r["Score"] > 0.9));
            Assert.StartsWith("Procesing time: ", f.Get<ToolStripStatusLabel>("status_ProcessingTime").Text);

            var iv = f.Get<FastImageView>("iv");
            using (var bmp = new Bitmap(iv.Width, iv.Height)) {
               iv.DrawToBitmap(bmp, new Rectangle(0, 0, iv.Width, iv.Height));
               // Matches are drawn in lime, so at least one lime pixel must appear in the rendered
               // view.
               Assert.Contains(Enumerable.Range(0, iv.Width * iv.Height), i => bmp.GetPixel(i % iv.Width, i / iv.Width).ToArgb() == Color.Lime.ToArgb());
            }
         }
         // A second form that keeps the stored state must restore the trained detector and find
         // both matches without retraining.
         using (var f = UI.Open(fresh: false)) {
            f.OpenImage(path);
            Assert.Equal(2, f.Rows().Length);
         }
      }

      [Fact]
      public void SearchKeepsToItsAreaAndFindsNothingWithoutThePattern() {
         var dir = UI.Folder();
         var path = UI.Scene(Path.Combine(dir, "a.png"), Two);
         using (var f = UI.Open()) {
            string error = null;
            // Training with no image open shows an "Error" message box instead of the editor and
            // leaves the detector untrained.
            UI.OnDialog(d => {
               error = d.Text;
               d.Press("OK");
            });
            f.Fire("singlePatternToolStripMenuItem_Click");
            Assert.Equal("Error", error);
            Assert.False(f.Get<PatternSearch2D>("_finder").Trained);

            f.OpenImage(path);
            UI.OnDialog(d => {
               var ed = (FormPatternSearch2DEditor)d;
               ed.Detector.PatternRect = new Rectangle(200, 150, 40, 30);
               // The area spans x 100 to 300 and y 100 to 220: it contains the pattern at (200,
               // 150) but not the one at (20, 30).
               ed.Detector.SearchArea = new Rectangle(100, 100, 200, 120);
               d.Press("OK");
            });
            f.Fire("singlePatternToolStripMenuItem_Click");
            Assert.Equal(new[] { (0, 220f, 165f) }, Matches(f));

            var trained = f.Get<PatternSearch2D>("_finder");
            // Cancelling the editor must discard the change and keep the same trained detector
            // instance.
            UI.OnDialog(d => {
               ((FormPatternSearch2DEditor)d).Detector.PatternRect = new Rectangle(0, 0, 10, 10);
               d.Press("Cancel");
            });
            f.Fire("singlePatternToolStripMenuItem_Click");
            Assert.Same(trained, f.Get<PatternSearch2D>("_finder"));
            Assert.Equal(new Rectangle(200, 150, 40, 30), trained.PatternRect);

            // An image without the pattern yields an empty result, not null.
            f.OpenImage(UI.Scene(Path.Combine(dir, "none.png"), new Point[0]));
            Assert.Empty(f.Rows());
         }
      }

      [Fact]
      public void MultiPatternTellsWhichPatternFoundEachMatch() {
         var path = UI.Scene(Path.Combine(UI.Folder(), "a.png"), new[] { new Point(20, 30) }, new Point(200, 150));
         using (var f = UI.Open()) {
            f.OpenImage(path);
            UI.OnDialog(multi => {
               foreach (var r in new[] { new Rectangle(20, 30, 40, 30), new Rectangle(200, 150, 40, 30) }) {
                  UI.OnDialog(d => {
                     ((FormPatternSearch2DEditor)d).Detector.PatternRect = r;
                     ((FormPatternSearch2DEditor)d).Detector.MinScore = 0.8f;
                     d.Press("OK");
                  });
                  // Patterns are numbered in the order they are added, so the first is 0 and the
                  // second is 1.
                  multi.Press("Add...");
               }
               multi.Press("OK");
            });
            f.Fire("multiPatternToolStripMenuItem_Click");
            Assert.Equal("MULTI", f.Get<Label>("lblMode").Text);
            // Each match reports the index of the pattern that found it.
            Assert.Equal(new[] { (0, 40f, 45f), (1, 220f, 165f) }, Matches(f));
         }
      }
   }
}
