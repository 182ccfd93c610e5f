/*
 * Holds a float quaternion whose instance Normalize and Conjugate change it in place, with static
 * versions that work on a copy and ref/out overloads that just call the by-value forms. Rotations
 * are built from an axis and angle, from yaw, pitch and roll, or from an XNA rotation matrix, then
 * combined with the Hamilton product or blended with Slerp. The Seldario matrix uses the
 * yaw-pitch-roll and rotation-matrix conversions and copies each result into XNA's quaternion.
 */
using System;

namespace TestQuaternion
{
    public struct Quaternion
    {
        // X, Y, Z is the vector part, W the scalar part.
        public float X, Y, Z, W;

        /// <summary>
        /// A zero vector part with W = 1: by the product below, multiplying any quaternion by it on
        /// either side returns that quaternion.
        /// </summary>
        public static readonly Quaternion Identity = new Quaternion(0f, 0f, 0f, 1f);

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// The vector part comes from the XNA vector's X, Y and Z, and W from scalar.
        /// </summary>
        public Quaternion(Microsoft.Xna.Framework.Vector3 vector, float scalar) : this(vector.X, vector.Y, vector.Z, scalar)
        {
        }

        public override string ToString()
        {
            // The floats are formatted by string concatenation, which follows the current culture.
            return "{X:" + X + " Y:" + Y + " Z:" + Z + " W:" + W + "}";
        }

        public bool Equals(Quaternion other)
        {
            // Exact comparison with no tolerance, so a NaN component makes a quaternion unequal
            // even to itself.
            return X == other.X && Y == other.Y && Z == other.Z && W == other.W;
        }

        public float LengthSquared()
        {
            return X * X + Y * Y + Z * Z + W * W;
        }

        public float Length()
        {
            return MathF.Sqrt(LengthSquared());
        }

        public void Normalize()
        {
            // A zero quaternion gives f = infinity, and 0 times infinity puts NaN in every
            // component.
            float f = 1f / Length();
            X *= f;
            Y *= f;
            Z *= f;
            W *= f;
        }

        public static void Normalize(ref Quaternion q, out Quaternion result)
        {
            // result starts as a copy of q, because Quaternion is a struct, so q itself is left
            // unchanged.
            result = q;
            result.Normalize();
        }

        public void Conjugate()
        {
            // W is kept. For a unit quaternion this is the inverse rotation, which Inverse also
            // returns when the length is 1.
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        public static Quaternion Conjugate(Quaternion q)
        {
            // q arrives as a copy, so only the returned value is conjugated.
            q.Conjugate();
            return q;
        }

        public static void Conjugate(ref Quaternion q, out Quaternion result)
        {
            result = Conjugate(q);
        }

        // q* / |q|^2, so that q times it is the identity.
        public static Quaternion Inverse(Quaternion q)
        {
            // (0, 0, 0, 2) has squared length 4, so f = 0.25 and the inverse is (0, 0, 0, 0.5). A
            // zero quaternion makes f infinite.
            float f = 1f / q.LengthSquared();
            return new Quaternion(-q.X * f, -q.Y * f, -q.Z * f, q.W * f);
        }

        public static void Inverse(ref Quaternion q, out Quaternion result)
        {
            result = Inverse(q);
        }

        // The axis is used as given, not normalised.
        public static Quaternion CreateFromAxisAngle(Microsoft.Xna.Framework.Vector3 axis, float angle)
        {
            // Half angles: a turn of pi about (0, 0, 1) gives s = 1 and W = cos(pi/2), about 0, so
            // roughly (0, 0, 1, 0).
            float s = MathF.Sin(angle * 0.5f);
            return new Quaternion(axis.X * s, axis.Y * s, axis.Z * s, MathF.Cos(angle * 0.5f));
        }

        public static void CreateFromAxisAngle(ref Microsoft.Xna.Framework.Vector3 axis, float angle, out Quaternion result)
        {
            result = CreateFromAxisAngle(axis, angle);
        }

        // Roll about Z first, then pitch about X, then yaw about Y.
        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            // Half-angle sines and cosines of each angle. With pitch and roll 0, sp = sr = 0 and
            // cp = cr = 1, leaving (0, sin(yaw/2), 0, cos(yaw/2)), a turn about Y alone.
            float sy = MathF.Sin(yaw * 0.5f), cy = MathF.Cos(yaw * 0.5f);
            float sp = MathF.Sin(pitch * 0.5f), cp = MathF.Cos(pitch * 0.5f);
            float sr = MathF.Sin(roll * 0.5f), cr = MathF.Cos(roll * 0.5f);
            return new Quaternion(
                cy * sp * cr + sy * cp * sr,
                sy * cp * cr - cy * sp * sr,
                cy * cp * sr - sy * sp * cr,
                cy * cp * cr + sy * sp * sr);
        }

