namespace PatternSearch2DTest.Tests {
   using System.Drawing;
   using System.IO;
   using System.Windows.Forms;
   using Xunit;

   /// <summary>Camera model and plane give world coordinates.</summary>
   public class CalibrationJobs {
      [Fact]
      public void ModelAndPlaneAddTheTriangulatedPoint() {
         // Each test gets its own folder, so the JSON files below never collide with another
         // test's files.
         var dir = UI.Folder();
         var scene = UI.Scene(Path.Combine(dir, "a.png"), new[] { new Point(20, 30) });
         // Camera turned 90 degrees about z at (0, 0, -10), looking along +z, at the plane z = 2.
         // Pixel (40, 45) is the ray (-1.2, -0.75, 1) in the camera, (-0.75, 1.2, 1) in the world:
         // it meets z = 2 after 12 units, at (-9, 14.4, 2).
         var model = Path.Combine(dir, "model.json");
         File.WriteAllText(model, "{\"Fx\":100,\"Fy\":100,\"Cx\":160,\"Cy\":120,\"R\":[0,-1,0,1,0,0,0,0,1],\"T\":[0,0,10]}");
         var uncalibrated = Path.Combine(dir, "none.json");
         // A model with zero focal lengths counts as uncalibrated: importing it clears the M flag
         // and leaves only P.
         File.WriteAllText(uncalibrated, "{\"Fx\":0,\"Fy\":0}");
         var plane = Path.Combine(dir, "plane.json");
         File.WriteAllText(plane, "{\"A\":0,\"B\":0,\"C\":1,\"D\":-2}");
         using (var f = UI.Open()) {
            var status = f.Get<ToolStripStatusLabel>("status_Calib");
            // A null file presses Cancel, so the import is abandoned rather than picking a file.
            void Import(string what, string file) {
               UI.OnDialog(d => {
                  if (file is null)
                     d.Press("Cancel");
                  else
                     UI.PickFile(d, file, "Open");
               });
               f.Fire("import" + what + "ToolStripMenuItem_Click");
            }
            Import("CameraModel", model);
            Assert.Equal("M", status.Text);
            Import("Plane", plane);
            Assert.Equal("MP", status.Text);
            // A cancelled import must leave the loaded model and plane as they were.
            Import("CameraModel", null);
            Assert.Equal("MP", status.Text);

            f.OpenImage(scene);
            // The pattern rectangle's centre is (20 + 40 / 2, 30 + 30 / 2) = (40, 45), the pixel
            // the ray above goes through.
            f.Train(new Rectangle(20, 30, 40, 30));
            var row = f.Rows()[0];
            // Compared to three decimal places, since the intersection is computed in float.
            Assert.Equal(-9, (float)row["P.X"], 3);
            Assert.Equal(14.4, (float)row["P.Y"], 3);
            Assert.Equal(2, (float)row["P.Z"], 3);

            Import("CameraModel", uncalibrated);
            Assert.Equal("P", status.Text);
            f.OpenImage(scene);
            // Without a model, the results table drops the world columns entirely rather than
            // leaving them empty.
            Assert.False(f.Rows()[0].Table.Columns.Contains("P.X"));
         }
      }
   }
}
