namespace PatternSearch2DTest.Tests {
   using System.Drawing;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Windows.Forms;
   using LotusAPI;
   using LotusAPI.HW;
   using Xunit;
   using Image = LotusAPI.MV.Image;

   /// <summary>The camera, live RUN, its settings and their export.</summary>
   public class CameraJobs {
      /// <summary>
      /// Only public instance properties are serialized, in the form the form itself stores.
      /// </summary>
      const BindingFlags Props = BindingFlags.Instance | BindingFlags.Public;

      /// <summary>A camera folder of two frames, the pattern at (20, 30), then at (200, 150).</summary>
      static string Frames() {
         var dir = UI.Folder();
         UI.Scene(Path.Combine(dir, "1.png"), new[] { new Point(20, 30) });
         UI.Scene(Path.Combine(dir, "2.png"), new[] { new Point(200, 150) });
         return dir;
      }

      /// <summary>
      /// Settings are stored in the registry per camera, keyed by the device signature.
      /// </summary>
      static string Key(Form f) => "Camera\\" + f.Get<CameraDevice>("_cam").DeviceInfo.Signature;

      [Fact]
      public void ConnectShowsAFrameAndKeepsSettingsPerCamera() {
         var dir = Frames();
         using (var f = UI.Open()) {
            f.Connect(dir);
            Assert.True(f.Get<CameraDevice>("_cam").IsConnected);
            // (300, 10) lies outside both patterns, so it reads the background: 120 at the default
            // gain of 1.
            Assert.Equal(120, f.Get<Image>("_img").Pixel(300, 10));
            Assert.NotNull(f.Get<Image>("_gimg"));
            // Nothing is trained yet, so connecting shows a frame but produces no result rows.
            Assert.Null(f.Rows());
            // Connecting writes this camera's settings when none are stored yet.
            Assert.NotNull(Registry.GetByteArrayValue(Key(f)));

            // The stored settings are overwritten with Gain 2 before reconnecting, so the next
            // connect must load them from the registry.
            Registry.SetValue(Key(f), JsonUtils.ToJson(new CameraDevice { Address = dir, Gain = 2 }, Props).CBOR);
            f.Connect(dir);
            Assert.Equal(2, f.Get<CameraDevice>("_cam").Gain);
            // Gain 2 doubles the background: 120 × 2 = 240.
            Assert.Equal(240, f.Get<Image>("_img").Pixel(300, 10));
         }
      }

      [Fact]
      public void RunSearchesEachNewFrameWhileOn() {
         using (var f = UI.Open()) {
            f.Connect(Frames());
            // The first frame has the pattern at (20, 30), so the match centre is x = 20 + 40 / 2
            // = 40.
            f.Train(new Rectangle(20, 30, 40, 30));
            Assert.Equal(40f, (float)f.Rows().Single()["X"]);
            var live = f.Get<CheckBox>("ckbLive");
            live.Checked = true;
            // The second frame's pattern at (200, 150) gives x = 220, which proves a newer frame
            // was searched.
            UI.WaitFor(() => f.Rows().Any(r => (float)r["X"] == 220f));
            live.Checked = false;
            UI.Pump(300);
            // Once RUN is off, results cleared after the pump must stay null, so no further frame
            // is searched.
            f.Set("_results", null);
            UI.Pump(300);
            Assert.Null(f.Get<object>("_results"));
         }
      }

      [Fact]
      public void CameraSettingsApplyStoreAndCapture() {
         var dir = Frames();
         using (var f = UI.Open()) {
            f.Connect(dir);
            UI.OnDialog(d => {
               ((CameraDevice)UI.All(d).OfType<PropertyGrid>().First().SelectedObject).Gain = 0.5;
               d.Press("OK");
            });
            f.Fire("cameraSettingsToolStripMenuItem_Click");
            // Pressing OK applies the gain at once and grabs a new frame: 120 × 0.5 = 60.
            Assert.Equal(60, f.Get<Image>("_img").Pixel(300, 10));
            // Reconnecting shows the new gain was also stored for this camera.
            f.Connect(dir);
            Assert.Equal(0.5, f.Get<CameraDevice>("_cam").Gain);
         }
      }

      [Fact]
      public void ExportWritesTheSettingsOrLogsNoCamera() {
         var file = Path.Combine(UI.Folder(), "cam.json");
         using (var f = UI.Open()) {
            // With no camera connected, export only logs a message and opens no dialog.
            f.Fire("exportCameraSettingsToolStripMenuItem_Click");
            Assert.Contains("No camera!", f.Get<RichTextBox>("logView1").Text);
            f.Connect(Frames());
            UI.OnDialog(d => UI.PickFile(d, file, "Save"));
            f.Fire("exportCameraSettingsToolStripMenuItem_Click");
            // An unchanged camera exports its default gain of 1.
            Assert.Contains("\"Gain\":1", File.ReadAllText(file));
         }
      }
   }
}