        public static void CreateFromYawPitchRoll(float yaw, float pitch, float roll, out Quaternion result)
        {
            result = CreateFromYawPitchRoll(yaw, pitch, roll);
        }

        // Works from the largest of the trace (4w^2 - 1) and the diagonal entries, to keep the divisor large:
        // s is twice the component found first, and the others come from sums or differences of opposite entries.
        public static Quaternion CreateFromRotationMatrix(Microsoft.Xna.Framework.Matrix m)
        {
            float trace = m.M11 + m.M22 + m.M33;
            float s, f;
            // For Identity the trace is 3, so s = 2, f = 0.25 and W = 1, with every other term 0.
            if (trace > 0f)
            {
                s = MathF.Sqrt(trace + 1f);
                f = 0.5f / s;
                return new Quaternion((m.M23 - m.M32) * f, (m.M31 - m.M13) * f, (m.M12 - m.M21) * f, s * 0.5f);
            }
            // With the trace not positive, the largest diagonal entry picks the component found
            // first. A 180-degree turn about X has diagonal (1, -1, -1) and trace -1, so s =
            // sqrt(4) = 2 and the result is (1, 0, 0, 0).
            if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                s = MathF.Sqrt(1f + m.M11 - m.M22 - m.M33);
                f = 0.5f / s;
                return new Quaternion(s * 0.5f, (m.M12 + m.M21) * f, (m.M13 + m.M31) * f, (m.M23 - m.M32) * f);
            }
            // The strict comparison sends a tie between M22 and M33 to the Z branch.
            if (m.M22 > m.M33)
            {
                s = MathF.Sqrt(1f + m.M22 - m.M11 - m.M33);
                f = 0.5f / s;
                return new Quaternion((m.M21 + m.M12) * f, s * 0.5f, (m.M32 + m.M23) * f, (m.M31 - m.M13) * f);
            }
            s = MathF.Sqrt(1f + m.M33 - m.M11 - m.M22);
            f = 0.5f / s;
            return new Quaternion((m.M31 + m.M13) * f, (m.M32 + m.M23) * f, s * 0.5f, (m.M12 - m.M21) * f);
        }

        public static void CreateFromRotationMatrix(ref Microsoft.Xna.Framework.Matrix m, out Quaternion result)
        {
            result = CreateFromRotationMatrix(m);
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z + a.W * b.W;
        }

        public static void Dot(ref Quaternion a, ref Quaternion b, out float result)
        {
            result = Dot(a, b);
        }

        // Along the shorter arc: b is negated when it points away from a; nearly equal ones are lerped.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float amount)
        {
            // For unit inputs, this is the cosine of the angle between them in four dimensions.
            float cos = Dot(a, b);
            float sign = 1f;
            // q and -q give the same rotation. The sign is applied to b's weight only after the
            // weights are found, so b itself never changes.
            if (cos < 0f)
            {
                cos = -cos;
                sign = -1f;
            }
            float fa = 1f - amount, fb = amount;
            // Above this cosine the angle is so small that sin(angle) nears 0, so the plain
            // weights 1 - amount and amount are kept, and that result isn't renormalised.
            if (cos <= 0.999999f)
            {
                float angle = MathF.Acos(cos);
                float inverseSin = (float)(1.0 / Math.Sin(angle));
                // Weights are sin((1 - t) angle) / sin(angle) and sin(t angle) / sin(angle). At
                // amount 0.5 between quaternions 90 degrees apart in four dimensions, sin(angle) =
                // 1 and each weight is sin(45 degrees), about 0.707.
                fa = MathF.Sin(fa * angle) * inverseSin;
                fb = MathF.Sin(fb * angle) * inverseSin;
            }
            fb *= sign;
            return new Quaternion(fa * a.X + fb * b.X, fa * a.Y + fb * b.Y, fa * a.Z + fb * b.Z, fa * a.W + fb * b.W);
        }

        public static Quaternion operator -(Quaternion q)
        {
            // Every component is negated; for a unit quaternion this is the same rotation, the
            // fact Slerp relies on.
            return new Quaternion(-q.X, -q.Y, -q.Z, -q.W);
        }

        // Hamilton product: rotating by the result is rotating by b, then by a.
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            // The product is not commutative: with i = (1, 0, 0, 0) and j = (0, 1, 0, 0), i * j
            // gives (0, 0, 1, 0) while j * i gives (0, 0, -1, 0).
            return new Quaternion(
                a.X * b.W + a.W * b.X + (a.Y * b.Z - a.Z * b.Y),
                a.Y * b.W + a.W * b.Y + (a.Z * b.X - a.X * b.Z),
                a.Z * b.W + a.W * b.Z + (a.X * b.Y - a.Y * b.X),
                a.W * b.W - (a.X * b.X + a.Y * b.Y + a.Z * b.Z));
        }
    }
}
