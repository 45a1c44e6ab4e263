// Stand-in for the LotusAPI vision library's image type and its OpenGL image view, which no
// registry serves: an 8-bit image in managed memory, and a GDI+ view instead of the renderer.
namespace SharpGL {
   public enum RenderContextType { DIBSection, NativeWindow, HiddenWindow, FBO }
   public enum RenderTrigger { TimerBased, Manual }
}

namespace SharpGL.Version {
   /// <summary>
   /// This stub defines only OpenGL2_1, whereas SharpGL's OpenGLVersion enum also lists the other
   /// OpenGL versions.
   /// </summary>
   public enum OpenGLVersion { OpenGL2_1 }
}

namespace LotusAPI.MV {
   using System;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.Runtime.InteropServices;

   public enum SmoothMethod { Gaussian }

   /// <summary>An 8-bit image, gray (1 channel) or BGR (3 channels), rows without padding.</summary>
   public class Image {
      internal readonly byte[] Data;
      internal readonly int Channels;
      public int Width { get; }
      public int Height { get; }
      public bool IsEmpty => this.Width == 0 || this.Height == 0;

      internal Image(int width, int height, int channels, byte[] data = null) {
         this.Width = width;
         this.Height = height;
         this.Channels = channels;
         this.Data = data ?? new byte[width * height * channels];
      }

      public static Image FromFile(string path) {
         using (var bmp = new Bitmap(path)) {
            var img = new Image(bmp.Width, bmp.Height, 3);
            var bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < img.Height; y++)
               Marshal.Copy(bd.Scan0 + y * bd.Stride, img.Data, y * img.Width * 3, img.Width * 3);
            bmp.UnlockBits(bd);
            return img;
         }
      }

      public Image ToGray() {
         if (this.Channels == 1)
            return new Image(this.Width, this.Height, 1, (byte[])this.Data.Clone());
         var g = new Image(this.Width, this.Height, 1);
         for (int i = 0; i < g.Data.Length; i++)
            g.Data[i] = (byte)((this.Data[3 * i] * 29 + this.Data[3 * i + 1] * 150 + this.Data[3 * i + 2] * 77 + 128) >> 8);
         return g;
      }

      /// <summary>A Gaussian of standard deviation radius, cut at twice that; radius 0 gives a
      /// copy.</summary>
      public Image Smooth(SmoothMethod method, int radius) {
         if (radius < 0)
            throw new ArgumentOutOfRangeException(nameof(radius));
         var src = (byte[])this.Data.Clone();
         if (radius <= 0)
            return new Image(this.Width, this.Height, this.Channels, src);
         int half = 2 * radius, c = this.Channels;
         var k = new double[2 * half + 1];
         for (int i = -half; i <= half; i++)
            k[i + half] = System.Math.Exp(-0.5 * i * i / ((double)radius * radius));
         double sum = 0;
         foreach (var v in k) sum += v;
         var tmp = new byte[src.Length];
         var dst = new byte[src.Length];
         this.Convolve(src, tmp, k, sum, 1, 0);
         this.Convolve(tmp, dst, k, sum, 0, 1);
         return new Image(this.Width, this.Height, c, dst);
      }

      void Convolve(byte[] src, byte[] dst, double[] k, double sum, int dx, int dy) {
         int half = k.Length / 2, c = this.Channels;
         for (int y = 0; y < this.Height; y++)
            for (int x = 0; x < this.Width; x++)
               for (int ch = 0; ch < c; ch++) {
                  double acc = 0;
                  for (int i = -half; i <= half; i++) {
                     int xx = System.Math.Min(this.Width - 1, System.Math.Max(0, x + i * dx));
                     int yy = System.Math.Min(this.Height - 1, System.Math.Max(0, y + i * dy));
                     acc += k[i + half] * src[(yy * this.Width + xx) * c + ch];
                  }
                  dst[(y * this.Width + x) * c + ch] = (byte)(acc / sum + 0.5);
               }
      }

      Image Map(Func<double, double> f) {
         var r = new Image(this.Width, this.Height, this.Channels);
         for (int i = 0; i < r.Data.Length; i++)
            r.Data[i] = (byte)System.Math.Min(255, System.Math.Max(0, System.Math.Round(f(this.Data[i]))));
         return r;
      }

      public static Image operator *(Image img, double gain) => img.Map(v => v * gain);
      public static Image operator +(Image img, double offset) => img.Map(v => v + offset);

      internal Bitmap ToBitmap() {
         var bmp = new Bitmap(this.Width, this.Height, PixelFormat.Format24bppRgb);
         var bd = bmp.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
         var row = new byte[this.Width * 3];
         for (int y = 0; y < this.Height; y++) {
            for (int x = 0; x < row.Length; x++)
               row[x] = this.Data[y * this.Width * this.Channels + (this.Channels == 1 ? x / 3 : x)];
            Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, row.Length);
         }
         bmp.UnlockBits(bd);
         return bmp;
      }
   }
}

namespace LotusAPI.Controls {
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;
   using LotusAPI.Math;
   using Image = LotusAPI.MV.Image;

