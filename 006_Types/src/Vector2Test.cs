/*
 * Runs one batch of side-by-side checks on a 2D vector type. Each case feeds the same input values
 * to Microsoft.Xna.Framework.Vector2 and to TestVector2.Vector2, calls the matching member on
 * each, and passes a label with both results to TestStructure.check. Most members are called
 * twice, once by value and once through the ref/out overload, so both entry points are covered.
 * Later cases reuse earlier variables (v1..v4, min1, max1, m/tm, q), so changing one of them
 * shifts many results. The array section zeroes both destination arrays between calls so that one
 * call's output cannot leak into the next comparison.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TestVector2;

/// <summary>
/// Has only static members and keeps no state between calls; Program.go calls SetOne after the
/// Vector3 sets and before the Vector4 sets.
/// </summary>
class Vector2Test
{
    /// <summary>
    /// Works through constructors, equality, static fields, math helpers, matrix and quaternion
    /// transforms, array transforms and operators in that order. Each step builds its own XNA and
    /// TestVector2 inputs from the same literals.
    /// </summary>
    public static void SetOne()
    {
        Console.WriteLine("Starting Vector3 test set one");

        // constructors 
        TestStructure.check("Constructor (value)", new Microsoft.Xna.Framework.Vector2(3), new TestVector2.Vector2(3));
        // XNA's one-argument constructor puts the value in both components, so (3) and (7) mean
        // (3,3) and (7,7). The two-argument form sets X and then Y.
        TestStructure.check("Constructor", new Microsoft.Xna.Framework.Vector2(3, 5), new TestVector2.Vector2(3, 5));
        TestStructure.check("Constructor", new Microsoft.Xna.Framework.Vector2(7), new TestVector2.Vector2(7));

        // Equals 
        Microsoft.Xna.Framework.Vector2 v1 = new Microsoft.Xna.Framework.Vector2(2, 3), v2 = new Microsoft.Xna.Framework.Vector2(2, 4), v3 = new Microsoft.Xna.Framework.Vector2(1, 3), v4 = new Microsoft.Xna.Framework.Vector2(5, -4);
        // Against v1 = (2,3), v2 differs only in Y, v3 only in X, and v4 in both. Together with v1
        // compared to itself, the four Equals checks cover the true case and each way of being
        // unequal.
        TestVector2.Vector2 tv1 = new TestVector2.Vector2(2, 3), tv2 = new TestVector2.Vector2(2, 4), tv3 = new TestVector2.Vector2(1, 3), tv4 = new TestVector2.Vector2(5, -4);
        TestStructure.check("Equals", v1.Equals(v1), tv1.Equals(tv1));
        TestStructure.check("Equals", v1.Equals(v2), tv1.Equals(tv2));
        TestStructure.check("Equals", v1.Equals(v3), tv1.Equals(tv3));
        TestStructure.check("Equals", v1.Equals(v4), tv1.Equals(tv4));

        // static fields 
        TestStructure.check("Zero", Microsoft.Xna.Framework.Vector2.Zero, TestVector2.Vector2.Zero);
        // In XNA, Zero is (0,0), One is (1,1), UnitX is (1,0) and UnitY is (0,1). Each TestVector2
        // static field is paired with its XNA counterpart.
        TestStructure.check("One", Microsoft.Xna.Framework.Vector2.One, TestVector2.Vector2.One);
        TestStructure.check("UnitX", Microsoft.Xna.Framework.Vector2.UnitX, TestVector2.Vector2.UnitX);
        TestStructure.check("UnitY", Microsoft.Xna.Framework.Vector2.UnitY, TestVector2.Vector2.UnitY);

        // methods 
        TestStructure.check("Length", new Microsoft.Xna.Framework.Vector2(4, -3).Length(), new TestVector2.Vector2(4, -3).Length());
        // (4,-3) forms a 3-4-5 triangle, so Length is exactly 5 and LengthSquared is 25, with no
        // rounding to blur a mismatch.
        TestStructure.check("LengthSquared", new Microsoft.Xna.Framework.Vector2(4, -3).LengthSquared(), new TestVector2.Vector2(4, -3).LengthSquared());

        // From v1 (2,3) to v4 (5,-4) the difference is (3,-7). DistanceSquared is therefore 9 + 49
        // = 58, and Distance is its square root, about 7.616.
        TestStructure.check("Distance", Microsoft.Xna.Framework.Vector2.Distance(v1, v4), TestVector2.Vector2.Distance(tv1, tv4));
        // The ref/out overloads write into separate locals, so each result comes only from its own
        // library before the two are paired.
        float tdistR;
        TestVector2.Vector2.Distance(ref tv1, ref tv4, out tdistR);
        float distR;
        Microsoft.Xna.Framework.Vector2.Distance(ref v1, ref v4, out distR);
        TestStructure.check("Distance (static)", distR, tdistR);

        TestStructure.check("DistanceSquared", Microsoft.Xna.Framework.Vector2.DistanceSquared(v1, v4), TestVector2.Vector2.DistanceSquared(tv1, tv4));
        float tDistSquaredR;
        TestVector2.Vector2.DistanceSquared(ref tv1, ref tv4, out tDistSquaredR);
        float DistSquaredR;
        Microsoft.Xna.Framework.Vector2.DistanceSquared(ref v1, ref v4, out DistSquaredR);
        TestStructure.check("DistanceSquared (static)", DistSquaredR, tDistSquaredR);

        // Dot of (2,3) and (5,-4) is 10 - 12 = -2, so the result is negative and a dropped sign
        // would show.
        TestStructure.check("Dot", Microsoft.Xna.Framework.Vector2.Dot(v1, v4), TestVector2.Vector2.Dot(tv1, tv4));
        float tdotR;
        TestVector2.Vector2.Dot(ref tv1, ref tv4, out tdotR);
        float dotR;
        Microsoft.Xna.Framework.Vector2.Dot(ref v1, ref v4, out dotR);
        TestStructure.check("Dot (static)", dotR, tdotR);

        Microsoft.Xna.Framework.Vector2 newv1 = new Microsoft.Xna.Framework.Vector2(3, 5);
        TestVector2.Vector2 tnewv1 = new TestVector2.Vector2(3, 5);
        // The instance Normalize changes newv1 and tnewv1 in place. (3,5) has length sqrt(34),
        // about 5.831, so the result is about (0.514, 0.857).
        newv1.Normalize();
        tnewv1.Normalize();

        TestStructure.check("Normalize", newv1, tnewv1);
        // The static Normalize returns a new vector. (7,-2) has length sqrt(53), about 7.280, so
        // the result is about (0.962, -0.275).
        TestStructure.check("Normalize", Microsoft.Xna.Framework.Vector2.Normalize(new Microsoft.Xna.Framework.Vector2(7, -2)), TestVector2.Vector2.Normalize(new TestVector2.Vector2(7, -2)));

        Microsoft.Xna.Framework.Vector2 newnormR = new Microsoft.Xna.Framework.Vector2(-7, 5);
        TestVector2.Vector2 tnewnormR = new TestVector2.Vector2(-7, 5);

        Microsoft.Xna.Framework.Vector2 normR;
        // newnormR is only read as input. The normalized result arrives in the out variable, and
        // only that is checked.
        Microsoft.Xna.Framework.Vector2.Normalize(ref newnormR, out normR);
        TestVector2.Vector2 tnormR;
        TestVector2.Vector2.Normalize(ref tnewnormR, out tnormR);
        TestStructure.check("Normalize (static)", normR, tnormR);

        Microsoft.Xna.Framework.Vector2 toReflect = new Microsoft.Xna.Framework.Vector2(7, 6);
        Microsoft.Xna.Framework.Vector2 refl = new Microsoft.Xna.Framework.Vector2(2, 9);
        // The normal is normalized first because the reflection v - 2*dot(v,n)*n only mirrors v
        // correctly when n has unit length. (7,6) has length sqrt(85), so unnormalized it would
        // scale the result.
        toReflect.Normalize();
        TestVector2.Vector2 ttoReflect = new TestVector2.Vector2(7, 6);
        TestVector2.Vector2 trefl = new TestVector2.Vector2(2, 9);
        ttoReflect.Normalize();
        TestStructure.check("Reflect", Microsoft.Xna.Framework.Vector2.Reflect(refl, toReflect), TestVector2.Vector2.Reflect(trefl, ttoReflect));

        Microsoft.Xna.Framework.Vector2 reflectR;
        Microsoft.Xna.Framework.Vector2.Reflect(ref refl, ref toReflect, out reflectR);
        TestVector2.Vector2 treflectR;
        TestVector2.Vector2.Reflect(ref trefl, ref ttoReflect, out treflectR);
        TestStructure.check("Reflect (static)", reflectR, treflectR);

        // Min works component by component: (2,3) with (2,4) gives (2,3), with (1,3) gives (1,3),
        // and with (5,-4) gives (2,-4). This covers ties as well as results that mix components
        // from both inputs.
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector2.Min(v1, v2), TestVector2.Vector2.Min(tv1, tv2));
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector2.Min(v1, v3), TestVector2.Vector2.Min(tv1, tv3));
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector2.Min(v1, v4), TestVector2.Vector2.Min(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 minOut;
        // The ref overload reuses the mixed pair v1 and v4, where X comes from v1 and Y from v4.
        Microsoft.Xna.Framework.Vector2.Min(ref v1, ref v4, out minOut);
        TestVector2.Vector2 tminOut;
        TestVector2.Vector2.Min(ref tv1, ref tv4, out tminOut);
        TestStructure.check("Min (static)", minOut, tminOut);

        // Max of the same pairs gives (2,4), (2,3) and (5,3). The third mixes components the
        // opposite way from Min.
        TestStructure.check("Max", Microsoft.Xna.Framework.Vector2.Max(v1, v2), TestVector2.Vector2.Max(tv1, tv2));
        TestStructure.check("Max", Microsoft.Xna.Framework.Vector2.Max(v1, v3), TestVector2.Vector2.Max(tv1, tv3));
        TestStructure.check("Max", Microsoft.Xna.Framework.Vector2.Max(v1, v4), TestVector2.Vector2.Max(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 maxOut;
        Microsoft.Xna.Framework.Vector2.Max(ref v1, ref v4, out maxOut);
        TestVector2.Vector2 tmaxOut;
        TestVector2.Vector2.Max(ref tv1, ref tv4, out tmaxOut);
        TestStructure.check("Max (static)", maxOut, tmaxOut);

        // The bounds are min (5,10) and max (9,20). justRight lies inside on both axes, tooHigh is
        // above on both, and tooLow is below on both.
        Microsoft.Xna.Framework.Vector2 min = new Microsoft.Xna.Framework.Vector2(5, 10), max = new Microsoft.Xna.Framework.Vector2(9, 20),
            tooHigh = new Microsoft.Xna.Framework.Vector2(10, 21),
            tooLow = new Microsoft.Xna.Framework.Vector2(2, 9), justRight = new Microsoft.Xna.Framework.Vector2(7, 17);
        TestVector2.Vector2 tmin = new TestVector2.Vector2(5, 10), tmax = new TestVector2.Vector2(9, 20),
            ttooHigh = new TestVector2.Vector2(10, 21),
            ttooLow = new TestVector2.Vector2(2, 9), tjustRight = new TestVector2.Vector2(7, 17);
        // The expected clamps are (7,17) unchanged, (10,21) clamped to (9,20), and (2,9) clamped
        // to (5,10).
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector2.Clamp(justRight, min, max), TestVector2.Vector2.Clamp(tjustRight, tmin, tmax));
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector2.Clamp(tooHigh, min, max), TestVector2.Vector2.Clamp(ttooHigh, tmin, tmax));
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector2.Clamp(tooLow, min, max), TestVector2.Vector2.Clamp(ttooLow, tmin, tmax));
        Microsoft.Xna.Framework.Vector2 clampR;
        // Only the tooLow case goes through the ref/out overload, so its expected result is min
        // itself, (5,10).
        Microsoft.Xna.Framework.Vector2.Clamp(ref tooLow, ref min, ref max, out clampR);
        TestVector2.Vector2 tclampR;
        TestVector2.Vector2.Clamp(ref ttooLow, ref tmin, ref tmax, out tclampR);
        TestStructure.check("Clamp (static)", clampR, tclampR);

        // Lerp at 0 returns min (5,10) and at 1 returns max (9,20). At 0.225 it gives 5 + 0.225*4
        // = 5.9 and 10 + 0.225*10 = 12.25, so (5.9, 12.25).
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector2.Lerp(min, max, 0), TestVector2.Vector2.Lerp(tmin, tmax, 0));
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector2.Lerp(min, max, 1), TestVector2.Vector2.Lerp(tmin, tmax, 1));
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector2.Lerp(min, max, .225f), TestVector2.Vector2.Lerp(tmin, tmax, .225f));

        Microsoft.Xna.Framework.Vector2 lerpR;
        Microsoft.Xna.Framework.Vector2.Lerp(ref min, ref max, .225f, out lerpR);
        TestVector2.Vector2 tlerpR;
        TestVector2.Vector2.Lerp(ref tmin, ref tmax, .225f, out tlerpR);
        TestStructure.check("Lerp (static)", lerpR, tlerpR);

        // These are three triangle corners; the two weights that follow apply to p2 and p3
        // relative to p1.
        Microsoft.Xna.Framework.Vector2 p1 = new Microsoft.Xna.Framework.Vector2(-3, 1), p2 = new Microsoft.Xna.Framework.Vector2(7, 1), p3 = new Microsoft.Xna.Framework.Vector2(12, -1);
        TestVector2.Vector2 tp1 = new TestVector2.Vector2(-3, 1), tp2 = new TestVector2.Vector2(7, 1), tp3 = new TestVector2.Vector2(12, -1);
        // XNA's Barycentric gives p1 + (p2-p1)*0.33 + (p3-p1)*0.42. For X that is -3 + 10*0.33 +
        // 15*0.42 = 6.6, and for Y it is 1 + 0 + (-2)*0.42 = 0.16.
        TestStructure.check("Barycentric", Microsoft.Xna.Framework.Vector2.Barycentric(p1, p2, p3, .33F, .42F), TestVector2.Vector2.Barycentric(tp1, tp2, tp3, .33F, .42F));
        Microsoft.Xna.Framework.Vector2 posR;
        Microsoft.Xna.Framework.Vector2.Barycentric(ref p1, ref p2, ref p3, .33F, .42F, out posR);
        TestVector2.Vector2 tposR;
        TestVector2.Vector2.Barycentric(ref tp1, ref tp2, ref tp3, .33F, .42F, out tposR);
        TestStructure.check("Barycentric (static)", posR, tposR);

        // min1 and max1 are the curve end points shared by SmoothStep, Hermite and CatmullRom, and
        // min1 is also the point transformed later.
        Microsoft.Xna.Framework.Vector2 min1 = new Microsoft.Xna.Framework.Vector2(-3, 5), max1 = new Microsoft.Xna.Framework.Vector2(7, -2);
        TestVector2.Vector2 tmin1 = new TestVector2.Vector2(-3, 5), tmax1 = new TestVector2.Vector2(7, -2);
        // SmoothStep returns min1 at 0 and max1 at 1. The 0.556 case tests the eased middle, which
        // differs from a plain Lerp.
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector2.SmoothStep(min1, max1, 0), TestVector2.Vector2.SmoothStep(tmin1, tmax1, 0));
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector2.SmoothStep(min1, max1, 1), TestVector2.Vector2.SmoothStep(tmin1, tmax1, 1));
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector2.SmoothStep(min1, max1, .556f), TestVector2.Vector2.SmoothStep(tmin1, tmax1, .556f));
        Microsoft.Xna.Framework.Vector2 smoothR;
        Microsoft.Xna.Framework.Vector2.SmoothStep(ref min1, ref max1, .556f, out smoothR);
        TestVector2.Vector2 tsmoothR;
        TestVector2.Vector2.SmoothStep(ref tmin1, ref tmax1, .556f, out tsmoothR);
        TestStructure.check("SmoothStep (static)", smoothR, tsmoothR);

        // The tangents only shape the curve between the end points; at t = 0 and t = 1 they have
        // no effect.
        Microsoft.Xna.Framework.Vector2 tangent1 = new Microsoft.Xna.Framework.Vector2(1.5f, 2.1f), tangent2 = new Microsoft.Xna.Framework.Vector2(-.4f, -.5f);
        TestVector2.Vector2 ttangent1 = new TestVector2.Vector2(1.5f, 2.1f), ttangent2 = new TestVector2.Vector2(-.4f, -.5f);
        // Hermite returns min1 at 0 and max1 at 1, so the first two checks pin the end points and
        // the 0.74 case tests how the tangents are blended.
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector2.Hermite(min1, tangent1, max1, tangent2, 0), TestVector2.Vector2.Hermite(tmin1, ttangent1, tmax1, ttangent2, 0));
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector2.Hermite(min1, tangent1, max1, tangent2, 1), TestVector2.Vector2.Hermite(tmin1, ttangent1, tmax1, ttangent2, 1));
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector2.Hermite(min1, tangent1, max1, tangent2, .74f), TestVector2.Vector2.Hermite(tmin1, ttangent1, tmax1, ttangent2, .74f));
        Microsoft.Xna.Framework.Vector2 hermiteR;
        Microsoft.Xna.Framework.Vector2.Hermite(ref min1, ref tangent1, ref max1, ref tangent2, .74f, out hermiteR);
        TestVector2.Vector2 thermiteR;
        TestVector2.Vector2.Hermite(ref tmin1, ref ttangent1, ref tmax1, ref ttangent2, .74f, out thermiteR);
        TestStructure.check("Hermite (static)", hermiteR, thermiteR);

        // p0 and p2sp3 are the outer control points. The curve itself runs from min1 to max1.
        Microsoft.Xna.Framework.Vector2 p0 = new Microsoft.Xna.Framework.Vector2(-6, 3), p2sp3 = new Microsoft.Xna.Framework.Vector2(12, -3);
        TestVector2.Vector2 tp0 = new TestVector2.Vector2(-6, 3), tp2sp3 = new TestVector2.Vector2(12, -3);
        // Catmull-Rom passes through its second and third points, so t = 0 gives min1 (-3,5) and t
        // = 1 gives max1 (7,-2).
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector2.CatmullRom(p0, min1, max1, p2sp3, 0), TestVector2.Vector2.CatmullRom(tp0, tmin1, tmax1, tp2sp3, 0));
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector2.CatmullRom(p0, min1, max1, p2sp3, 1), TestVector2.Vector2.CatmullRom(tp0, tmin1, tmax1, tp2sp3, 1));
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector2.CatmullRom(p0, min1, max1, p2sp3, .243f), TestVector2.Vector2.CatmullRom(tp0, tmin1, tmax1, tp2sp3, .243f));
        Microsoft.Xna.Framework.Vector2 catmullR;
        Microsoft.Xna.Framework.Vector2.CatmullRom(ref p0, ref min1, ref max1, ref p2sp3, .243f, out catmullR);
        TestVector2.Vector2 tcatmullR;
        TestVector2.Vector2.CatmullRom(ref tp0, ref tmin1, ref tmax1, ref tp2sp3, .243f, out tcatmullR);
        TestStructure.check("CatmullRom (static)", catmullR, tcatmullR);

        // XNA multiplies row vectors on the left, so this product scales by (1,2,3), then rotates
        // about Z by 2.03 radians, then translates by (2.1,2.2,2.3).
        Microsoft.Xna.Framework.Matrix m = Microsoft.Xna.Framework.Matrix.CreateScale(1, 2, 3) * Microsoft.Xna.Framework.Matrix.CreateRotationZ(2.03f) *
            Microsoft.Xna.Framework.Matrix.CreateTranslation(2.1f, 2.2f, 2.3f);
        // tm is the same product built through the unqualified Matrix type, and it is passed to
        // the TestVector2 transform calls.
        Matrix tm = Matrix.CreateScale(1, 2, 3) * Matrix.CreateRotationZ(2.03f) * Matrix.CreateTranslation(2.1f, 2.2f, 2.3f);

        // For a 2D point, XNA uses only the X and Y rows plus the translation terms M41 and M42.
        // The Z scale of 3 and the Z offset of 2.3 therefore leave the result unchanged.
        TestStructure.check("Transform", Microsoft.Xna.Framework.Vector2.Transform(min1, m), TestVector2.Vector2.Transform(tmin1, tm));
        Microsoft.Xna.Framework.Vector2 transformR;
        Microsoft.Xna.Framework.Vector2.Transform(ref min1, ref m, out transformR);
        TestVector2.Vector2 ttransformR;
        TestVector2.Vector2.Transform(ref tmin1, ref tm, out ttransformR);
        TestStructure.check("Transform (static)", transformR, ttransformR);

        Microsoft.Xna.Framework.Vector2 toTransform = new Microsoft.Xna.Framework.Vector2(3, 7);
        toTransform.Normalize();
        TestVector2.Vector2 ttoTransform = new TestVector2.Vector2(3, 7);
        ttoTransform.Normalize();
        // TransformNormal leaves out the translation row, so only the scale and rotation act on
        // the unit vector from (3,7).
        TestStructure.check("TransformNormal", Microsoft.Xna.Framework.Vector2.TransformNormal(toTransform, m), TestVector2.Vector2.TransformNormal(ttoTransform, tm));
        Microsoft.Xna.Framework.Vector2 xformNormR;
        Microsoft.Xna.Framework.Vector2.TransformNormal(ref toTransform, ref m, out xformNormR);
        TestVector2.Vector2 txformNormR;
        TestVector2.Vector2.TransformNormal(ref ttoTransform, ref tm, out txformNormR);
        TestStructure.check("Transform (static)", xformNormR, txformNormR);

        // Both quaternion transforms use a single XNA quaternion, so the TestVector2 overloads
        // accept the XNA Quaternion type directly.
        Microsoft.Xna.Framework.Vector3 qaxis = new Microsoft.Xna.Framework.Vector3(2, 3, 5);
        qaxis.Normalize();
        float fqang = (float)Math.Sin(2.1f);
        float fqcos = (float)Math.Cos(2.1f);
        // With a unit axis and sin² + cos² = 1, the result is a unit quaternion. Because rotation
        // quaternions hold half the angle, it turns by 4.2 radians about (2,3,5)/sqrt(38).
        Microsoft.Xna.Framework.Quaternion q = new Microsoft.Xna.Framework.Quaternion(qaxis * fqang, fqcos);
        TestStructure.check("Transform (quaternion)", Microsoft.Xna.Framework.Vector2.Transform(min1, q), TestVector2.Vector2.Transform(tmin1, q));
        Microsoft.Xna.Framework.Vector2 xformQuatR;
        Microsoft.Xna.Framework.Vector2.Transform(ref min1, ref q, out xformQuatR);
        TestVector2.Vector2 txformQuatR;
        TestVector2.Vector2.Transform(ref tmin1, ref q, out txformQuatR);
        TestStructure.check("Transform (quaternion, static)", xformQuatR, txformQuatR);

        // arrays 
        Microsoft.Xna.Framework.Vector2[] vSourceArray = { new Microsoft.Xna.Framework.Vector2(1, 5), new Microsoft.Xna.Framework.Vector2(5, 2), new Microsoft.Xna.Framework.Vector2(-4, 2), new Microsoft.Xna.Framework.Vector2(-5, -4) };
        // The four sources cover all sign combinations of X and Y. The destination arrays are
        // allocated to the same length, 4.
        TestVector2.Vector2[] tSourceArray = { new TestVector2.Vector2(1, 5), new TestVector2.Vector2(5, 2), new TestVector2.Vector2(-4, 2), new TestVector2.Vector2(-5, -4) };
        Microsoft.Xna.Framework.Vector2[] vDestinationArray = new Microsoft.Xna.Framework.Vector2[vSourceArray.Length];
        TestVector2.Vector2[] tDestinationArray = new TestVector2.Vector2[tSourceArray.Length];
        // The whole-array overload transforms every element in order into the matching destination
        // slot.
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, ref m, vDestinationArray);
        TestVector2.Vector2.Transform(tSourceArray, ref tm, tDestinationArray);
        // Both arrays have length 4, so vSourceArray.Length also bounds indexing into the
        // TestVector2 arrays.
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (array[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        // The destinations are reset to (0,0) so that slots a partial copy does not write still
        // compare equal rather than holding stale results.
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // The arguments are source index 0, destination index 1 and length 2. Source[0] and
        // source[1] go to dest[1] and dest[2], while dest[0] and dest[3] stay (0,0). The loop
        // checks all four slots, so untouched entries are compared too.
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, 0, ref m, vDestinationArray, 1, 2);
        TestVector2.Vector2.Transform(tSourceArray, 0, ref tm, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // Starting from source index 2, source[2] (-4,2) and source[3] (-5,-4) land in dest[1] and
        // dest[2].
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, 2, ref m, vDestinationArray, 1, 2);
        TestVector2.Vector2.Transform(tSourceArray, 2, ref tm, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // This repeats the whole-array and sub-range pattern with TransformNormal, so no
        // destination value includes the matrix translation.
        Microsoft.Xna.Framework.Vector2.TransformNormal(vSourceArray, ref m, vDestinationArray);
        TestVector2.Vector2.TransformNormal(tSourceArray, ref tm, tDestinationArray);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("TransformNormal (array[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // The same offsets as the Transform case apply: source[0..1] go to dest[1..2].
        Microsoft.Xna.Framework.Vector2.TransformNormal(vSourceArray, 0, ref m, vDestinationArray, 1, 2);
        TestVector2.Vector2.TransformNormal(tSourceArray, 0, ref tm, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("TransformNormal (subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // Here source[2..3] go to dest[1..2], with the outer slots still zero.
        Microsoft.Xna.Framework.Vector2.TransformNormal(vSourceArray, 2, ref m, vDestinationArray, 1, 2);
        TestVector2.Vector2.TransformNormal(tSourceArray, 2, ref tm, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("TransformNormal (subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // The quaternion array overloads follow the same whole-array and sub-range layout, using
        // the shared q.
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, ref q, vDestinationArray);
        TestVector2.Vector2.Transform(tSourceArray, ref q, tDestinationArray);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (quaternion, array[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // Source[0..1] are rotated into dest[1..2]; dest[0] and dest[3] should remain (0,0).
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, 0, ref q, vDestinationArray, 1, 2);
        TestVector2.Vector2.Transform(tSourceArray, 0, ref q, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (quaternion subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            vDestinationArray[i] = new Microsoft.Xna.Framework.Vector2(0, 0);
            tDestinationArray[i] = new TestVector2.Vector2(0, 0);
        }
        // The last sub-range case rotates source[2..3] into dest[1..2].
        Microsoft.Xna.Framework.Vector2.Transform(vSourceArray, 2, ref q, vDestinationArray, 1, 2);
        TestVector2.Vector2.Transform(tSourceArray, 2, ref q, tDestinationArray, 1, 2);
        for (int i = 0; i < vSourceArray.Length; i++)
        {
            TestStructure.check("Transform (quaternion subarray[" + i + "])", vDestinationArray[i], tDestinationArray[i]);
        }
        // operators 

        TestStructure.check("Negate", Microsoft.Xna.Framework.Vector2.Negate(v1), TestVector2.Vector2.Negate(tv1));

        // Negating v1 (2,3) gives (-2,-3).
        Microsoft.Xna.Framework.Vector2 negateR;
        Microsoft.Xna.Framework.Vector2.Negate(ref v1, out negateR);
        TestVector2.Vector2 tnegateR;
        TestVector2.Vector2.Negate(ref tv1, out tnegateR);
        TestStructure.check("Negate (static)", negateR, tnegateR);

        // v1 + v4 is (2+5, 3-4) = (7,-1).
        TestStructure.check("Add", Microsoft.Xna.Framework.Vector2.Add(v1, v4), TestVector2.Vector2.Add(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 addR;
        Microsoft.Xna.Framework.Vector2.Add(ref v1, ref v4, out addR);
        TestVector2.Vector2 taddR;
        TestVector2.Vector2.Add(ref tv1, ref tv4, out taddR);
        TestStructure.check("Add (static)", addR, taddR);

        // v1 - v4 is (2-5, 3+4) = (-3,7).
        TestStructure.check("Subtract", Microsoft.Xna.Framework.Vector2.Subtract(v1, v4), TestVector2.Vector2.Subtract(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 subR;
        Microsoft.Xna.Framework.Vector2.Subtract(ref v1, ref v4, out subR);
        TestVector2.Vector2 tsubR;
        TestVector2.Vector2.Subtract(ref tv1, ref tv4, out tsubR);
        TestStructure.check("Subtract (static)", subR, tsubR);

        // The vector overload multiplies component by component: (2*5, 3*-4) = (10,-12).
        TestStructure.check("Multiply", Microsoft.Xna.Framework.Vector2.Multiply(v1, v4), TestVector2.Vector2.Multiply(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 multR;
        Microsoft.Xna.Framework.Vector2.Multiply(ref v1, ref v4, out multR);
        TestVector2.Vector2 tmultR;
        TestVector2.Vector2.Multiply(ref tv1, ref tv4, out tmultR);
        TestStructure.check("Multiply (static)", multR, tmultR);

        // For the scalar overloads, each pair passes the same scalar to both libraries: 2.3 by
        // value and 2.4 through ref/out.
        TestStructure.check("Multiply", Microsoft.Xna.Framework.Vector2.Multiply(v1, 2.3f), TestVector2.Vector2.Multiply(tv1, 2.3f));
        Microsoft.Xna.Framework.Vector2 multsR;
        Microsoft.Xna.Framework.Vector2.Multiply(ref v1, 2.4f, out multsR);
        TestVector2.Vector2 tmultsR;
        TestVector2.Vector2.Multiply(ref tv1, 2.4f, out tmultsR);
        TestStructure.check("Multiply (scalar, static)", multsR, tmultsR);

        // Component-wise division gives (2/5, 3/-4) = (0.4, -0.75). v4 has no zero component, so
        // no division by zero occurs.
        TestStructure.check("Divide", Microsoft.Xna.Framework.Vector2.Divide(v1, v4), TestVector2.Vector2.Divide(tv1, tv4));
        Microsoft.Xna.Framework.Vector2 divR;
        Microsoft.Xna.Framework.Vector2.Divide(ref v1, ref v4, out divR);
        TestVector2.Vector2 tdivR;
        TestVector2.Vector2.Divide(ref tv1, ref tv4, out tdivR);
        TestStructure.check("Divide (static)", divR, tdivR);

        // Dividing by 2.3 gives about (0.870, 1.304), and dividing by 2.4 gives (0.833, 1.25).
        TestStructure.check("Divide", Microsoft.Xna.Framework.Vector2.Divide(v1, 2.3f), TestVector2.Vector2.Divide(tv1, 2.3f));
        Microsoft.Xna.Framework.Vector2 divsR;
        Microsoft.Xna.Framework.Vector2.Divide(ref v1, 2.4f, out divsR);
        TestVector2.Vector2 tdivsR;
        TestVector2.Vector2.Divide(ref tv1, 2.4f, out tdivsR);
        TestStructure.check("Divide (scalar, static)", divsR, tdivsR);

        // Unary minus should match Negate, giving (-2,-3). The == and != checks that follow reuse
        // the pairs from the Equals section.
        TestStructure.check("Operator -", -v1, -tv1);
        TestStructure.check("Operator ==", v1 == v2, tv1 == tv2);
        TestStructure.check("Operator ==", v1 == v1, tv1 == tv1);
        TestStructure.check("Operator ==", v1 == v3, tv1 == tv3);
        TestStructure.check("Operator ==", v1 == v4, tv1 == tv4);
        TestStructure.check("Operator !=", v1 != v1, tv1 != tv1);
        TestStructure.check("Operator !=", v1 != v2, tv1 != tv2);
        TestStructure.check("Operator !=", v1 != v3, tv1 != tv3);
        TestStructure.check("Operator !=", v1 != v4, tv1 != tv4);

        // The operator results should match the named methods: + gives (7,-1), - gives (-3,7) and
        // vector * gives (10,-12).
        TestStructure.check("Operator +", v1 + v4, tv1 + tv4);
        TestStructure.check("Operator -", v1 - v4, tv1 - tv4);
        TestStructure.check("Operator *", v1 * v4, tv1 * tv4);
        TestStructure.check("Operator *", v1 * 2.34f, tv1 * 2.34f);
        // The scalar comes first here, testing the float * vector operator separately from vector
        // * float: 5.4 * (5,-4) = (27, -21.6).
        TestStructure.check("Operator *", 5.4f * v4, 5.4f * tv4);
        // The / operators should reproduce the Divide results: v1 / v4 gives (0.4,-0.75), and the
        // next line divides by the scalar 2.34.
        TestStructure.check("Operator /", v1 / v4, tv1 / tv4);
        TestStructure.check("Operator /", v1 / 2.34f, tv1 / 2.34f);
    }
}
