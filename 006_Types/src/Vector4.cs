/*
 * A four-float value type with arithmetic, interpolation and Matrix or Quaternion transforms,
 * which names Microsoft.Xna.Framework types in full so that the bare name Vector4 means this
 * struct. The curve methods split the vector into components handed to Curves, which evaluates in
 * double and rounds to float. Transforms are written out component by component, and Vector2 and
 * Vector3 inputs are first widened to points with W = 1. Division runs through Divide, which the /
 * operators call, the reverse of Vector3's arrangement.
 */
using System;

namespace TestVector4
{
    public struct Vector4
    {
        public float X, Y, Z, W;

        /// <summary>
        /// These are static readonly fields, so calling Normalize on Vector4.One runs on a
        /// defensive copy and leaves the field unchanged.
        /// </summary>
        public static readonly Vector4 Zero = new Vector4(0f, 0f, 0f, 0f);
        public static readonly Vector4 One = new Vector4(1f, 1f, 1f, 1f);
        public static readonly Vector4 UnitX = new Vector4(1f, 0f, 0f, 0f);
        public static readonly Vector4 UnitY = new Vector4(0f, 1f, 0f, 0f);
        public static readonly Vector4 UnitZ = new Vector4(0f, 0f, 1f, 0f);
        public static readonly Vector4 UnitW = new Vector4(0f, 0f, 0f, 1f);

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// Appends w to an XNA Vector3; the overloads below pass w = 1 to treat it as a point.
        /// </summary>
        public Vector4(Microsoft.Xna.Framework.Vector3 xyz, float w) : this(xyz.X, xyz.Y, xyz.Z, w)
        {
        }

        public Vector4(float value) : this(value, value, value, value)
        {
        }

        public override string ToString()
        {
            // Concatenation formats each float with the current culture.
            return "{X:" + X + " Y:" + Y + " Z:" + Z + " W:" + W + "}";
        }

        public override bool Equals(object obj)
        {
            // Only a boxed TestVector4.Vector4 can match and is unboxed for the exact ==
            // comparison.
            return obj is Vector4 && this == (Vector4)obj;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(X, Y, Z, W);
        }

        public float LengthSquared()
        {
            return X * X + Y * Y + Z * Z + W * W;
        }

        public float Length()
        {
            return MathF.Sqrt(LengthSquared());
        }

        /// <summary>
        /// Multiplies in place through operator * by the reciprocal length. A zero vector gives 1f
        /// / 0f = infinity, so every component becomes 0 * infinity = NaN.
        /// </summary>
        public void Normalize()
        {
            this *= 1f / Length();
        }

        /// <summary>
        /// v is a copy, so the caller's vector is untouched.
        /// </summary>
        public static Vector4 Normalize(Vector4 v)
        {
            v.Normalize();
            return v;
        }

        public static void Normalize(ref Vector4 v, out Vector4 result)
        {
            result = Normalize(v);
        }

        public static float Dot(Vector4 a, Vector4 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z + a.W * b.W;
        }

        public static void Dot(ref Vector4 a, ref Vector4 b, out float result)
        {
            result = Dot(a, b);
        }

        // The squares are summed in the order XNA sums them, so the float result matches it.
        public static float DistanceSquared(Vector4 a, Vector4 b)
        {
            // Because W is summed first here but last in LengthSquared, DistanceSquared(a, b) and
            // (a - b).LengthSquared() can differ in the last bit.
            Vector4 d = a - b;
            return d.W * d.W + d.X * d.X + d.Y * d.Y + d.Z * d.Z;
        }

        public static void DistanceSquared(ref Vector4 a, ref Vector4 b, out float result)
        {
            result = DistanceSquared(a, b);
        }

        public static float Distance(Vector4 a, Vector4 b)
        {
            // MathF.Sqrt stays in float, unlike Vector3, which widens to double. For a - b = (1,
            // 2, 2, 4) the sum is 16 + 1 + 4 + 4 = 25, with root 5.
            return MathF.Sqrt(DistanceSquared(a, b));
        }

        public static void Distance(ref Vector4 a, ref Vector4 b, out float result)
        {
            result = Distance(a, b);
        }

        public static Vector4 Min(Vector4 a, Vector4 b)
        {
            return new Vector4(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z), Math.Min(a.W, b.W));
        }

