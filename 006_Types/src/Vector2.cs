/*
 * Defines a mutable two-component float vector with the arithmetic, interpolation and transform
 * helpers used by 2D game math, working alongside the framework's Matrix and Quaternion types.
 * Most helpers come in pairs: a by-value static method that does the work, and a ref/out overload
 * that only forwards to it and assigns the result. Interpolation delegates each axis to the Curves
 * helpers, and the component-wise operators at the end underlie nearly every other method. No
 * static state is shared: the constant-like properties build a new value on each access.
 */
using System;
using Microsoft.Xna.Framework;

namespace TestVector2
{
    public struct Vector2
    {
        /// <summary>
        /// Public mutable fields, so any copy can be changed in place; Normalize relies on this.
        /// </summary>
        public float X, Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2(float value) : this(value, value)
        {
        }

        public static Vector2 Zero => new Vector2(0f);
        public static Vector2 One => new Vector2(1f);
        public static Vector2 UnitX => new Vector2(1f, 0f);
        public static Vector2 UnitY => new Vector2(0f, 1f);

        public float LengthSquared() => X * X + Y * Y;
        public float Length() => (float)Math.Sqrt(LengthSquared());

        /// <summary>
        /// Scales by the reciprocal of Length. A zero vector gives 1/0 = infinity, and 0 times
        /// infinity leaves both components NaN.
        /// </summary>
        public void Normalize()
        {
            float inverse = 1f / Length();
            X *= inverse;
            Y *= inverse;
        }

        /// <summary>
        /// The argument is a copy, so calling the instance Normalize on it leaves the caller's
        /// vector unchanged.
        /// </summary>
        public static Vector2 Normalize(Vector2 value)
        {
            value.Normalize();
            return value;
        }

        /// <summary>
        /// The full result is computed before it is assigned, so the same variable can be passed as
        /// both value and result. The same holds for every other ref/out overload here.
        /// </summary>
        public static void Normalize(ref Vector2 value, out Vector2 result) => result = Normalize(value);

        /// <summary>
        /// Skips the square root, so it is cheaper when only comparing distances. For example,
        /// (0,0) and (3,4) give 25, while Distance gives 5.
        /// </summary>
        public static float DistanceSquared(Vector2 a, Vector2 b) => (a - b).LengthSquared();
        public static void DistanceSquared(ref Vector2 a, ref Vector2 b, out float result) => result = DistanceSquared(a, b);
        public static float Distance(Vector2 a, Vector2 b) => (a - b).Length();
        public static void Distance(ref Vector2 a, ref Vector2 b, out float result) => result = Distance(a, b);
        public static float Dot(Vector2 a, Vector2 b) => a.X * b.X + a.Y * b.Y;
        public static void Dot(ref Vector2 a, ref Vector2 b, out float result) => result = Dot(a, b);

        // Mirror the vector in the line whose unit normal is given.
        public static Vector2 Reflect(Vector2 vector, Vector2 normal) => vector - 2f * Dot(vector, normal) * normal;
        public static void Reflect(ref Vector2 vector, ref Vector2 normal, out Vector2 result) => result = Reflect(vector, normal);

