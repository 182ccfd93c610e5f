/*
 * A three-float value type whose static methods and operators do vector arithmetic, interpolation
 * and transforms. Each ref/out overload computes the same result as its by-value twin, most of
 * them by calling it, so a change to the by-value form reaches both. The curve methods split the
 * vector into components and hand each one to Curves, which evaluates the cubic in double and
 * rounds back to float. Vector2, Matrix and Quaternion come from Microsoft.Xna.Framework, while
 * every unqualified Vector3 here means this struct.
 */
using System;
using Microsoft.Xna.Framework;

namespace TestVector3
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Fills all three components with value; Zero and One are built this way.
        /// </summary>
        public Vector3(float value) : this(value, value, value)
        {
        }

        /// <summary>
        /// Widens an XNA Vector2 by keeping its X and Y and appending z.
        /// </summary>
        public Vector3(Vector2 xy, float z) : this(xy.X, xy.Y, z)
        {
        }

        /// <summary>
        /// Each property builds a fresh vector on every read, so a caller that mutates the returned
        /// copy cannot change the constant.
        /// </summary>
        public static Vector3 Zero => new Vector3(0f);
        public static Vector3 One => new Vector3(1f);
        public static Vector3 UnitX => new Vector3(1f, 0f, 0f);
        public static Vector3 UnitY => new Vector3(0f, 1f, 0f);
        public static Vector3 UnitZ => new Vector3(0f, 0f, 1f);
        /// <summary>
        /// Up, Right and Backward alias the unit axes, and Forward points along negative Z, so
        /// Forward equals -Backward.
        /// </summary>
        public static Vector3 Up => UnitY;
        public static Vector3 Down => new Vector3(0f, -1f, 0f);
        public static Vector3 Right => UnitX;
        public static Vector3 Left => new Vector3(-1f, 0f, 0f);
        public static Vector3 Forward => new Vector3(0f, 0f, -1f);
        public static Vector3 Backward => UnitZ;

        public float LengthSquared() => X * X + Y * Y + Z * Z;
        /// <summary>
        /// The float sum of squares is widened to double for Math.Sqrt and the root is rounded back
        /// to float; (3, 4, 0) gives 25, then 5.
        /// </summary>
        public float Length() => (float)Math.Sqrt(LengthSquared());

        /// <summary>
        /// Scales in place by the reciprocal of the length. A zero vector gives 1f / 0f = infinity
        /// and 0 * infinity = NaN, so every component becomes NaN and no exception is thrown.
        /// </summary>
        public void Normalize()
        {
            float inverse = 1f / Length();
            X *= inverse;
            Y *= inverse;
            Z *= inverse;
        }

        /// <summary>
        /// value arrives as a copy, so normalizing it in place leaves the caller's vector
        /// unchanged.
        /// </summary>
        public static Vector3 Normalize(Vector3 value)
        {
            value.Normalize();
            return value;
        }

        public static void Normalize(ref Vector3 value, out Vector3 result) => result = Normalize(value);

        /// <summary>
        /// a - b is formed in float before squaring, and Distance reuses Length with its double
        /// square root.
        /// </summary>
        public static float DistanceSquared(Vector3 a, Vector3 b) => (a - b).LengthSquared();
        public static void DistanceSquared(ref Vector3 a, ref Vector3 b, out float result) => result = DistanceSquared(a, b);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();
        public static void Distance(ref Vector3 a, ref Vector3 b, out float result) => result = Distance(a, b);
        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static void Dot(ref Vector3 a, ref Vector3 b, out float result) => result = Dot(a, b);

        /// <summary>
        /// UnitX crossed with UnitY gives (0*0 - 0*1, 0*0 - 1*0, 1*1 - 0*0) = UnitZ; swapping the
        /// arguments negates the result.
        /// </summary>
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static void Cross(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = Cross(a, b);

        // Mirror the vector in the plane whose unit normal is given.
        public static Vector3 Reflect(Vector3 vector, Vector3 normal) => vector - 2f * Dot(vector, normal) * normal;
        /// <summary>
        /// With vector (1, -1, 0) and normal UnitY the dot is -1, so the result is (1, -1, 0) + (0,
        /// 2, 0) = (1, 1, 0). A normal that is not unit length scales the correction by its squared
        /// length.
        /// </summary>
        public static void Reflect(ref Vector3 vector, ref Vector3 normal, out Vector3 result) => result = Reflect(vector, normal);

        /// <summary>
        /// Each axis is chosen independently, so (1, 5, 0) and (2, 3, 0) give (1, 3, 0), which
        /// equals neither input.
        /// </summary>
        public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        public static void Min(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = Min(a, b);
        public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));
        public static void Max(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = Max(a, b);
        /// <summary>
        /// Min against max runs first and Max against min last, so min wins on an axis where it
        /// exceeds max: value 4, min 5, max 3 gives Min(4, 3) = 3, then Max(3, 5) = 5.
        /// </summary>
        public static Vector3 Clamp(Vector3 value, Vector3 min, Vector3 max) => Max(Min(value, max), min);
        public static void Clamp(ref Vector3 value, ref Vector3 min, ref Vector3 max, out Vector3 result) => result = Clamp(value, min, max);

        /// <summary>
        /// amount is not clamped, so values outside 0..1 extrapolate: a = 0, b = 10 and amount 1.5
        /// give 15.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float amount) => a + (b - a) * amount;
        public static void Lerp(ref Vector3 a, ref Vector3 b, float amount, out Vector3 result) => result = Lerp(a, b, amount);

        // The point a + u (b - a) + v (c - a) of the triangle abc.
        public static Vector3 Barycentric(Vector3 a, Vector3 b, Vector3 c, float u, float v) => a + (b - a) * u + (c - a) * v;
        /// <summary>
        /// u weights b and v weights c, so u = v = 0 gives a and u = 1, v = 0 gives b; nothing
        /// checks that u + v stays at or below 1.
        /// </summary>
        public static void Barycentric(ref Vector3 a, ref Vector3 b, ref Vector3 c, float u, float v, out Vector3 result) => result = Barycentric(a, b, c, u, v);

        // Cubic ease between a and b, amount limited to 0..1.
        public static Vector3 SmoothStep(Vector3 a, Vector3 b, float amount)
        {
            // Clamping keeps the curve flat beyond both ends. With zero tangents Hermite reduces
            // to a(2t³ - 3t² + 1) + b(3t² - 2t³), so from 0 to 1 it gives 0.15625 at t = 0.25 and
            // 0.5 at t = 0.5.
            float t = Math.Clamp(amount, 0f, 1f);
            return new Vector3(
                Curves.Hermite(a.X, 0f, b.X, 0f, t),
                Curves.Hermite(a.Y, 0f, b.Y, 0f, t),
                Curves.Hermite(a.Z, 0f, b.Z, 0f, t));
        }

        public static void SmoothStep(ref Vector3 a, ref Vector3 b, float amount, out Vector3 result) => result = SmoothStep(a, b, amount);

        // Cubic through p1 (t = 0) and p2 (t = 1) with tangents t1 and t2 there.
        public static Vector3 Hermite(Vector3 p1, Vector3 t1, Vector3 p2, Vector3 t2, float amount) => new Vector3(
            Curves.Hermite(p1.X, t1.X, p2.X, t2.X, amount),
            Curves.Hermite(p1.Y, t1.Y, p2.Y, t2.Y, amount),
            Curves.Hermite(p1.Z, t1.Z, p2.Z, t2.Z, amount));

        /// <summary>
        /// Unlike SmoothStep, amount reaches the cubic unclamped, so it overshoots past the end
        /// points: p1 = 0, p2 = 1 and zero tangents at amount 2 give 3·4 - 2·8 = -4.
        /// </summary>
        public static void Hermite(ref Vector3 p1, ref Vector3 t1, ref Vector3 p2, ref Vector3 t2, float amount, out Vector3 result) => result = Hermite(p1, t1, p2, t2, amount);

        // Catmull-Rom spline from p1 (t = 0) to p2 (t = 1), shaped by p0 and p3.
        public static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float amount) => new Vector3(
            Curves.CatmullRom(p0.X, p1.X, p2.X, p3.X, amount),
            Curves.CatmullRom(p0.Y, p1.Y, p2.Y, p3.Y, amount),
            Curves.CatmullRom(p0.Z, p1.Z, p2.Z, p3.Z, amount));

        /// <summary>
        /// Evenly spaced values 0, 1, 2, 3 at amount 0.5 give 0.5 · (2 + 2·0.5 + 0·0.25 + 0·0.125)
        /// = 1.5, because the quadratic and cubic coefficients cancel; amount is not clamped.
        /// </summary>
        public static void CatmullRom(ref Vector3 p0, ref Vector3 p1, ref Vector3 p2, ref Vector3 p3, float amount, out Vector3 result) => result = CatmullRom(p0, p1, p2, p3, amount);

        // Row vector (X, Y, Z, 1) times the matrix; the W that results is dropped.
        public static Vector3 Transform(Vector3 v, Matrix m) => new Vector3(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);

        /// <summary>
        /// The implied w of 1 adds M41..M43 as a translation, and the fourth column is ignored, so
        /// there is no perspective divide. An identity matrix with M41 = 5 maps (1, 2, 3) to (6, 2,
        /// 3).
        /// </summary>
        public static void Transform(ref Vector3 v, ref Matrix m, out Vector3 result) => result = Transform(v, m);

        // Row vector (X, Y, Z, 0) times the matrix: no translation.
        public static Vector3 TransformNormal(Vector3 v, Matrix m) => new Vector3(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);

        /// <summary>
        /// The fourth row is left out, so the matrix with M41 = 5 leaves (1, 2, 3) unchanged.
        /// </summary>
        public static void TransformNormal(ref Vector3 v, ref Matrix m, out Vector3 result) => result = TransformNormal(v, m);

        // Rotates by the unit quaternion q: v + 2 w (u x v) + 2 u x (u x v), where u is q's vector part.
        public static Vector3 Transform(Vector3 v, Quaternion q)
        {
            Vector3 u = new Vector3(q.X, q.Y, q.Z);
            Vector3 uv = Cross(u, v);
            // For a 90-degree turn about Z, q = (0, 0, s, s) with s = √0.5 and v = UnitX. Then uv
            // = (0, s, 0), 2w·uv = (0, 1, 0) and 2·u × uv = (-1, 0, 0), so the sum is UnitY. A
            // quaternion that is not unit length does not give a rotation.
            return v + 2f * q.W * uv + 2f * Cross(u, uv);
        }

        public static void Transform(ref Vector3 v, ref Quaternion q, out Vector3 result) => result = Transform(v, q);

        /// <summary>
        /// Covers the whole source, so destination must hold at least source.Length elements.
        /// </summary>
        public static void Transform(Vector3[] source, ref Matrix m, Vector3[] destination) => Transform(source, 0, ref m, destination, 0, source.Length);

        /// <summary>
        /// Each element is read before its slot is written, so source and destination may be the
        /// same array at the same index, and length 0 writes nothing. Indices are not checked up
        /// front, so an out-of-range index throws only after the earlier elements have been
        /// written.
        /// </summary>
        public static void Transform(Vector3[] source, int sourceIndex, ref Matrix m, Vector3[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], m);
            }
        }

        public static void TransformNormal(Vector3[] source, ref Matrix m, Vector3[] destination) => TransformNormal(source, 0, ref m, destination, 0, source.Length);

        /// <summary>
        /// Same loop as above, with TransformNormal applied to each element.
        /// </summary>
        public static void TransformNormal(Vector3[] source, int sourceIndex, ref Matrix m, Vector3[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = TransformNormal(source[sourceIndex + i], m);
            }
        }

        public static void Transform(Vector3[] source, ref Quaternion q, Vector3[] destination) => Transform(source, 0, ref q, destination, 0, source.Length);

        public static void Transform(Vector3[] source, int sourceIndex, ref Quaternion q, Vector3[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], q);
            }
        }

        /// <summary>
        /// The ref forms in this group use the operators directly, so the operators hold the
        /// arithmetic.
        /// </summary>
        public static Vector3 Negate(Vector3 v) => -v;
        public static void Negate(ref Vector3 v, out Vector3 result) => result = -v;
        public static Vector3 Add(Vector3 a, Vector3 b) => a + b;
        public static void Add(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = a + b;
        public static Vector3 Subtract(Vector3 a, Vector3 b) => a - b;
        public static void Subtract(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = a - b;
        public static Vector3 Multiply(Vector3 a, Vector3 b) => a * b;
        public static void Multiply(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = a * b;
        public static Vector3 Multiply(Vector3 a, float s) => a * s;
        public static void Multiply(ref Vector3 a, float s, out Vector3 result) => result = a * s;
        public static Vector3 Divide(Vector3 a, Vector3 b) => a / b;
        public static void Divide(ref Vector3 a, ref Vector3 b, out Vector3 result) => result = a / b;
        public static Vector3 Divide(Vector3 a, float s) => a / s;
        public static void Divide(ref Vector3 a, float s, out Vector3 result) => result = a / s;

        public static Vector3 operator -(Vector3 v) => new Vector3(-v.X, -v.Y, -v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 a, Vector3 b) => new Vector3(a.X * b.X, a.Y * b.Y, a.Z * b.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static Vector3 operator *(float s, Vector3 a) => a * s;
        public static Vector3 operator /(Vector3 a, Vector3 b) => new Vector3(a.X / b.X, a.Y / b.Y, a.Z / b.Z);
        /// <summary>
        /// Multiplies by the reciprocal 1f / s, which can differ in the last bit from dividing each
        /// component. For s = 0 each component becomes ±infinity, or NaN where it is 0.
        /// </summary>
        public static Vector3 operator /(Vector3 a, float s) => a * (1f / s);
        /// <summary>
        /// Exact comparison with no tolerance: a NaN component makes a vector unequal to itself,
        /// and 0f equals -0f.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        /// <summary>
        /// Only a boxed TestVector3.Vector3 can match; a boxed XNA Vector3 is a different type and
        /// gives false.
        /// </summary>
        public override bool Equals(object obj) => obj is Vector3 other && this == other;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        /// <summary>
        /// Concatenation formats each float with the current culture, so (1.5, 2, 3) prints as
        /// {X:1.5 Y:2 Z:3} where the decimal separator is a point.
        /// </summary>
        public override string ToString() => "{X:" + X + " Y:" + Y + " Z:" + Z + "}";
    }
}
