// Stand-in for the LotusAPI vision library's geometry types, which no registry serves: points,
// vectors, a plane and a pinhole camera model.
namespace LotusAPI.Math {
   public struct Point2f {
      public Point2f(float x, float y) { this.X = x; this.Y = y; }
      public float X { get; set; }
      public float Y { get; set; }
      public static Point2f operator +(Point2f a, Point2f b) => new Point2f(a.X + b.X, a.Y + b.Y);
      public static Point2f operator -(Point2f a, Point2f b) => new Point2f(a.X - b.X, a.Y - b.Y);
      public static Point2f operator *(Point2f a, float k) => new Point2f(a.X * k, a.Y * k);
   }

   public struct Vector2f {
      public Vector2f(float x, float y) { this.X = x; this.Y = y; }
      public float X { get; set; }
      public float Y { get; set; }
      public Point2f ToPoint2f() => new Point2f(this.X, this.Y);
   }

   public struct Point3f {
      public float X { get; set; }
      public float Y { get; set; }
      public float Z { get; set; }
   }

   /// <summary>The plane A*x + B*y + C*z + D = 0 in world coordinates.</summary>
   public class Plane3f {
      public double A { get; set; }
      public double B { get; set; }
      public double C { get; set; }
      public double D { get; set; }
   }

   /// <summary>A pinhole camera without distortion: a world point X is seen at
   /// (Fx*x/z + Cx, Fy*y/z + Cy) where (x, y, z) = R*X + T, R row by row.</summary>
   public class CameraModel {
      public double Fx { get; set; }
      public double Fy { get; set; }
      public double Cx { get; set; }
      public double Cy { get; set; }
      public double[] R { get; set; }
      public double[] T { get; set; }

      public bool IsCalibrated => this.Fx > 0 && this.Fy > 0 && this.R?.Length == 9 && this.T?.Length == 3;

      /// <summary>The world point where the viewing ray of pixel p meets the plane.</summary>
      public Point3f Triangulate(Point2f p, Plane3f plane) {
         var R = this.R;
         double[] dc = { (p.X - this.Cx) / this.Fx, (p.Y - this.Cy) / this.Fy, 1 };
         // Camera centre -R'T and ray direction R'dc in world coordinates.
         var c = new double[3];
         var d = new double[3];
         for (int i = 0; i < 3; i++)
            for (int j = 0; j < 3; j++) {
               c[i] -= R[3 * j + i] * this.T[j];
               d[i] += R[3 * j + i] * dc[j];
            }
         double t = -(plane.A * c[0] + plane.B * c[1] + plane.C * c[2] + plane.D) / (plane.A * d[0] + plane.B * d[1] + plane.C * d[2]);
         return new Point3f { X = (float)(c[0] + t * d[0]), Y = (float)(c[1] + t * d[1]), Z = (float)(c[2] + t * d[2]) };
      }
   }
}