        public static void Min(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = Min(a, b);
        }

        public static Vector4 Max(Vector4 a, Vector4 b)
        {
            return new Vector4(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z), Math.Max(a.W, b.W));
        }

        public static void Max(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = Max(a, b);
        }

        // Where min is above max, min wins.
        public static Vector4 Clamp(Vector4 v, Vector4 min, Vector4 max)
        {
            // For value 4, min 5 and max 3, Min(4, 3) = 3 and then Max(3, 5) = 5.
            return Max(Min(v, max), min);
        }

        public static void Clamp(ref Vector4 v, ref Vector4 min, ref Vector4 max, out Vector4 result)
        {
            result = Clamp(v, min, max);
        }

        public static Vector4 Lerp(Vector4 a, Vector4 b, float amount)
        {
            // amount is unclamped, so amounts beyond 0..1 extrapolate along the line.
            return a + (b - a) * amount;
        }

        public static void Lerp(ref Vector4 a, ref Vector4 b, float amount, out Vector4 result)
        {
            result = Lerp(a, b, amount);
        }

        /// <summary>
        /// amount1 weights b and amount2 weights c; zero for both returns a, and nothing checks
        /// their sum.
        /// </summary>
        public static Vector4 Barycentric(Vector4 a, Vector4 b, Vector4 c, float amount1, float amount2)
        {
            return a + (b - a) * amount1 + (c - a) * amount2;
        }

        public static void Barycentric(ref Vector4 a, ref Vector4 b, ref Vector4 c, float amount1, float amount2, out Vector4 result)
        {
            result = Barycentric(a, b, c, amount1, amount2);
        }

        // Cubic with zero slopes at both ends, on the amount clamped to [0, 1].
        public static Vector4 SmoothStep(Vector4 a, Vector4 b, float amount)
        {
            // An amount of -1 clamps to 0, where the cubic multiplies a by 1 and b by 0, so a
            // comes back exactly.
            float t = Math.Clamp(amount, 0f, 1f);
            return new Vector4(Curves.Hermite(a.X, 0, b.X, 0, t), Curves.Hermite(a.Y, 0, b.Y, 0, t),
                Curves.Hermite(a.Z, 0, b.Z, 0, t), Curves.Hermite(a.W, 0, b.W, 0, t));
        }

        public static void SmoothStep(ref Vector4 a, ref Vector4 b, float amount, out Vector4 result)
        {
            result = SmoothStep(a, b, amount);
        }

        // Passes through b at 0 and c at 1, with slopes (c - a) / 2 and (d - b) / 2 there.
        public static Vector4 CatmullRom(Vector4 a, Vector4 b, Vector4 c, Vector4 d, float amount)
        {
            // With a = 0, b = 0, c = 1, d = 1 at amount 0.5 this gives 0.5 · (0.5 + 3·0.25 -
            // 2·0.125) = 0.5, midway between b and c.
            return new Vector4(Curves.CatmullRom(a.X, b.X, c.X, d.X, amount), Curves.CatmullRom(a.Y, b.Y, c.Y, d.Y, amount),
                Curves.CatmullRom(a.Z, b.Z, c.Z, d.Z, amount), Curves.CatmullRom(a.W, b.W, c.W, d.W, amount));
        }

        public static void CatmullRom(ref Vector4 a, ref Vector4 b, ref Vector4 c, ref Vector4 d, float amount, out Vector4 result)
        {
            result = CatmullRom(a, b, c, d, amount);
        }

        // Cubic from position1 with slope tangent1 at 0 to position2 with slope tangent2 at 1.
        public static Vector4 Hermite(Vector4 position1, Vector4 tangent1, Vector4 position2, Vector4 tangent2, float amount)
        {
            // amount is not clamped: positions 0 and 1 with zero tangents give -4 at amount 2,
            // since the cubic keeps bending past the end.
            return new Vector4(Curves.Hermite(position1.X, tangent1.X, position2.X, tangent2.X, amount),
                Curves.Hermite(position1.Y, tangent1.Y, position2.Y, tangent2.Y, amount),
                Curves.Hermite(position1.Z, tangent1.Z, position2.Z, tangent2.Z, amount),
                Curves.Hermite(position1.W, tangent1.W, position2.W, tangent2.W, amount));
        }

        public static void Hermite(ref Vector4 position1, ref Vector4 tangent1, ref Vector4 position2, ref Vector4 tangent2, float amount, out Vector4 result)
        {
            result = Hermite(position1, tangent1, position2, tangent2, amount);
        }

        // Row vector times matrix.
        public static Vector4 Transform(Vector4 v, Microsoft.Xna.Framework.Matrix m)
        {
            // Unlike Vector3's Transform, W enters every row and the fourth column is kept, so
            // nothing is dropped or divided; with W = 0 the fourth row, and any translation in it,
            // has no effect.
            return new Vector4(
                v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + v.W * m.M41,
                v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + v.W * m.M42,
                v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + v.W * m.M43,
                v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + v.W * m.M44);
        }

        public static void Transform(ref Vector4 v, ref Microsoft.Xna.Framework.Matrix m, out Vector4 result)
        {
            result = Transform(v, m);
        }

        public static Vector4 Transform(Microsoft.Xna.Framework.Vector2 v, Microsoft.Xna.Framework.Matrix m)
        {
            // A Vector2 becomes (X, Y, 0, 1), so translation applies and the result's W is X·M14 +
            // Y·M24 + M44.
            return Transform(new Vector4(v.X, v.Y, 0f, 1f), m);
        }

        public static void Transform(ref Microsoft.Xna.Framework.Vector2 v, ref Microsoft.Xna.Framework.Matrix m, out Vector4 result)
        {
            result = Transform(v, m);
        }

        public static Vector4 Transform(Microsoft.Xna.Framework.Vector3 v, Microsoft.Xna.Framework.Matrix m)
        {
            // W = 1 treats the Vector3 as a point, so the fourth row is added in.
            return Transform(new Vector4(v, 1f), m);
        }

        public static void Transform(ref Microsoft.Xna.Framework.Vector3 v, ref Microsoft.Xna.Framework.Matrix m, out Vector4 result)
        {
            result = Transform(v, m);
        }

        // Rotates the x, y, z part by q (q v q*), leaving w as it is.
        public static Vector4 Transform(Vector4 v, Microsoft.Xna.Framework.Quaternion q)
        {
            // tx, ty and tz form t = 2(u × v) for q's vector part u. The result is v + w·t + u ×
            // t, the same rotation that Vector3 computes, and it likewise needs a unit quaternion.
            // The identity (0, 0, 0, 1) gives t = 0 and returns v unchanged, and W is never
            // touched.
            float tx = 2f * (q.Y * v.Z - q.Z * v.Y);
            float ty = 2f * (q.Z * v.X - q.X * v.Z);
            float tz = 2f * (q.X * v.Y - q.Y * v.X);
            return new Vector4(
                v.X + q.W * tx + (q.Y * tz - q.Z * ty),
                v.Y + q.W * ty + (q.Z * tx - q.X * tz),
                v.Z + q.W * tz + (q.X * ty - q.Y * tx),
                v.W);
        }

        public static void Transform(ref Vector4 v, ref Microsoft.Xna.Framework.Quaternion q, out Vector4 result)
        {
            result = Transform(v, q);
        }

        public static Vector4 Transform(Microsoft.Xna.Framework.Vector2 v, Microsoft.Xna.Framework.Quaternion q)
        {
            // The point starts at z = 0 with W = 1, so a rotation may lift it out of the XY plane,
            // while W stays 1.
            return Transform(new Vector4(v.X, v.Y, 0f, 1f), q);
        }

        public static void Transform(ref Microsoft.Xna.Framework.Vector2 v, ref Microsoft.Xna.Framework.Quaternion q, out Vector4 result)
        {
            result = Transform(v, q);
        }

        public static Vector4 Transform(Microsoft.Xna.Framework.Vector3 v, Microsoft.Xna.Framework.Quaternion q)
        {
            return Transform(new Vector4(v, 1f), q);
        }

        public static void Transform(ref Microsoft.Xna.Framework.Vector3 v, ref Microsoft.Xna.Framework.Quaternion q, out Vector4 result)
        {
            result = Transform(v, q);
        }

        public static void Transform(Vector4[] source, ref Microsoft.Xna.Framework.Matrix m, Vector4[] destination)
        {
            Transform(source, 0, ref m, destination, 0, source.Length);
        }

        /// <summary>
        /// Each element is read before its slot is written, so the same array at the same index
        /// works in place. An out-of-range index throws only after the earlier elements have been
        /// written.
        /// </summary>
        public static void Transform(Vector4[] source, int sourceIndex, ref Microsoft.Xna.Framework.Matrix m, Vector4[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], m);
        }

        public static void Transform(Vector4[] source, ref Microsoft.Xna.Framework.Quaternion q, Vector4[] destination)
        {
            Transform(source, 0, ref q, destination, 0, source.Length);
        }

        public static void Transform(Vector4[] source, int sourceIndex, ref Microsoft.Xna.Framework.Quaternion q, Vector4[] destination, int destinationIndex, int length)
        {
            for (int i = 0; i < length; ++i)
                destination[destinationIndex + i] = Transform(source[sourceIndex + i], q);
        }

        public static Vector4 Negate(Vector4 v)
        {
            return -v;
        }

        public static void Negate(ref Vector4 v, out Vector4 result)
        {
            result = -v;
        }

        /// <summary>
        /// Here and below the ref forms use the operators directly instead of calling their
        /// by-value twins.
        /// </summary>
        public static Vector4 Add(Vector4 a, Vector4 b)
        {
            return a + b;
        }

        public static void Add(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = a + b;
        }

        public static Vector4 Subtract(Vector4 a, Vector4 b)
        {
            return a - b;
        }

        public static void Subtract(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = a - b;
        }

        public static Vector4 Multiply(Vector4 a, Vector4 b)
        {
            return a * b;
        }

        public static void Multiply(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = a * b;
        }

        public static Vector4 Multiply(Vector4 v, float scale)
        {
            return v * scale;
        }

        public static void Multiply(ref Vector4 v, float scale, out Vector4 result)
        {
            result = v * scale;
        }

        public static Vector4 Divide(Vector4 a, Vector4 b)
        {
            // True division per axis; a zero in b gives infinity or NaN on that axis only.
            return new Vector4(a.X / b.X, a.Y / b.Y, a.Z / b.Z, a.W / b.W);
        }

        public static void Divide(ref Vector4 a, ref Vector4 b, out Vector4 result)
        {
            result = Divide(a, b);
        }

        public static Vector4 Divide(Vector4 v, float divider)
        {
            // Multiplies by the reciprocal, which can round differently from dividing each
            // component; a divider of 0 gives infinities, or NaN for zero components.
            return v * (1f / divider);
        }

        public static void Divide(ref Vector4 v, float divider, out Vector4 result)
        {
            result = Divide(v, divider);
        }

        public static Vector4 operator -(Vector4 v)
        {
            return new Vector4(-v.X, -v.Y, -v.Z, -v.W);
        }

        /// <summary>
        /// Exact comparison: a NaN component makes a vector unequal to itself, and 0f equals -0f.
        /// </summary>
        public static bool operator ==(Vector4 a, Vector4 b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W;
        }

        public static bool operator !=(Vector4 a, Vector4 b)
        {
            return !(a == b);
        }

        public static Vector4 operator +(Vector4 a, Vector4 b)
        {
            return new Vector4(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);
        }

        public static Vector4 operator -(Vector4 a, Vector4 b)
        {
            return new Vector4(a.X - b.X, a.Y - b.Y, a.Z - b.Z, a.W - b.W);
        }

        public static Vector4 operator *(Vector4 a, Vector4 b)
        {
            return new Vector4(a.X * b.X, a.Y * b.Y, a.Z * b.Z, a.W * b.W);
        }

        public static Vector4 operator *(Vector4 v, float scale)
        {
            return new Vector4(v.X * scale, v.Y * scale, v.Z * scale, v.W * scale);
        }

        public static Vector4 operator *(float scale, Vector4 v)
        {
            return v * scale;
        }

        /// <summary>
        /// Both / operators delegate to Divide, so a change to Divide changes them too.
        /// </summary>
        public static Vector4 operator /(Vector4 a, Vector4 b)
        {
            return Divide(a, b);
        }

        public static Vector4 operator /(Vector4 v, float divider)
        {
            return Divide(v, divider);
        }
    }
}