   /// <summary>Shows an image fitted by AutoScale, then raises PostRenderDrawEvent, whose Draw*
   /// calls draw in image coordinates.</summary>
   public class FastImageView : Control, ISupportInitialize {
      public enum SelectionMode { None, Rectangle }

      Bitmap _bmp;
      Graphics _g;
      float _ox, _oy;

      public FastImageView() {
         this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
         this.BackColor = Color.Black;
      }

      public event Action<FastImageView> PostRenderDrawEvent;
      public float ZoomFactor { get; set; } = 1;
      public bool DrawFPS { get; set; }
      public bool EnablePanZoom { get; set; }
      public int FrameRate { get; set; }
      public SharpGL.Version.OpenGLVersion OpenGLVersion { get; set; }
      public SharpGL.RenderContextType RenderContextType { get; set; }
      public SharpGL.RenderTrigger RenderTrigger { get; set; }
      public SelectionMode SelectionType { get; set; }
      public bool ShowCrossHair { get; set; }
      public bool ShowDebugInfo { get; set; }
      public bool ShowImageBorder { get; set; }
      public bool ShowPixelInfo { get; set; }
      public bool UseCustomMouseEvent { get; set; }
      public Keys ZoomPanModifierKey { get; set; }

      public void BeginInit() { }
      public void EndInit() { }

      /// <summary>Callable from any thread.</summary>
      public void SetImage(Image img, bool auto_scale) {
         var bmp = img?.ToBitmap();
         lock (this) {
            this._bmp?.Dispose();
            this._bmp = bmp;
         }
         if (auto_scale)
            this.AutoScale();
         else
            this.OnSizeChanged();
      }

      /// <summary>Fits the image into the view, centred.</summary>
      public void AutoScale() {
         lock (this) {
            if (this._bmp != null && this.Width > 0 && this.Height > 0) {
               this.ZoomFactor = System.Math.Min(this.Width / (float)this._bmp.Width, this.Height / (float)this._bmp.Height);
               this._ox = (this.Width - this._bmp.Width * this.ZoomFactor) / 2;
               this._oy = (this.Height - this._bmp.Height * this.ZoomFactor) / 2;
            }
         }
         this.OnSizeChanged();
      }

      /// <summary>Redraws; callable from any thread.</summary>
      public void OnSizeChanged() {
         if (this.IsHandleCreated && this.InvokeRequired)
            this.BeginInvoke((Action)this.Invalidate);
         else
            this.Invalidate();
      }

      protected override void OnPaint(PaintEventArgs e) {
         base.OnPaint(e);
         lock (this) {
            if (this._bmp is null)
               return;
            var g = e.Graphics;
            g.TranslateTransform(this._ox, this._oy);
            g.ScaleTransform(this.ZoomFactor, this.ZoomFactor);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            g.DrawImage(this._bmp, 0, 0, this._bmp.Width, this._bmp.Height);
            if (this.ShowImageBorder)
               this.DrawRectangle(new Rectangle(0, 0, this._bmp.Width, this._bmp.Height), Color.Gray, 1);
            this._g = g;
            try {
               this.PostRenderDrawEvent?.Invoke(this);
            } finally {
               this._g = null;
            }
         }
      }

      Pen Pen(Color c, float width) => new Pen(c, width / this.ZoomFactor);
      static PointF P(Point2f p) => new PointF(p.X, p.Y);

      public void DrawRectangle(Rectangle r, Color c, float width) {
         using (var pen = this.Pen(c, width)) this._g?.DrawRectangle(pen, r);
      }

      public void DrawPolygon(Point2f[] pts, Color c, float width) {
         using (var pen = this.Pen(c, width)) this._g?.DrawPolygon(pen, pts.Select(P).ToArray());
      }

      public void DrawLine(Point2f a, Point2f b, Color c, float width = 1) {
         using (var pen = this.Pen(c, width)) this._g?.DrawLine(pen, P(a), P(b));
      }

      public void DrawArrowedLine(Point2f a, Point2f b, Color c, float width, float head) {
         this.DrawLine(a, b, c, width);
         var d = b - a;
         float len = (float)System.Math.Sqrt(d.X * d.X + d.Y * d.Y);
         if (len <= 0)
            return;
         d = d * (head / len);
         var side = new Point2f(-d.Y, d.X) * 0.5f;
         this.DrawLine(b, b - d + side, c, width);
         this.DrawLine(b, b - d - side, c, width);
      }

      public void DrawCircle(Point2f center, float radius, Color c, float width = 1) {
         using (var pen = this.Pen(c, width)) this._g?.DrawEllipse(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
      }

      public void DrawShadowText(string text, float x, float y, Color c, float fontSize = 12) {
         if (this._g is null)
            return;
         using (var font = new Font(this.Font.FontFamily, fontSize / this.ZoomFactor, GraphicsUnit.Pixel))
         using (var shadow = new SolidBrush(Color.Black))
         using (var brush = new SolidBrush(c)) {
            this._g.DrawString(text, font, shadow, x + 1 / this.ZoomFactor, y + 1 / this.ZoomFactor);
            this._g.DrawString(text, font, brush, x, y);
         }
      }
   }
}
