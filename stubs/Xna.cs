// Stand-in for the members of XNA's Microsoft.Xna.Framework that 006_Types calls and that MonoGame,
// the XNA that NuGet serves, does not have: float * Matrix, and Matrix.Transform by a Quaternion.
// They hand on to MonoGame's own Matrix operations.
using Microsoft.Xna.Framework;

static class XnaMissing
{
    extension(Matrix)
    {
        public static Matrix operator *(float scaleFactor, Matrix matrix)
        {
            return matrix * scaleFactor;
        }

        public static Matrix Transform(Matrix value, Quaternion rotation)
        {
            return value * Matrix.CreateFromQuaternion(rotation);
        }

        public static void Transform(ref Matrix value, ref Quaternion rotation, out Matrix result)
        {
            result = Matrix.Transform(value, rotation);
        }
    }
}
