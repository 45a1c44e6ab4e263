// Stand-in for the LotusAPI vision library's camera driver, which no registry serves: a camera
// whose frames are the image files of a folder (its address), one after another.
namespace LotusAPI.HW {
   using System;
   using System.ComponentModel;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using LotusAPI.MV;

   public class CameraDevice {
      public class Info {
         public string Signature { get; internal set; }
      }

      string[] _files;
      int _next;
      bool _acquiring;
      Image _frame;
      double _gain = 1;

      /// <summary>The folder whose images are the frames.</summary>
      public string Address { get; set; } = "";
      /// <summary>Each frame's pixels are multiplied by this, once Invalidate applies it.</summary>
      public double Gain { get; set; } = 1;
      [Browsable(false)] public bool IsConnected => this._files != null;
      [Browsable(false)] public Info DeviceInfo => new Info { Signature = "Folder:" + Path.GetFullPath(this.Address).Replace('\\', '_').Replace('/', '_') };

      public void Connect() {
         var files = Directory.GetFiles(this.Address).Where(f => new[] { ".bmp", ".jpg", ".jpeg", ".png" }.Contains(Path.GetExtension(f).ToLowerInvariant()))
            .OrderBy(f => f).ToArray();
         if (files.Length == 0)
            throw new IOException("No images in " + this.Address);
         this._files = files;
         this._next = 0;
         this.Invalidate();
      }

      public void Disconnect() {
         this._files = null;
         this._acquiring = false;
      }

      /// <summary>Applies the settings to the frames that follow.</summary>
      public void Invalidate() => this._gain = this.Gain;

      /// <summary>Takes stored settings; Invalidate applies them.</summary>
      public void Read(Json json) => JsonUtils.Fill(this, json.Cbor, BindingFlags.Instance | BindingFlags.Public);

      public void StartAcquisition() {
         if (!this.IsConnected)
            throw new InvalidOperationException("The camera is not connected.");
         this._acquiring = true;
      }

      public void StopAcquisition() => this._acquiring = false;

      public void Trigger() {
         if (!this._acquiring)
            throw new InvalidOperationException("Acquisition is not started.");
         this._frame = Image.FromFile(this._files[this._next++ % this._files.Length]) * this._gain;
      }

      /// <summary>The frame of the last trigger.</summary>
      public Image Capture() {
         var frame = this._frame ?? throw new InvalidOperationException("No frame was triggered.");
         this._frame = null;
         return frame;
      }
   }
}