        public static Vector2 Min(Vector2 a, Vector2 b) => new Vector2(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
        public static void Min(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = Min(a, b);
        public static Vector2 Max(Vector2 a, Vector2 b) => new Vector2(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        public static void Max(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = Max(a, b);
        /// <summary>
        /// Max is applied last, so min wins when the bounds cross. For example, with value 5, min 4
        /// and max 3, Min gives 3 and Max then gives 4.
        /// </summary>
        public static Vector2 Clamp(Vector2 value, Vector2 min, Vector2 max) => Max(Min(value, max), min);
        public static void Clamp(ref Vector2 value, ref Vector2 min, ref Vector2 max, out Vector2 result) => result = Clamp(value, min, max);

        /// <summary>
        /// The amount is not clamped, so it extrapolates: a = (0,0), b = (1,1) and amount 2 give
        /// (2,2).
        /// </summary>
        public static Vector2 Lerp(Vector2 a, Vector2 b, float amount) => a + (b - a) * amount;
        public static void Lerp(ref Vector2 a, ref Vector2 b, float amount, out Vector2 result) => result = Lerp(a, b, amount);

        // The point a + u (b - a) + v (c - a) of the triangle abc.
        public static Vector2 Barycentric(Vector2 a, Vector2 b, Vector2 c, float u, float v) => a + (b - a) * u + (c - a) * v;
        public static void Barycentric(ref Vector2 a, ref Vector2 b, ref Vector2 c, float u, float v, out Vector2 result) => result = Barycentric(a, b, c, u, v);

        // Cubic ease between a and b, amount limited to 0..1.
        public static Vector2 SmoothStep(Vector2 a, Vector2 b, float amount)
        {
            // Clamping happens before the curve is evaluated. Both tangents passed on are zero.
            float t = Math.Clamp(amount, 0f, 1f);
            return new Vector2(Curves.Hermite(a.X, 0f, b.X, 0f, t), Curves.Hermite(a.Y, 0f, b.Y, 0f, t));
        }

        public static void SmoothStep(ref Vector2 a, ref Vector2 b, float amount, out Vector2 result) => result = SmoothStep(a, b, amount);

        // Cubic through p1 (t = 0) and p2 (t = 1) with tangents t1 and t2 there.
        public static Vector2 Hermite(Vector2 p1, Vector2 t1, Vector2 p2, Vector2 t2, float amount) => new Vector2(
            Curves.Hermite(p1.X, t1.X, p2.X, t2.X, amount),
            Curves.Hermite(p1.Y, t1.Y, p2.Y, t2.Y, amount));

        public static void Hermite(ref Vector2 p1, ref Vector2 t1, ref Vector2 p2, ref Vector2 t2, float amount, out Vector2 result) => result = Hermite(p1, t1, p2, t2, amount);

        // Catmull-Rom spline from p1 (t = 0) to p2 (t = 1), shaped by p0 and p3.
        public static Vector2 CatmullRom(Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3, float amount) => new Vector2(
            Curves.CatmullRom(p0.X, p1.X, p2.X, p3.X, amount),
            Curves.CatmullRom(p0.Y, p1.Y, p2.Y, p3.Y, amount));

        public static void CatmullRom(ref Vector2 p0, ref Vector2 p1, ref Vector2 p2, ref Vector2 p3, float amount, out Vector2 result) => result = CatmullRom(p0, p1, p2, p3, amount);

        // Row vector (X, Y, 0, 1) times the matrix.
        public static Vector2 Transform(Vector2 v, Matrix m) => new Vector2(v.X * m.M11 + v.Y * m.M21 + m.M41, v.X * m.M12 + v.Y * m.M22 + m.M42);
        public static void Transform(ref Vector2 v, ref Matrix m, out Vector2 result) => result = Transform(v, m);

        // Row vector (X, Y, 0, 0) times the matrix: no translation.
        public static Vector2 TransformNormal(Vector2 v, Matrix m) => new Vector2(v.X * m.M11 + v.Y * m.M21, v.X * m.M12 + v.Y * m.M22);
        public static void TransformNormal(ref Vector2 v, ref Matrix m, out Vector2 result) => result = TransformNormal(v, m);

        // Rotates (X, Y, 0) by the unit quaternion q and drops Z; sums are taken in double precision.
        public static Vector2 Transform(Vector2 v, Quaternion q)
        {
            // The products are computed in float and only then widened to double. Only the
            // upper-left 2×2 of the rotation matrix is built, and W·W is never used, so q must be
            // unit length. Example: a 90° turn about Z has Z = W = √½, which makes zz = wz = 0.5,
            // so (1,0) becomes (0,1).
            double xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z, xy = q.X * q.Y, wz = q.W * q.Z;
            return new Vector2(
                (float)(v.X * (1.0 - 2.0 * (yy + zz)) + v.Y * 2.0 * (xy - wz)),
                (float)(v.X * 2.0 * (xy + wz) + v.Y * (1.0 - 2.0 * (xx + zz))));
        }

        public static void Transform(ref Vector2 v, ref Quaternion q, out Vector2 result) => result = Transform(v, q);

        /// <summary>
        /// Uses the whole source length, so destination must be at least as long as source.
        /// </summary>
        public static void Transform(Vector2[] source, ref Matrix m, Vector2[] destination) => Transform(source, 0, ref m, destination, 0, source.Length);

        /// <summary>
        /// Each element is read before its own slot is written, so an in-place call with equal
        /// indices works. If destinationIndex is past sourceIndex in the same array, later reads
        /// see values already written. A length of zero writes nothing, and out-of-range indices
        /// throw.
        /// </summary>
        public static void Transform(Vector2[] source, int sourceIndex, ref Matrix m, Vector2[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], m);
            }
        }

        public static void TransformNormal(Vector2[] source, ref Matrix m, Vector2[] destination) => TransformNormal(source, 0, ref m, destination, 0, source.Length);

        /// <summary>
        /// Same indexing and overlap rules as the matrix Transform loop, but without translation.
        /// </summary>
        public static void TransformNormal(Vector2[] source, int sourceIndex, ref Matrix m, Vector2[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = TransformNormal(source[sourceIndex + i], m);
            }
        }

        public static void Transform(Vector2[] source, ref Quaternion q, Vector2[] destination) => Transform(source, 0, ref q, destination, 0, source.Length);

        /// <summary>
        /// Same indexing and overlap rules, applying the quaternion rotation to each element.
        /// </summary>
        public static void Transform(Vector2[] source, int sourceIndex, ref Quaternion q, Vector2[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], q);
            }
        }

