/*
 * Implements an XNA-style matrix for row vectors. The operators and a few factories do the
 * arithmetic, while most named static methods and every ref/out overload forward to them.
 * Element-wise operations (sum, difference, division by a matrix, Lerp) sit beside the true
 * product, so only * composes transforms. Factories cover scale, translation, axis rotations,
 * basis-built world, billboard and view matrices, perspective and orthographic projections, and
 * planar reflection and shadow. Yaw-pitch-roll and Decompose go through TestQuaternion.Quaternion,
 * copied to or from XNA's quaternion field by field.
 */
using System;
using XnaMatrix = Microsoft.Xna.Framework.Matrix;
using XnaPlane = Microsoft.Xna.Framework.Plane;
using XnaQuaternion = Microsoft.Xna.Framework.Quaternion;
using XnaVector3 = Microsoft.Xna.Framework.Vector3;

namespace Seldario.Framework.Types
{
    /// <summary>
    /// A 4x4 row-major matrix for row vectors (v * M), right-handed, translation in M41..M43.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// Mij is row i, column j. Rows 1 to 3 hold the right, up and backward axes and row 4 the
        /// translation, which is how the direction properties, FromRows and the factories read and
        /// write them.
        /// </summary>
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        /// <summary>
        /// Arguments come row by row in field order, so the first four fill row 1 and the last four
        /// the translation row together with M44.
        /// </summary>
        public Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public static Matrix Identity
        {
            get { return new Matrix(1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Each opposite pair reads one row and its negation. Forward is minus row 3 because row 3
        /// is the backward axis, so Identity.Forward is (0, 0, -1).
        /// </summary>
        public XnaVector3 Right { get { return new XnaVector3(M11, M12, M13); } }
        public XnaVector3 Left { get { return new XnaVector3(-M11, -M12, -M13); } }
        public XnaVector3 Up { get { return new XnaVector3(M21, M22, M23); } }
        public XnaVector3 Down { get { return new XnaVector3(-M21, -M22, -M23); } }
        public XnaVector3 Backward { get { return new XnaVector3(M31, M32, M33); } }
        public XnaVector3 Forward { get { return new XnaVector3(-M31, -M32, -M33); } }
        public XnaVector3 Translation { get { return new XnaVector3(M41, M42, M43); } }

        // Operators

        public static Matrix operator -(Matrix m)
        {
            // Negates all sixteen elements, the fourth row and column included.
            return new Matrix(-m.M11, -m.M12, -m.M13, -m.M14, -m.M21, -m.M22, -m.M23, -m.M24,
                              -m.M31, -m.M32, -m.M33, -m.M34, -m.M41, -m.M42, -m.M43, -m.M44);
        }

        public static Matrix operator -(Matrix a, Matrix b)
        {
            return new Matrix(a.M11 - b.M11, a.M12 - b.M12, a.M13 - b.M13, a.M14 - b.M14,
                              a.M21 - b.M21, a.M22 - b.M22, a.M23 - b.M23, a.M24 - b.M24,
                              a.M31 - b.M31, a.M32 - b.M32, a.M33 - b.M33, a.M34 - b.M34,
                              a.M41 - b.M41, a.M42 - b.M42, a.M43 - b.M43, a.M44 - b.M44);
        }

        /// <summary>
        /// Scales every element, the fourth row and column too: Identity * 2 has M44 = 2, unlike
        /// CreateScale(2), which keeps M44 at 1.
        /// </summary>
        public static Matrix operator *(Matrix m, float s)
        {
            return new Matrix(m.M11 * s, m.M12 * s, m.M13 * s, m.M14 * s, m.M21 * s, m.M22 * s, m.M23 * s, m.M24 * s,
                              m.M31 * s, m.M32 * s, m.M33 * s, m.M34 * s, m.M41 * s, m.M42 * s, m.M43 * s, m.M44 * s);
        }

        public static Matrix operator *(float s, Matrix m)
        {
            return m * s;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            // Row i of a times column j of b. With row vectors v * (a * b) equals (v * a) * b, so
            // a acts first: CreateScale(2) * CreateTranslation(1, 0, 0) sends the point (1, 0, 0)
            // to (2, 0, 0) and then to (3, 0, 0), while the reverse order gives (4, 0, 0).
            return new Matrix(
                a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
                a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
                a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
                a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
                a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
                a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
                a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
                a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
                a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
                a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
                a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
                a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
                a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44);
        }

        public static Matrix operator /(Matrix m, float s)
        {
            // Multiplies by the reciprocal, so s = 0 turns each non-zero element into an infinity
            // and each zero element into NaN.
            return m * (1f / s);
        }

        public static Matrix operator /(Matrix a, Matrix b)
        {
            // Element by element, not a times the inverse of b; any zero element of b gives an
            // infinity or NaN in that place.
            return new Matrix(a.M11 / b.M11, a.M12 / b.M12, a.M13 / b.M13, a.M14 / b.M14,
                              a.M21 / b.M21, a.M22 / b.M22, a.M23 / b.M23, a.M24 / b.M24,
                              a.M31 / b.M31, a.M32 / b.M32, a.M33 / b.M33, a.M34 / b.M34,
                              a.M41 / b.M41, a.M42 / b.M42, a.M43 / b.M43, a.M44 / b.M44);
        }

        public static bool operator ==(Matrix a, Matrix b)
        {
            // Exact float comparison with no tolerance, so a rounding difference makes two
            // matrices unequal, and a NaN element makes a matrix unequal even to itself.
            return a.M11 == b.M11 && a.M12 == b.M12 && a.M13 == b.M13 && a.M14 == b.M14 &&
                   a.M21 == b.M21 && a.M22 == b.M22 && a.M23 == b.M23 && a.M24 == b.M24 &&
                   a.M31 == b.M31 && a.M32 == b.M32 && a.M33 == b.M33 && a.M34 == b.M34 &&
                   a.M41 == b.M41 && a.M42 == b.M42 && a.M43 == b.M43 && a.M44 == b.M44;
        }

        public static bool operator !=(Matrix a, Matrix b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Goes through ==, so Equals shares its rules, NaN included, even though float.Equals
            // treats NaN as equal to NaN.
            return obj is Matrix other && this == other;
        }

        public override int GetHashCode()
        {
            // HashCode.Combine takes at most eight values, so each half of the matrix is hashed
            // and the two results combined. HashCode is seeded per process, so the values differ
            // between runs and shouldn't be stored.
            return HashCode.Combine(HashCode.Combine(M11, M12, M13, M14, M21, M22, M23, M24),
                                    HashCode.Combine(M31, M32, M33, M34, M41, M42, M43, M44));
        }

        public override string ToString()
        {
            // One brace group per row, with the floats formatted by the current culture through
            // string concatenation.
            return "{M11:" + M11 + " M12:" + M12 + " M13:" + M13 + " M14:" + M14 + "}" +
                   " {M21:" + M21 + " M22:" + M22 + " M23:" + M23 + " M24:" + M24 + "}" +
                   " {M31:" + M31 + " M32:" + M32 + " M33:" + M33 + " M34:" + M34 + "}" +
                   " {M41:" + M41 + " M42:" + M42 + " M43:" + M43 + " M44:" + M44 + "}";
        }

        // Arithmetic

        public static Matrix Add(Matrix a, Matrix b)
        {
            // Element-wise sum, which Lerp builds on.
            return new Matrix(a.M11 + b.M11, a.M12 + b.M12, a.M13 + b.M13, a.M14 + b.M14,
                              a.M21 + b.M21, a.M22 + b.M22, a.M23 + b.M23, a.M24 + b.M24,
                              a.M31 + b.M31, a.M32 + b.M32, a.M33 + b.M33, a.M34 + b.M34,
                              a.M41 + b.M41, a.M42 + b.M42, a.M43 + b.M43, a.M44 + b.M44);
        }

        /// <summary>
        /// Like every ref/out overload here, this only calls the by-value version and stores its
        /// result, so both forms give identical values.
        /// </summary>
        public static void Add(ref Matrix a, ref Matrix b, out Matrix result)
        {
            result = Add(a, b);
        }

        public static Matrix Subtract(Matrix a, Matrix b)
        {
            return a - b;
        }

        public static void Subtract(ref Matrix a, ref Matrix b, out Matrix result)
        {
            result = a - b;
        }

        public static Matrix Multiply(Matrix m, float s)
        {
            return m * s;
        }

        public static Matrix Multiply(Matrix a, Matrix b)
        {
            return a * b;
        }

        public static void Multiply(ref Matrix m, float s, out Matrix result)
        {
            result = m * s;
        }

        public static void Multiply(ref Matrix a, ref Matrix b, out Matrix result)
        {
            result = a * b;
        }

        public static Matrix Divide(Matrix m, float s)
        {
            return m / s;
        }

        public static Matrix Divide(Matrix a, Matrix b)
        {
            return a / b;
        }

        public static void Divide(ref Matrix m, float s, out Matrix result)
        {
            result = m / s;
        }

        public static void Divide(ref Matrix a, ref Matrix b, out Matrix result)
        {
            result = a / b;
        }

        public static Matrix Negate(Matrix m)
        {
            return -m;
        }

        public static void Negate(ref Matrix m, out Matrix result)
        {
            result = -m;
        }

        public static Matrix Lerp(Matrix a, Matrix b, float amount)
        {
            // Element-wise a + (b - a) * amount, with amount not clamped: for M11 going from 1 to
            // 3, amount 0.5 gives 2 and amount 2 gives 5.
            return Add(a, (b - a) * amount);
        }

        public static void Lerp(ref Matrix a, ref Matrix b, float amount, out Matrix result)
        {
            result = Lerp(a, b, amount);
        }

        public static Matrix Transpose(Matrix m)
        {
            // Rows become columns; for a pure rotation this equals the inverse.
            return new Matrix(m.M11, m.M21, m.M31, m.M41, m.M12, m.M22, m.M32, m.M42,
                              m.M13, m.M23, m.M33, m.M43, m.M14, m.M24, m.M34, m.M44);
        }

        public static void Transpose(ref Matrix m, out Matrix result)
        {
            result = Transpose(m);
        }

        // Determinant and inverse by Laplace expansion (the inverse over 2x2 minors of the top and bottom row pairs).

        public float Determinant()
        {
            // Expansion along the first row, with the 2x2 minors of the bottom two rows.
            float b0 = M33 * M44 - M34 * M43, b1 = M32 * M44 - M34 * M42, b2 = M32 * M43 - M33 * M42;
            // b0 to b5 are the 2x2 minors of rows 3 and 4 on the column pairs (3,4), (2,4), (2,3),
            // (1,4), (1,3), (1,2). Each bracket then expands a 3x3 minor of rows 2 to 4 along row
            // 2. For Identity only b0 = 1 is non-zero, giving 1.
            float b3 = M31 * M44 - M34 * M41, b4 = M31 * M43 - M33 * M41, b5 = M31 * M42 - M32 * M41;
            return M11 * (M22 * b0 - M23 * b1 + M24 * b2) - M12 * (M21 * b0 - M23 * b3 + M24 * b4) +
                   M13 * (M21 * b1 - M22 * b3 + M24 * b5) - M14 * (M21 * b2 - M22 * b4 + M23 * b5);
        }

        public static Matrix Invert(Matrix m)
        {
            // s0 to s5 are the 2x2 minors of rows 1 and 2, and c0 to c5 those of rows 3 and 4,
            // both over the column pairs (1,2), (1,3), (1,4), (2,3), (2,4), (3,4). The determinant
            // is the sum of each s times its complementary c, with alternating signs.
            float s0 = m.M11 * m.M22 - m.M21 * m.M12, s1 = m.M11 * m.M23 - m.M21 * m.M13, s2 = m.M11 * m.M24 - m.M21 * m.M14;
            float s3 = m.M12 * m.M23 - m.M22 * m.M13, s4 = m.M12 * m.M24 - m.M22 * m.M14, s5 = m.M13 * m.M24 - m.M23 * m.M14;
            float c0 = m.M31 * m.M42 - m.M41 * m.M32, c1 = m.M31 * m.M43 - m.M41 * m.M33, c2 = m.M31 * m.M44 - m.M41 * m.M34;
            float c3 = m.M32 * m.M43 - m.M42 * m.M33, c4 = m.M32 * m.M44 - m.M42 * m.M34, c5 = m.M33 * m.M44 - m.M43 * m.M34;
            // A singular matrix makes the divisor 0 and inv infinite, so the result fills with
            // infinities and NaN rather than throwing. For CreateScale(2) only s0 = 4 and c5 = 2
            // count, so the determinant is 8, inv is 0.125 and M11 becomes 2 * 2 * 0.125 = 0.5.
            float inv = 1f / (s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0);
            return new Matrix(
                (m.M22 * c5 - m.M23 * c4 + m.M24 * c3) * inv,
                -(m.M12 * c5 - m.M13 * c4 + m.M14 * c3) * inv,
                (m.M42 * s5 - m.M43 * s4 + m.M44 * s3) * inv,
                -(m.M32 * s5 - m.M33 * s4 + m.M34 * s3) * inv,
                -(m.M21 * c5 - m.M23 * c2 + m.M24 * c1) * inv,
                (m.M11 * c5 - m.M13 * c2 + m.M14 * c1) * inv,
                -(m.M41 * s5 - m.M43 * s2 + m.M44 * s1) * inv,
                (m.M31 * s5 - m.M33 * s2 + m.M34 * s1) * inv,
                (m.M21 * c4 - m.M22 * c2 + m.M24 * c0) * inv,
                -(m.M11 * c4 - m.M12 * c2 + m.M14 * c0) * inv,
                (m.M41 * s4 - m.M42 * s2 + m.M44 * s0) * inv,
                -(m.M31 * s4 - m.M32 * s2 + m.M34 * s0) * inv,
                -(m.M21 * c3 - m.M22 * c1 + m.M23 * c0) * inv,
                (m.M11 * c3 - m.M12 * c1 + m.M13 * c0) * inv,
                -(m.M41 * s3 - m.M42 * s1 + m.M43 * s0) * inv,
                (m.M31 * s3 - m.M32 * s1 + m.M33 * s0) * inv);
        }

        public static void Invert(ref Matrix m, out Matrix result)
        {
            result = Invert(m);
        }

        // Decomposition into scale, rotation and translation (for a matrix built as scale * rotation * translation).

        public bool Decompose(out XnaVector3 scale, out XnaQuaternion rotation, out XnaVector3 translation)
        {
            // Translation is read from row 4 and set before any check, so it is filled even when
            // the method returns false.
            translation = new XnaVector3(M41, M42, M43);
            // Each scale is the length of a row: CreateScale(2, 3, 4) times a rotation gives rows
            // of length 2, 3 and 4.
            float sx = MathF.Sqrt(M11 * M11 + M12 * M12 + M13 * M13);
            float sy = MathF.Sqrt(M21 * M21 + M22 * M22 + M23 * M23);
            float sz = MathF.Sqrt(M31 * M31 + M32 * M32 + M33 * M33);
            scale = new XnaVector3(sx, sy, sz);
            // A zero-length row leaves no direction to divide out. The rotation then falls back to
            // identity and false is returned, with scale and translation still set.
            if (sx == 0f || sy == 0f || sz == 0f)
            {
                rotation = XnaQuaternion.Identity;
                return false;
            }
            // Dividing each row by its length leaves the rotation alone in the upper 3x3. The
            // fourth row and column are replaced by identity values before the conversion.
            TestQuaternion.Quaternion q = TestQuaternion.Quaternion.CreateFromRotationMatrix(new XnaMatrix(
                M11 / sx, M12 / sx, M13 / sx, 0f, M21 / sy, M22 / sy, M23 / sy, 0f,
                M31 / sz, M32 / sz, M33 / sz, 0f, 0f, 0f, 0f, 1f));
            // The result is copied field by field from the TestQuaternion type into XNA's
            // quaternion.
            rotation = new XnaQuaternion(q.X, q.Y, q.Z, q.W);
            return true;
        }

        // Scale, translation and rotation

        public static Matrix CreateScale(float s)
        {
            return CreateScale(s, s, s);
        }

        public static void CreateScale(float s, out Matrix result)
        {
            result = CreateScale(s, s, s);
        }

        public static Matrix CreateScale(XnaVector3 s)
        {
            return CreateScale(s.X, s.Y, s.Z);
        }

        public static void CreateScale(ref XnaVector3 s, out Matrix result)
        {
            result = CreateScale(s.X, s.Y, s.Z);
        }

        public static Matrix CreateScale(float x, float y, float z)
        {
            // The scale factors go on the diagonal with M44 = 1, so translation stays zero.
            return new Matrix(x, 0f, 0f, 0f, 0f, y, 0f, 0f, 0f, 0f, z, 0f, 0f, 0f, 0f, 1f);
        }

        public static void CreateScale(float x, float y, float z, out Matrix result)
        {
            result = CreateScale(x, y, z);
        }

        public static Matrix CreateTranslation(XnaVector3 p)
        {
            return CreateTranslation(p.X, p.Y, p.Z);
        }

        public static void CreateTranslation(ref XnaVector3 p, out Matrix result)
        {
            result = CreateTranslation(p.X, p.Y, p.Z);
        }

        public static Matrix CreateTranslation(float x, float y, float z)
        {
            // Translation sits in row 4, so a point (w = 1) gets it added: (1, 2, 3) with
            // CreateTranslation(10, 0, 0) becomes (11, 2, 3). A direction with w = 0 is left
            // unchanged.
            return new Matrix(1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, x, y, z, 1f);
        }

        public static void CreateTranslation(float x, float y, float z, out Matrix result)
        {
            result = CreateTranslation(x, y, z);
        }

        public static Matrix CreateRotationX(float radians)
        {
            float c = MathF.Cos(radians), s = MathF.Sin(radians);
            // Rows are the images of the axes. Row 2 is (0, c, s), so at 90 degrees the Y axis
            // goes to Z, the positive turn of a right-handed system.
            return new Matrix(1f, 0f, 0f, 0f, 0f, c, s, 0f, 0f, -s, c, 0f, 0f, 0f, 0f, 1f);
        }

        public static void CreateRotationX(float radians, out Matrix result)
        {
            result = CreateRotationX(radians);
        }

        public static Matrix CreateRotationY(float radians)
        {
            float c = MathF.Cos(radians), s = MathF.Sin(radians);
            // Row 1 is (c, 0, -s), so at 90 degrees X goes to -Z, while row 3 sends Z to X.
            return new Matrix(c, 0f, -s, 0f, 0f, 1f, 0f, 0f, s, 0f, c, 0f, 0f, 0f, 0f, 1f);
        }

        public static void CreateRotationY(float radians, out Matrix result)
        {
            result = CreateRotationY(radians);
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = MathF.Cos(radians), s = MathF.Sin(radians);
            // Row 1 is (c, s, 0), so at 90 degrees X goes to Y.
            return new Matrix(c, s, 0f, 0f, -s, c, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f);
        }

        public static void CreateRotationZ(float radians, out Matrix result)
        {
            result = CreateRotationZ(radians);
        }

        public static Matrix CreateFromAxisAngle(XnaVector3 axis, float angle)
        {
            // Builds a rotation about an axis in row-vector form, taking the axis as given, so
            // only a unit axis yields a pure rotation. With axis (0, 0, 1), row 1 becomes (c, s,
            // 0) and row 2 (-s, c, 0), the same as CreateRotationZ.
            float x = axis.X, y = axis.Y, z = axis.Z;
            float s = MathF.Sin(angle), c = MathF.Cos(angle);
            float xx = x * x, yy = y * y, zz = z * z, xy = x * y, xz = x * z, yz = y * z;
            return new Matrix(
                xx + c * (1f - xx), xy - c * xy + z * s, xz - c * xz - y * s, 0f,
                xy - c * xy - z * s, yy + c * (1f - yy), yz - c * yz + x * s, 0f,
                xz - c * xz + y * s, yz - c * yz - x * s, zz + c * (1f - zz), 0f,
                0f, 0f, 0f, 1f);
        }

        public static void CreateFromAxisAngle(ref XnaVector3 axis, float angle, out Matrix result)
        {
            result = CreateFromAxisAngle(axis, angle);
        }

        public static Matrix CreateFromQuaternion(XnaQuaternion q)
        {
            // Expects a unit quaternion, since the 1 - 2(...) diagonal relies on the squares
            // summing to 1. The identity quaternion gives Identity. (0, 0, sine of 45 degrees,
            // cosine of 45 degrees) gives zz = zw = 0.5 and a row 1 of (0, 1, 0), the 90-degree
            // CreateRotationZ.
            float xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            float xy = q.X * q.Y, xz = q.X * q.Z, yz = q.Y * q.Z;
            float xw = q.X * q.W, yw = q.Y * q.W, zw = q.Z * q.W;
            return new Matrix(
                1f - 2f * (yy + zz), 2f * (xy + zw), 2f * (xz - yw), 0f,
                2f * (xy - zw), 1f - 2f * (xx + zz), 2f * (yz + xw), 0f,
                2f * (xz + yw), 2f * (yz - xw), 1f - 2f * (xx + yy), 0f,
                0f, 0f, 0f, 1f);
        }

        public static void CreateFromQuaternion(ref XnaQuaternion q, out Matrix result)
        {
            result = CreateFromQuaternion(q);
        }

        /// <summary>Roll about Z, then pitch about X, then yaw about Y (built through the equivalent quaternion).</summary>
        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            // Builds the quaternion with TestQuaternion and copies its four fields into XNA's
            // quaternion for CreateFromQuaternion.
            TestQuaternion.Quaternion q = TestQuaternion.Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll);
            return CreateFromQuaternion(new XnaQuaternion(q.X, q.Y, q.Z, q.W));
        }

        public static void CreateFromYawPitchRoll(float yaw, float pitch, float roll, out Matrix result)
        {
            result = CreateFromYawPitchRoll(yaw, pitch, roll);
        }

        public static Matrix Transform(Matrix m, XnaQuaternion rotation)
        {
            // The rotation is applied after m, so it also turns m's translation:
            // CreateTranslation(1, 0, 0) rotated 90 degrees about Z ends with translation (0, 1,
            // 0).
            return m * CreateFromQuaternion(rotation);
        }

        public static void Transform(ref Matrix m, ref XnaQuaternion rotation, out Matrix result)
        {
            result = Transform(m, rotation);
        }

        // Orientation from basis vectors

        private static Matrix FromRows(XnaVector3 right, XnaVector3 up, XnaVector3 backward, XnaVector3 position)
        {
            // Writes the vectors as rows without normalising them, with 0 in the fourth column and
            // 1 in M44.
            return new Matrix(right.X, right.Y, right.Z, 0f, up.X, up.Y, up.Z, 0f,
                              backward.X, backward.Y, backward.Z, 0f, position.X, position.Y, position.Z, 1f);
        }

        public static Matrix CreateWorld(XnaVector3 position, XnaVector3 forward, XnaVector3 up)
        {
            // right = forward x up, then up is rebuilt as right x forward, so it is perpendicular
            // to forward even when the given up is not. Forward (0, 0, -1) and up (0, 1, 0) give
            // right (1, 0, 0), up (0, 1, 0) and backward (0, 0, 1), the identity rotation. A
            // forward parallel to up makes right the zero vector, so no basis can be formed.
            XnaVector3 right = XnaVector3.Cross(forward, up);
            XnaVector3 trueUp = XnaVector3.Cross(right, forward);
            return FromRows(XnaVector3.Normalize(right), XnaVector3.Normalize(trueUp), -XnaVector3.Normalize(forward), position);
        }

        public static void CreateWorld(ref XnaVector3 position, ref XnaVector3 forward, ref XnaVector3 up, out Matrix result)
        {
            result = CreateWorld(position, forward, up);
        }

        // From the camera to the object; with the two (almost) together, along the camera's forward instead.
        private static XnaVector3 Look(XnaVector3 objectPosition, XnaVector3 cameraPosition, XnaVector3? cameraForwardVector)
        {
            // A squared length under 0.0001 means the two positions are closer than 0.01. The
            // fallback is then the negated camera forward, or XNA's Vector3.Forward when none is
            // given.
            XnaVector3 look = objectPosition - cameraPosition;
            if (look.LengthSquared() < 0.0001f)
            {
                return cameraForwardVector.HasValue ? -cameraForwardVector.Value : XnaVector3.Forward;
            }
            look.Normalize();
            return look;
        }

        public static Matrix CreateBillboard(XnaVector3 objectPosition, XnaVector3 cameraPosition, XnaVector3 cameraUpVector, XnaVector3? cameraForwardVector)
        {
            XnaVector3 look = Look(objectPosition, cameraPosition, cameraForwardVector);
            // right = camera up x look, and the up row is rebuilt as look x right so the basis is
            // orthonormal. look goes into the backward row, so the object's forward (minus row 3)
            // points back towards the camera.
            XnaVector3 right = XnaVector3.Normalize(XnaVector3.Cross(cameraUpVector, look));
            return FromRows(right, XnaVector3.Cross(look, right), look, objectPosition);
        }

        public static void CreateBillboard(ref XnaVector3 objectPosition, ref XnaVector3 cameraPosition, ref XnaVector3 cameraUpVector, XnaVector3? cameraForwardVector, out Matrix result)
        {
            result = CreateBillboard(objectPosition, cameraPosition, cameraUpVector, cameraForwardVector);
        }

        public static Matrix CreateConstrainedBillboard(XnaVector3 objectPosition, XnaVector3 cameraPosition, XnaVector3 rotateAxis, XnaVector3? cameraForwardVector, XnaVector3? objectForwardVector)
        {
            XnaVector3 look = Look(objectPosition, cameraPosition, cameraForwardVector);
            // When the camera looks (nearly) along the axis, turn towards a forward vector instead.
            const float parallel = 0.9982547f;
            // The comparison treats rotateAxis and look as unit vectors. rotateAxis is also
            // written unnormalised as the up row.
            if (Math.Abs(XnaVector3.Dot(rotateAxis, look)) > parallel)
            {
                look = objectForwardVector.HasValue ? objectForwardVector.Value : XnaVector3.Forward;
                if (Math.Abs(XnaVector3.Dot(rotateAxis, look)) > parallel)
                {
                    // XNA's Vector3.Forward lies along -Z, so for an axis near Z it would again be
                    // parallel, and Right is used instead.
                    look = Math.Abs(rotateAxis.Z) > parallel ? XnaVector3.Right : XnaVector3.Forward;
                }
            }
            // right = axis x look and backward = right x axis, which is look with its component
            // along the axis removed, so the object turns only about the axis. Axis (0, 1, 0) and
            // look (1, 0, 0) give right (0, 0, -1) and backward (1, 0, 0).
            XnaVector3 right = XnaVector3.Normalize(XnaVector3.Cross(rotateAxis, look));
            XnaVector3 backward = XnaVector3.Normalize(XnaVector3.Cross(right, rotateAxis));
            return FromRows(right, rotateAxis, backward, objectPosition);
        }

        public static void CreateConstrainedBillboard(ref XnaVector3 objectPosition, ref XnaVector3 cameraPosition, ref XnaVector3 rotateAxis, XnaVector3? cameraForwardVector, XnaVector3? objectForwardVector, out Matrix result)
        {
            result = CreateConstrainedBillboard(objectPosition, cameraPosition, rotateAxis, cameraForwardVector, objectForwardVector);
        }

        public static Matrix CreateLookAt(XnaVector3 cameraPosition, XnaVector3 cameraTarget, XnaVector3 cameraUpVector)
        {
            // back points from the target to the camera. The basis goes into the columns and row 4
            // holds minus its dot products with the position, the inverse of the camera's own
            // world matrix. A camera at (0, 0, 5) looking at the origin with up (0, 1, 0) gives
            // the identity rotation and row 4 (0, 0, -5), so the camera lands at the origin and
            // the target at z = -5.
            XnaVector3 back = XnaVector3.Normalize(cameraPosition - cameraTarget);
            XnaVector3 right = XnaVector3.Normalize(XnaVector3.Cross(cameraUpVector, back));
            XnaVector3 up = XnaVector3.Cross(back, right);
            return new Matrix(right.X, up.X, back.X, 0f, right.Y, up.Y, back.Y, 0f, right.Z, up.Z, back.Z, 0f,
                              -XnaVector3.Dot(right, cameraPosition), -XnaVector3.Dot(up, cameraPosition), -XnaVector3.Dot(back, cameraPosition), 1f);
        }

        public static void CreateLookAt(ref XnaVector3 cameraPosition, ref XnaVector3 cameraTarget, ref XnaVector3 cameraUpVector, out Matrix result)
        {
            result = CreateLookAt(cameraPosition, cameraTarget, cameraUpVector);
        }

        // Projections (right-handed, depth mapped to 0..1)

        public static Matrix CreatePerspectiveOffCenter(float left, float right, float bottom, float top, float nearPlaneDistance, float farPlaneDistance)
        {
            float n = nearPlaneDistance, f = farPlaneDistance;
            // M34 = -1 copies -z into w for the perspective divide, and the third column maps view
            // depth z = -n to 0 and z = -f to 1. With n = 1 and f = 10, M33 = M43 = 10 / -9, so at
            // z = -10 the depth is 100/9 - 10/9 = 10 over w = 10, giving 1. The row 3 offsets are
            // multiplied by z, so after the divide they shift x and y by a constant, moving the
            // window off centre.
            return new Matrix(2f * n / (right - left), 0f, 0f, 0f,
                              0f, 2f * n / (top - bottom), 0f, 0f,
                              (left + right) / (right - left), (top + bottom) / (top - bottom), f / (n - f), -1f,
                              0f, 0f, n * f / (n - f), 0f);
        }

        public static void CreatePerspectiveOffCenter(float left, float right, float bottom, float top, float nearPlaneDistance, float farPlaneDistance, out Matrix result)
        {
            result = CreatePerspectiveOffCenter(left, right, bottom, top, nearPlaneDistance, farPlaneDistance);
        }

        public static Matrix CreatePerspective(float width, float height, float nearPlaneDistance, float farPlaneDistance)
        {
            float n = nearPlaneDistance, f = farPlaneDistance;
            // The centred form of CreatePerspectiveOffCenter, with left = -width/2 and right =
            // width/2, so the row 3 offsets vanish.
            return new Matrix(2f * n / width, 0f, 0f, 0f, 0f, 2f * n / height, 0f, 0f,
                              0f, 0f, f / (n - f), -1f, 0f, 0f, n * (f / (n - f)), 0f);
        }

        public static void CreatePerspective(float width, float height, float nearPlaneDistance, float farPlaneDistance, out Matrix result)
        {
            result = CreatePerspective(width, height, nearPlaneDistance, farPlaneDistance);
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            // A double-precision tangent, which is what reproduces XNA's float results.
            float yScale = 1f / (float)Math.Tan(fieldOfView / 2f);
            float n = nearPlaneDistance, f = farPlaneDistance;
            // yScale is the cotangent of half the field of view, and x is further divided by the
            // aspect ratio: a 90-degree field gives yScale 1, and 640/480 then gives an x scale of
            // 0.75. Depth maps as in CreatePerspectiveOffCenter.
            return new Matrix(yScale / aspectRatio, 0f, 0f, 0f, 0f, yScale, 0f, 0f,
                              0f, 0f, f / (n - f), -1f, 0f, 0f, n * (f / (n - f)), 0f);
        }

        public static void CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance, out Matrix result)
        {
            result = CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance);
        }

        public static Matrix CreateOrthographicOffCenter(float left, float right, float bottom, float top, float zNearPlane, float zFarPlane)
        {
            // Worked in double precision, which is what reproduces XNA's float results.
            double l = left, r = right, b = bottom, t = top, n = zNearPlane, f = zFarPlane;
            // x maps from left..right to -1..1, and depth from z = -n to 0 and z = -f to 1. For
            // left 0 and right 640, M11 = 1/320 and M41 = -1, so x = 320 lands at 0.
            return new Matrix((float)(2.0 / (r - l)), 0f, 0f, 0f,
                              0f, (float)(2.0 / (t - b)), 0f, 0f,
                              0f, 0f, (float)(1.0 / (n - f)), 0f,
                              (float)((l + r) / (l - r)), (float)((t + b) / (b - t)), (float)(n / (n - f)), 1f);
        }

        public static void CreateOrthographicOffCenter(float left, float right, float bottom, float top, float zNearPlane, float zFarPlane, out Matrix result)
        {
            result = CreateOrthographicOffCenter(left, right, bottom, top, zNearPlane, zFarPlane);
        }

        public static Matrix CreateOrthographic(float width, float height, float zNearPlane, float zFarPlane)
        {
            // The centred version, in float only: width 640 gives M11 = 1/320, with no x or y
            // offset in row 4.
            return new Matrix(2f / width, 0f, 0f, 0f, 0f, 2f / height, 0f, 0f,
                              0f, 0f, 1f / (zNearPlane - zFarPlane), 0f, 0f, 0f, zNearPlane / (zNearPlane - zFarPlane), 1f);
        }

        public static void CreateOrthographic(float width, float height, float zNearPlane, float zFarPlane, out Matrix result)
        {
            result = CreateOrthographic(width, height, zNearPlane, zFarPlane);
        }

        // Planar reflection and shadow

        public static Matrix CreateReflection(XnaPlane plane)
        {
            // The normal and D are scaled together by 1 / |normal|, so a plane with a non-unit
            // normal reflects the same way. A zero normal makes k infinite.
            float k = 1f / plane.Normal.Length();
            float a = plane.Normal.X * k, b = plane.Normal.Y * k, c = plane.Normal.Z * k, d = plane.D * k;
            // I - 2nn' with row 4 equal to -2dn. For the plane y = 1 (normal (0, 1, 0), D = -1),
            // M22 = -1 and M42 = 2, so y = 3 maps to -3 + 2 = -1.
            return new Matrix(1f - 2f * a * a, -2f * a * b, -2f * a * c, 0f,
                              -2f * b * a, 1f - 2f * b * b, -2f * b * c, 0f,
                              -2f * c * a, -2f * c * b, 1f - 2f * c * c, 0f,
                              -2f * d * a, -2f * d * b, -2f * d * c, 1f);
        }

        public static void CreateReflection(ref XnaPlane plane, out Matrix result)
        {
            result = CreateReflection(plane);
        }

        /// <summary>Flattens geometry onto the plane along lightDirection (homogeneous: M44 carries the scale).</summary>
        public static Matrix CreateShadow(XnaVector3 lightDirection, XnaPlane plane)
        {
            // The plane is used as given, unlike in CreateReflection. w ends as dot, so a point
            // comes out as dot * p - (n dot p + D) * l and lands on the plane only after the
            // divide by w. A light parallel to the plane makes w 0.
            XnaVector3 n = plane.Normal, l = lightDirection;
            float dot = XnaVector3.Dot(n, l);
            // For the plane y = 0 and light (0, -1, 0), dot = -1, and the point (1, 2, 3) gives
            // (-1, 0, -3) with w = -1, which divides to (1, 0, 3) on the plane.
            return new Matrix(dot - n.X * l.X, -(n.X * l.Y), -(n.X * l.Z), 0f,
                              -(n.Y * l.X), dot - n.Y * l.Y, -(n.Y * l.Z), 0f,
                              -(n.Z * l.X), -(n.Z * l.Y), dot - n.Z * l.Z, 0f,
                              -(plane.D * l.X), -(plane.D * l.Y), -(plane.D * l.Z), dot);
        }

        public static void CreateShadow(ref XnaVector3 lightDirection, ref XnaPlane plane, out Matrix result)
        {
            result = CreateShadow(lightDirection, plane);
        }
    }
}
