// Stand-in for WPF's System.Windows.Media.Media3D math types (PresentationCore), which Mono lacks.
// Only the members that OgreXMLParser calls; the math is handed on to System.Numerics.
using System.Numerics;

namespace System.Windows.Media.Media3D
{
    /// <summary>
    /// A direction or offset
    /// </summary>
    public struct Vector3D
    {
        internal Vector3 value;
        public Vector3D(double x, double y, double z)
        {
            value = new Vector3((float)x, (float)y, (float)z);
        }
    }

    /// <summary>
    /// A rotation about an axis
    /// </summary>
    public struct Quaternion
    {
        internal System.Numerics.Quaternion value;
        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            value = System.Numerics.Quaternion.CreateFromAxisAngle(Vector3.Normalize(axisOfRotation.value), (float)(angleInDegrees * Math.PI / 180));
        }
    }

    /// <summary>
    /// A transform for row vectors; a new one is the identity, and each call multiplies it on the right
    /// </summary>
    public class Matrix3D
    {
        internal Matrix4x4 value = Matrix4x4.Identity;
        public void Rotate(Quaternion quaternion)
        {
            value = value * Matrix4x4.CreateFromQuaternion(quaternion.value);
        }
        public void Translate(Vector3D offset)
        {
            value = value * Matrix4x4.CreateTranslation(offset.value);
        }
        public void Append(Matrix3D matrix)
        {
            value = value * matrix.value;
        }
    }

    /// <summary>
    /// A point in homogeneous coordinates
    /// </summary>
    public struct Point4D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double W { get; set; }
        public Point4D(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
        /// <summary>
        /// The point times the matrix
        /// </summary>
        public static Point4D Multiply(Point4D point, Matrix3D matrix)
        {
            Vector4 v = Vector4.Transform(new Vector4((float)point.X, (float)point.Y, (float)point.Z, (float)point.W), matrix.value);
            return new Point4D(v.X, v.Y, v.Z, v.W);
        }
    }
}