        public static Vector2 Negate(Vector2 v) => -v;
        public static void Negate(ref Vector2 v, out Vector2 result) => result = -v;
        public static Vector2 Add(Vector2 a, Vector2 b) => a + b;
        public static void Add(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = a + b;
        public static Vector2 Subtract(Vector2 a, Vector2 b) => a - b;
        public static void Subtract(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = a - b;
        public static Vector2 Multiply(Vector2 a, Vector2 b) => a * b;
        public static void Multiply(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = a * b;
        public static Vector2 Multiply(Vector2 a, float s) => a * s;
        public static void Multiply(ref Vector2 a, float s, out Vector2 result) => result = a * s;
        public static Vector2 Divide(Vector2 a, Vector2 b) => a / b;
        public static void Divide(ref Vector2 a, ref Vector2 b, out Vector2 result) => result = a / b;
        public static Vector2 Divide(Vector2 a, float s) => a / s;
        public static void Divide(ref Vector2 a, float s, out Vector2 result) => result = a / s;

        public static Vector2 operator -(Vector2 v) => new Vector2(-v.X, -v.Y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        /// <summary>
        /// Component-wise product rather than a dot product. For example, (2,3)·(4,5) gives (8,15).
        /// </summary>
        public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.X * b.X, a.Y * b.Y);
        public static Vector2 operator *(Vector2 a, float s) => new Vector2(a.X * s, a.Y * s);
        public static Vector2 operator *(float s, Vector2 a) => a * s;
        public static Vector2 operator /(Vector2 a, Vector2 b) => new Vector2(a.X / b.X, a.Y / b.Y);
        /// <summary>
        /// Divides by multiplying with the reciprocal, which can differ in the last bit from
        /// dividing each component. When s is 0, nonzero components become ±infinity and zero
        /// components become NaN.
        /// </summary>
        public static Vector2 operator /(Vector2 a, float s) => a * (1f / s);
        /// <summary>
        /// Exact float comparison with no tolerance. A vector holding NaN is never equal to itself.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        /// <summary>
        /// Goes through ==, so Equals is false for a NaN vector even against itself.
        /// </summary>
        public override bool Equals(object obj) => obj is Vector2 other && this == other;
        public override int GetHashCode() => HashCode.Combine(X, Y);
        /// <summary>
        /// Concatenating floats uses the current culture, so the decimal separator depends on
        /// locale, for example "{X:1.5 Y:2}".
        /// </summary>
        public override string ToString() => "{X:" + X + " Y:" + Y + "}";
    }
}
