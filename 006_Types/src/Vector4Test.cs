/*
 * Runs each Vector4 operation on Microsoft.Xna.Framework.Vector4 and on TestVector4.Vector4 with
 * identical inputs, and hands each pair of results to TestStructure.check under a short label. The
 * XNA type's result is always passed second and the TestVector4 result third. SetOne covers
 * construction, constants, equality, lengths, distances, interpolation and matrix and quaternion
 * transforms of single vectors and arrays. SetTwo covers arithmetic in named-method, ref/out and
 * operator forms. Most operations are run twice: once as the value-returning call, then as the
 * ref/out overload whose label ends in "(static)".
 */
using System;
using Microsoft.Xna.Framework;
using TestVector4;

/// <summary>
/// Holds two independent static test sets. Neither keeps state between calls, so they can run in
/// either order.
/// </summary>
class Vector4Test {
    /// <summary>
    /// Each local declared without a value below is first written as the out argument of a ref/out
    /// overload, which is what makes it definitely assigned before it is checked. The numbering of
    /// the names skips numbers whose vectors are declared and initialised later, next to the test
    /// that uses them.
    /// </summary>
    public static void SetOne() {
        Console.WriteLine("Starting Vector4 test set one");
        Microsoft.Xna.Framework.Vector4 mv4base1 = new Microsoft.Xna.Framework.Vector4(1f, 2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv4base7;
        Microsoft.Xna.Framework.Vector4 mv4base8;
        Microsoft.Xna.Framework.Vector4 mv4base9;
        Microsoft.Xna.Framework.Vector4 mv4base10;
        Microsoft.Xna.Framework.Vector4 mv4base11;
        Microsoft.Xna.Framework.Vector4 mv4base12;
        Microsoft.Xna.Framework.Vector4 mv4base13;
        Microsoft.Xna.Framework.Vector4 mv4base14;
        Microsoft.Xna.Framework.Vector4 mv4base15;
        Microsoft.Xna.Framework.Vector4 mv4base16;
        Microsoft.Xna.Framework.Vector4 mv4base21;
        Microsoft.Xna.Framework.Vector4 mv4base22;
        Microsoft.Xna.Framework.Vector4 mv4base26;
        Microsoft.Xna.Framework.Vector4 mv4base27;
        Microsoft.Xna.Framework.Vector4 mv4base30;
        Microsoft.Xna.Framework.Vector4 mv4base31;
        Microsoft.Xna.Framework.Vector4 mv4base32;
        Microsoft.Xna.Framework.Vector4 mv4base33;
        Microsoft.Xna.Framework.Vector4 mv4base34;
        Microsoft.Xna.Framework.Vector4 mv4base35;
        Microsoft.Xna.Framework.Vector4 mv4base36;

        TestVector4.Vector4 kmv4base1 = new TestVector4.Vector4(1f, 2f, 3f, 4f);
        TestVector4.Vector4 kmv4base7;
        TestVector4.Vector4 kmv4base8;
        TestVector4.Vector4 kmv4base9;
        TestVector4.Vector4 kmv4base10;
        TestVector4.Vector4 kmv4base11;
        TestVector4.Vector4 kmv4base12;
        TestVector4.Vector4 kmv4base13;
        TestVector4.Vector4 kmv4base14;
        TestVector4.Vector4 kmv4base15;
        TestVector4.Vector4 kmv4base16;
        TestVector4.Vector4 kmv4base21;
        TestVector4.Vector4 kmv4base22;
        TestVector4.Vector4 kmv4base26;
        TestVector4.Vector4 kmv4base27;
        TestVector4.Vector4 kmv4base30;
        TestVector4.Vector4 kmv4base31;
        TestVector4.Vector4 kmv4base32;
        TestVector4.Vector4 kmv4base33;
        TestVector4.Vector4 kmv4base34;
        TestVector4.Vector4 kmv4base35;
        TestVector4.Vector4 kmv4base36;

        // Passes the ToString results as strings, so the two types must produce the same text
        // format and not just equal components.
        TestStructure.check("Constructor", mv4base1, kmv4base1);
        TestStructure.check("ToString", mv4base1.ToString(), kmv4base1.ToString());

        // Builds both types from a Vector3 plus a w component. The single-float constructor below
        // sets all four components to 4.
        TestStructure.check("Constructor", new Microsoft.Xna.Framework.Vector4(new Vector3(1f, 2f, 3f), 4f), new TestVector4.Vector4(new Microsoft.Xna.Framework.Vector3(1f, 2f, 3f), 4f));
        TestStructure.check("Constructor", new Microsoft.Xna.Framework.Vector4(new Vector3(1f, 2f, 3f), 4f), new TestVector4.Vector4(new Microsoft.Xna.Framework.Vector3(1f, 2f, 3f), 4f));
        TestStructure.check("Constructor", new Microsoft.Xna.Framework.Vector4(4), new TestVector4.Vector4(4));

        // Compares the static constants: Zero is (0,0,0,0), One is (1,1,1,1), and each Unit vector
        // has 1 in its own component only.
        TestStructure.check("Zero", Microsoft.Xna.Framework.Vector4.Zero, TestVector4.Vector4.Zero);
        TestStructure.check("One", Microsoft.Xna.Framework.Vector4.One, TestVector4.Vector4.One);
        TestStructure.check("UnitX", Microsoft.Xna.Framework.Vector4.UnitX, TestVector4.Vector4.UnitX);
        TestStructure.check("UnitY", Microsoft.Xna.Framework.Vector4.UnitY, TestVector4.Vector4.UnitY);
        TestStructure.check("UnitZ", Microsoft.Xna.Framework.Vector4.UnitZ, TestVector4.Vector4.UnitZ);
        TestStructure.check("UnitW", Microsoft.Xna.Framework.Vector4.UnitW, TestVector4.Vector4.UnitW);

        // Each of the next four vectors differs from (1,2,3,4) in exactly one component (x, y, z,
        // w in turn), and the fifth differs in all four. Equals should give true only for the
        // self-comparison and false for every one of these.
        mv4base7 = new Microsoft.Xna.Framework.Vector4(5f, 2f, 3f, 4f);
        mv4base8 = new Microsoft.Xna.Framework.Vector4(1f, -1f, 3f, 4f);
        mv4base9 = new Microsoft.Xna.Framework.Vector4(1f, 2f, 9f, 4f);
        mv4base10 = new Microsoft.Xna.Framework.Vector4(1f, 2f, 3f, 8f);
        mv4base11 = new Microsoft.Xna.Framework.Vector4(5f, 4f, 9f, 7f);

        kmv4base7 = new TestVector4.Vector4(5f, 2f, 3f, 4f);
        kmv4base8 = new TestVector4.Vector4(1f, -1f, 3f, 4f);
        kmv4base9 = new TestVector4.Vector4(1f, 2f, 9f, 4f);
        kmv4base10 = new TestVector4.Vector4(1f, 2f, 3f, 8f);
        kmv4base11 = new TestVector4.Vector4(5f, 4f, 9f, 7f);

        TestStructure.check("Equals", mv4base1.Equals(mv4base1), kmv4base1.Equals(kmv4base1));
        TestStructure.check("Equals", mv4base1.Equals(mv4base7), kmv4base1.Equals(kmv4base7));
        TestStructure.check("Equals", mv4base1.Equals(mv4base8), kmv4base1.Equals(kmv4base8));
        TestStructure.check("Equals", mv4base1.Equals(mv4base9), kmv4base1.Equals(kmv4base9));
        TestStructure.check("Equals", mv4base1.Equals(mv4base10), kmv4base1.Equals(kmv4base10));
        TestStructure.check("Equals", mv4base1.Equals(mv4base11), kmv4base1.Equals(kmv4base11));

        // For (1,2,3,4), LengthSquared is 1+4+9+16 = 30 and Length is √30 ≈ 5.477, so any mismatch
        // isolates either the sum of squares or the square root.
        TestStructure.check("Length", mv4base1.Length(), kmv4base1.Length());
        TestStructure.check("LengthSquared", mv4base1.LengthSquared(), kmv4base1.LengthSquared());
        // The difference between (1,2,3,4) and (5,4,9,7) is (4,2,6,3), so DistanceSquared is
        // 16+4+36+9 = 65 and Distance is √65 ≈ 8.062.
        TestStructure.check("Distance", Microsoft.Xna.Framework.Vector4.Distance(mv4base1, mv4base11), TestVector4.Vector4.Distance(kmv4base1, kmv4base11));
        float mf1;
        float kf1;
        // The ref/out overload writes into a separate float, so it is tested independently of the
        // value-returning call above.
        Microsoft.Xna.Framework.Vector4.Distance(ref mv4base1, ref mv4base11, out mf1);
        TestVector4.Vector4.Distance(ref kmv4base1, ref kmv4base11, out kf1);
        TestStructure.check("Distance (static)", mf1, kf1);

        TestStructure.check("DistanceSquared", Microsoft.Xna.Framework.Vector4.DistanceSquared(mv4base1, mv4base11), TestVector4.Vector4.DistanceSquared(kmv4base1, kmv4base11));
        float mf2;
        float kf2;
        Microsoft.Xna.Framework.Vector4.DistanceSquared(ref mv4base1, ref mv4base11, out mf2);
        TestVector4.Vector4.DistanceSquared(ref kmv4base1, ref kmv4base11, out kf2);
        TestStructure.check("DistanceSquared (static)", mf2, kf2);

        // Dot of (1,2,3,4) and (5,4,9,7) is 5+8+27+28 = 68.
        TestStructure.check("Dot", Microsoft.Xna.Framework.Vector4.Dot(mv4base1, mv4base11), TestVector4.Vector4.Dot(kmv4base1, kmv4base11));
        float mf3;
        float kf3;
        Microsoft.Xna.Framework.Vector4.Dot(ref mv4base1, ref mv4base11, out mf3);
        TestVector4.Vector4.Dot(ref kmv4base1, ref kmv4base11, out kf3);
        TestStructure.check("Dot (static)", mf3, kf3);

        // The vector (5,2,3,4) has length √54 ≈ 7.348, so every normalized component is the input
        // divided by that.
        mv4base12 = new Microsoft.Xna.Framework.Vector4(5f, 2f, 3f, 4f);
        kmv4base12 = new TestVector4.Vector4(5f, 2f, 3f, 4f);
        // The instance Normalize overwrites the vector in place. That is why both vectors are
        // rebuilt from literals before each of the following static forms.
        mv4base12.Normalize();
        kmv4base12.Normalize();
        TestStructure.check("Normalise", mv4base12, kmv4base12);

        mv4base12 = new Microsoft.Xna.Framework.Vector4(5f, 2f, 3f, 4f);
        kmv4base12 = new TestVector4.Vector4(5f, 2f, 3f, 4f);
        TestStructure.check("Normalise", Microsoft.Xna.Framework.Vector4.Normalize(mv4base12), TestVector4.Vector4.Normalize(kmv4base12));
		
        mv4base12 = new Microsoft.Xna.Framework.Vector4(5f, 2f, 3f, 4f);
        kmv4base12 = new TestVector4.Vector4(5f, 2f, 3f, 4f);
        // The initial values are overwritten by the out parameter, so they play no part in the
        // result.
        Microsoft.Xna.Framework.Vector4 mv4r1 = new Microsoft.Xna.Framework.Vector4();
        TestVector4.Vector4 kmv4r2 = new TestVector4.Vector4();
        Microsoft.Xna.Framework.Vector4.Normalize(ref mv4base12, out mv4r1);
        TestVector4.Vector4.Normalize(ref kmv4base12, out kmv4r2);
        TestStructure.check("Normalise (static)", mv4r1, kmv4r2);

        // The first pair lies entirely above (1,2,3,4) and the second entirely below it. Min
        // should then return (1,2,3,4) and (-1,-2,-3,-4), and Max (10,11,12,13) and (1,2,3,4), so
        // each side of the comparison is exercised.
        mv4base13 = new Microsoft.Xna.Framework.Vector4(10f, 11f, 12f, 13f);
        mv4base14 = new Microsoft.Xna.Framework.Vector4(-1f, -2f, -3f, -4f);

        kmv4base13 = new TestVector4.Vector4(10f, 11f, 12f, 13f);
        kmv4base14 = new TestVector4.Vector4(-1f, -2f, -3f, -4f);

        // Against (5,4,9,7), which exceeds (1,2,3,4) everywhere, Min should give (1,2,3,4) and Max
        // (5,4,9,7).
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector4.Min(mv4base1, mv4base11), TestVector4.Vector4.Min(kmv4base1, kmv4base11));
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector4.Min(mv4base1, mv4base13), TestVector4.Vector4.Min(kmv4base1, kmv4base13));
        TestStructure.check("Min", Microsoft.Xna.Framework.Vector4.Min(mv4base1, mv4base14), TestVector4.Vector4.Min(kmv4base1, kmv4base14));

        Microsoft.Xna.Framework.Vector4.Min(ref mv4base1, ref mv4base11, out mv4base15);
        TestVector4.Vector4.Min(ref kmv4base1, ref kmv4base11, out kmv4base15);
        TestStructure.check("Min (static)", mv4base15, kmv4base15);

        TestStructure.check("Max", Microsoft.Xna.Framework.Vector4.Max(mv4base1, mv4base11), TestVector4.Vector4.Max(kmv4base1, kmv4base11));
        TestStructure.check("Max", Microsoft.Xna.Framework.Vector4.Max(mv4base1, mv4base13), TestVector4.Vector4.Max(kmv4base1, kmv4base13));
        TestStructure.check("Max", Microsoft.Xna.Framework.Vector4.Max(mv4base1, mv4base14), TestVector4.Vector4.Max(kmv4base1, kmv4base14));

        Microsoft.Xna.Framework.Vector4.Max(ref mv4base1, ref mv4base11, out mv4base16);
        TestVector4.Vector4.Max(ref kmv4base1, ref kmv4base11, out kmv4base16);
        TestStructure.check("Max (static)", mv4base16, kmv4base16);

        // By position these are Clamp's bounds: mv4max (0,1,2,3) is the lower bound and mv4min
        // (5,6,7,8) the upper. The four test vectors are inside, all below, all above and mixed.
        // Expected results are (1,2,3,4), (0,1,2,3), (5,6,7,8), and (0,1,7,8) for (-1,-3,12,21).
        Microsoft.Xna.Framework.Vector4 mv4min = new Microsoft.Xna.Framework.Vector4(5f, 6f, 7f, 8f);
        Microsoft.Xna.Framework.Vector4 mv4max = new Microsoft.Xna.Framework.Vector4(0, 1f, 2f, 3f);
        Microsoft.Xna.Framework.Vector4 mv4base17 = new Microsoft.Xna.Framework.Vector4(1f, 2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv4base18 = new Microsoft.Xna.Framework.Vector4(-1f, -2f, -3f, -4f);
        Microsoft.Xna.Framework.Vector4 mv4base19 = new Microsoft.Xna.Framework.Vector4(10f, 11f, 12f, 13f);
        Microsoft.Xna.Framework.Vector4 mv4base20 = new Microsoft.Xna.Framework.Vector4(-1f, -3f, 12f, 21f);

        TestVector4.Vector4 kmv4min = new TestVector4.Vector4(5f, 6f, 7f, 8f);
        TestVector4.Vector4 kmv4max = new TestVector4.Vector4(0, 1f, 2f, 3f);
        TestVector4.Vector4 kmv4base17 = new TestVector4.Vector4(1f, 2f, 3f, 4f);
        TestVector4.Vector4 kmv4base18 = new TestVector4.Vector4(-1f, -2f, -3f, -4f);
        TestVector4.Vector4 kmv4base19 = new TestVector4.Vector4(10f, 11f, 12f, 13f);
        TestVector4.Vector4 kmv4base20 = new TestVector4.Vector4(-1f, -3f, 12f, 21f);


        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector4.Clamp(mv4base17, mv4max, mv4min), TestVector4.Vector4.Clamp(kmv4base17, kmv4max, kmv4min));
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector4.Clamp(mv4base18, mv4max, mv4min), TestVector4.Vector4.Clamp(kmv4base18, kmv4max, kmv4min));
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector4.Clamp(mv4base19, mv4max, mv4min), TestVector4.Vector4.Clamp(kmv4base19, kmv4max, kmv4min));
        TestStructure.check("Clamp", Microsoft.Xna.Framework.Vector4.Clamp(mv4base20, mv4max, mv4min), TestVector4.Vector4.Clamp(kmv4base20, kmv4max, kmv4min));

        // The ref/out form reuses the mixed case, so each component is clamped on a different
        // side.
        Microsoft.Xna.Framework.Vector4.Clamp(ref mv4base20, ref mv4max, ref mv4min, out mv4base21);
        TestVector4.Vector4.Clamp(ref kmv4base20, ref kmv4max, ref kmv4min, out kmv4base21);
        TestStructure.check("Clamp (static)", mv4base21, kmv4base21);

        // Amount 0 should return the first vector and 1 the second. At 0.34 the result is
        // (1,2,3,4) + 0.34·(4,2,6,3) = (2.36,2.68,5.04,5.02), subject to float rounding.
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector4.Lerp(mv4base1, mv4base11, 0), TestVector4.Vector4.Lerp(kmv4base1, kmv4base11, 0));
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector4.Lerp(mv4base1, mv4base11, 1), TestVector4.Vector4.Lerp(kmv4base1, kmv4base11, 1));
        TestStructure.check("Lerp", Microsoft.Xna.Framework.Vector4.Lerp(mv4base1, mv4base11, 0.34f), TestVector4.Vector4.Lerp(kmv4base1, kmv4base11, 0.34f));
        Microsoft.Xna.Framework.Vector4.Lerp(ref mv4base1, ref mv4base11, 0.34f, out mv4base22);
        TestVector4.Vector4.Lerp(ref kmv4base1, ref kmv4base11, 0.34f, out kmv4base22);
        TestStructure.check("Lerp (static)", mv4base22, kmv4base22);

        // The three corner vectors have non-integral w values, so rounding in the weighted sums
        // shows up in that component.
        Microsoft.Xna.Framework.Vector4 mv4base23 = new Microsoft.Xna.Framework.Vector4(-3f, -5f, -2f, -1.5f);
        Microsoft.Xna.Framework.Vector4 mv4base24 = new Microsoft.Xna.Framework.Vector4(1f, 2f, 3f, 1.8f);
        Microsoft.Xna.Framework.Vector4 mv4base25 = new Microsoft.Xna.Framework.Vector4(10f, 11f, 13f, 2.15f);

        TestVector4.Vector4 kmv4base23 = new TestVector4.Vector4(-3f, -5f, -2f, -1.5f);
        TestVector4.Vector4 kmv4base24 = new TestVector4.Vector4(1f, 2f, 3f, 1.8f);
        TestVector4.Vector4 kmv4base25 = new TestVector4.Vector4(10f, 11f, 13f, 2.15f);

        // Barycentric computes v1 + a·(v2−v1) + b·(v3−v1). The weights (0,0), (1,0) and (0,1)
        // should reproduce the three corners exactly, and (0.22,0.43) checks an interior point.
        TestStructure.check("Barycentric", Microsoft.Xna.Framework.Vector4.Barycentric(mv4base23, mv4base24, mv4base25, 0, 0), TestVector4.Vector4.Barycentric(kmv4base23, kmv4base24, kmv4base25, 0, 0));
        TestStructure.check("Barycentric", Microsoft.Xna.Framework.Vector4.Barycentric(mv4base23, mv4base24, mv4base25, 1, 0), TestVector4.Vector4.Barycentric(kmv4base23, kmv4base24, kmv4base25, 1, 0));
        TestStructure.check("Barycentric", Microsoft.Xna.Framework.Vector4.Barycentric(mv4base23, mv4base24, mv4base25, 0, 1), TestVector4.Vector4.Barycentric(kmv4base23, kmv4base24, kmv4base25, 0, 1));
        TestStructure.check("Barycentric", Microsoft.Xna.Framework.Vector4.Barycentric(mv4base23, mv4base24, mv4base25, 0.22f, 0.43f), TestVector4.Vector4.Barycentric(kmv4base23, kmv4base24, kmv4base25, 0.22f, 0.43f));
        Microsoft.Xna.Framework.Vector4.Barycentric(ref mv4base23, ref mv4base24, ref mv4base25, 0.22f, 0.43f, out mv4base26);
        TestVector4.Vector4.Barycentric(ref kmv4base23, ref kmv4base24, ref kmv4base25, 0.22f, 0.43f, out kmv4base26);
        TestStructure.check("Barycentric (static)", mv4base26, kmv4base26);

        // SmoothStep should return the endpoints at 0 and 1. At 0.227 the eased weight is t²(3−2t)
        // = 0.051529·2.546 ≈ 0.131, so x is about 1 + 4·0.131 ≈ 1.525.
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector4.SmoothStep(mv4base1, mv4base11, 0), TestVector4.Vector4.SmoothStep(kmv4base1, kmv4base11, 0));
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector4.SmoothStep(mv4base1, mv4base11, 1), TestVector4.Vector4.SmoothStep(kmv4base1, kmv4base11, 1));
        TestStructure.check("SmoothStep", Microsoft.Xna.Framework.Vector4.SmoothStep(mv4base1, mv4base11, 0.227f), TestVector4.Vector4.SmoothStep(kmv4base1, kmv4base11, 0.227f));
        Microsoft.Xna.Framework.Vector4.SmoothStep(ref mv4base1, ref mv4base11, 0.227f, out mv4base27);
        TestVector4.Vector4.SmoothStep(ref kmv4base1, ref kmv4base11, 0.227f, out kmv4base27);
        TestStructure.check("SmoothStep (static)", mv4base27, kmv4base27);

        // These two vectors are the outer control points for CatmullRom and the
        // tangents-or-positions for Hermite below, with (1,2,3,4) and (5,4,9,7) in the middle.
        Microsoft.Xna.Framework.Vector4 mv4base28 = new Microsoft.Xna.Framework.Vector4(-4f, -3f, -1f, -2f);
        Microsoft.Xna.Framework.Vector4 mv4base29 = new Microsoft.Xna.Framework.Vector4(10f, 21f, 31f, 11f);

        TestVector4.Vector4 kmv4base28 = new TestVector4.Vector4(-4f, -3f, -1f, -2f);
        TestVector4.Vector4 kmv4base29 = new TestVector4.Vector4(10f, 21f, 31f, 11f);

        // CatmullRom interpolates between its second and third arguments. Amount 0 should give
        // (1,2,3,4), amount 1 should give (5,4,9,7), and 0.592 checks the cubic in between.
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector4.CatmullRom(mv4base28, mv4base1, mv4base11, mv4base29, 0), TestVector4.Vector4.CatmullRom(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 0));
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector4.CatmullRom(mv4base28, mv4base1, mv4base11, mv4base29, 1), TestVector4.Vector4.CatmullRom(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 1));
        TestStructure.check("CatmullRom", Microsoft.Xna.Framework.Vector4.CatmullRom(mv4base28, mv4base1, mv4base11, mv4base29, 0.592f), TestVector4.Vector4.CatmullRom(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 0.592f));
        Microsoft.Xna.Framework.Vector4.CatmullRom(ref mv4base28, ref mv4base1, ref mv4base11, ref mv4base29, 0.592f, out mv4base30);
        TestVector4.Vector4.CatmullRom(ref kmv4base28, ref kmv4base1, ref kmv4base11, ref kmv4base29, 0.592f, out kmv4base30);
        TestStructure.check("CatmullRom (static)", mv4base30, kmv4base30);

        // Hermite takes position, tangent, position, tangent. Here (-4,-3,-1,-2) is the start
        // position, (1,2,3,4) the start tangent and (5,4,9,7) the end position. Amount 0 should
        // therefore give (-4,-3,-1,-2) rather than (1,2,3,4).
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector4.Hermite(mv4base28, mv4base1, mv4base11, mv4base29, 0), TestVector4.Vector4.Hermite(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 0));
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector4.Hermite(mv4base28, mv4base1, mv4base11, mv4base29, 1), TestVector4.Vector4.Hermite(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 1));
        TestStructure.check("Hermite", Microsoft.Xna.Framework.Vector4.Hermite(mv4base28, mv4base1, mv4base11, mv4base29, 0.592f), TestVector4.Vector4.Hermite(kmv4base28, kmv4base1, kmv4base11, kmv4base29, 0.592f));
        // Writes over the CatmullRom results held in the same pair of variables. This only works
        // because those results were already checked above.
        Microsoft.Xna.Framework.Vector4.Hermite(ref mv4base28, ref mv4base1, ref mv4base11, ref mv4base29, 0.592f, out mv4base30);
        TestVector4.Vector4.Hermite(ref kmv4base28, ref kmv4base1, ref kmv4base11, ref kmv4base29, 0.592f, out kmv4base30);
        TestStructure.check("Hermite (static)", mv4base30, kmv4base30);

        // The axis is normalized so it has unit length both in the rotation matrix and in the
        // quaternion built from it below.
        Microsoft.Xna.Framework.Vector3 mv3tr1 = new Microsoft.Xna.Framework.Vector3(2f, 1f, 2.33f);
        mv3tr1.Normalize();

        // XNA uses row vectors, so this product scales first, then rotates by 2.1 radians about
        // the axis, then translates.
        Microsoft.Xna.Framework.Matrix mmatr1 = Microsoft.Xna.Framework.Matrix.CreateScale(1.5f, 2f, 3f) * Microsoft.Xna.Framework.Matrix.CreateFromAxisAngle(mv3tr1, 2.1f)
            * Microsoft.Xna.Framework.Matrix.CreateTranslation(2.1f, 2.2f, 2.3f);
        // Built with the same factors through the unqualified Matrix name, and passed to every
        // TestVector4 transform as its matrix.
        Matrix kmatr1 = Matrix.CreateScale(1.5f, 2f, 3f) * Matrix.CreateFromAxisAngle(mv3tr1, 2.1f)
            * Matrix.CreateTranslation(2.1f, 2.2f, 2.3f);

        Microsoft.Xna.Framework.Vector2 mv2tr1 = new Microsoft.Xna.Framework.Vector2(5.1f, 3.2f);
        Microsoft.Xna.Framework.Vector3 mv3tr2 = new Microsoft.Xna.Framework.Vector3(2.4f, 4.3f, 1.77f);

        // Both sides receive the same XNA Vector2. Only the Vector4 result types differ, so the
        // test isolates how each type widens the 2D input through the matrix.
        TestStructure.check("Transform II", Microsoft.Xna.Framework.Vector4.Transform(mv2tr1, mmatr1), TestVector4.Vector4.Transform(mv2tr1, kmatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv2tr1, ref mmatr1, out mv4base31);
        TestVector4.Vector4.Transform(ref mv2tr1, ref kmatr1, out kmv4base31);
        TestStructure.check("Transform II(static)", mv4base31, kmv4base31);

        TestStructure.check("Transform III", Microsoft.Xna.Framework.Vector4.Transform(mv3tr2, mmatr1), TestVector4.Vector4.Transform(mv3tr2, kmatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv3tr2, ref mmatr1, out mv4base32);
        TestVector4.Vector4.Transform(ref mv3tr2, ref kmatr1, out kmv4base32);
        TestStructure.check("Transform III(static)", mv4base32, kmv4base32);

        // The w component of 0.3335 differs from 1, so the translation row of the matrix is scaled
        // by it in the Vector4 transform rather than added whole.
        Microsoft.Xna.Framework.Vector4 mv4tr1 = new Microsoft.Xna.Framework.Vector4(2.4f, 4.3f, 1.77f, 0.3335f);
        TestVector4.Vector4 kv4tr1 = new TestVector4.Vector4(2.4f, 4.3f, 1.77f, 0.3335f);

        TestStructure.check("Transform IV", Microsoft.Xna.Framework.Vector4.Transform(mv4tr1, mmatr1), TestVector4.Vector4.Transform(kv4tr1, kmatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv4tr1, ref mmatr1, out mv4base33);
        TestVector4.Vector4.Transform(ref kv4tr1, ref kmatr1, out kmv4base33);
        TestStructure.check("Transform IV(static)", mv4base33, kmv4base33);

        // With a unit axis, the vector part sin(2.3)·axis and the scalar part cos(2.3) give a
        // quaternion of length 1, because sin² + cos² = 1. The same quaternion object is passed to
        // both types' transforms.
        Microsoft.Xna.Framework.Quaternion mquatr1 = new Microsoft.Xna.Framework.Quaternion((float)Math.Sin(2.3F) * mv3tr1, (float)Math.Cos(2.3F));

        TestStructure.check("Transform IIquaternion", Microsoft.Xna.Framework.Vector4.Transform(mv2tr1, mquatr1), TestVector4.Vector4.Transform(mv2tr1, mquatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv2tr1, ref mquatr1, out mv4base34);
        TestVector4.Vector4.Transform(ref mv2tr1, ref mquatr1, out kmv4base34);
        TestStructure.check("Transform IIquaternion(static)", mv4base34, kmv4base34);

        TestStructure.check("Transform IIIquaternion", Microsoft.Xna.Framework.Vector4.Transform(mv3tr2, mquatr1), TestVector4.Vector4.Transform(mv3tr2, mquatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv3tr2, ref mquatr1, out mv4base35);
        TestVector4.Vector4.Transform(ref mv3tr2, ref mquatr1, out kmv4base35);
        TestStructure.check("Transform IIIquaternion(static)", mv4base35, kmv4base35);

        TestStructure.check("Transform IVquaternion", Microsoft.Xna.Framework.Vector4.Transform(mv4tr1, mquatr1), TestVector4.Vector4.Transform(kv4tr1, mquatr1));
        Microsoft.Xna.Framework.Vector4.Transform(ref mv4tr1, ref mquatr1, out mv4base36);
        TestVector4.Vector4.Transform(ref kv4tr1, ref mquatr1, out kmv4base36);
        TestStructure.check("Transform IVquaternion(static)", mv4base36, kmv4base36);

        // Four source vectors with mixed signs. The same values are built for both types so that
        // element i of each array matches.
        Microsoft.Xna.Framework.Vector4[] mva1 = new Microsoft.Xna.Framework.Vector4[] { 
                new Microsoft.Xna.Framework.Vector4(1f, 2f, 3f, 4f), 
                new Microsoft.Xna.Framework.Vector4(2f, 1f, 4f, 5f), 
                new Microsoft.Xna.Framework.Vector4(-1f, 5f, 7f, 11f), 
                new Microsoft.Xna.Framework.Vector4(-1f, -2f, -8f, -4f) };

        TestVector4.Vector4[] kva1 = new TestVector4.Vector4[] { 
                new TestVector4.Vector4(1f, 2f, 3f, 4f), 
                new TestVector4.Vector4(2f, 1f, 4f, 5f), 
                new TestVector4.Vector4(-1f, 5f, 7f, 11f), 
                new TestVector4.Vector4(-1f, -2f, -8f, -4f) };

        // Destinations are filled with Zero first so that every slot has a known value before the
        // transform writes into it.
        Microsoft.Xna.Framework.Vector4[] mva2 = new Microsoft.Xna.Framework.Vector4[mva1.Length];
        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        TestVector4.Vector4[] kva2 = new TestVector4.Vector4[kva1.Length];
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;

        // The whole-array overload transforms each source element into the destination slot with
        // the same index.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, ref mmatr1, mva2);
        TestVector4.Vector4.Transform(kva1, ref kmatr1, kva2);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform array[" + i + "]", mva2[i], kva2[i]);

        // Destinations are reset to Zero before every run. Otherwise a slot the next call does not
        // write would still hold the previous result and could hide a difference.
        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;

        // Repeats the whole-array transform with the quaternion in place of the matrix.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, ref mquatr1, mva2);
        TestVector4.Vector4.Transform(kva1, ref mquatr1, kva2);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform array quaternion[" + i + "]", mva2[i], kva2[i]);

        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;
        // Reads mva1[0..2] and writes them to destination indexes 1..3, so slot 0 must stay Zero.
        // The check loop covers all four slots, including the untouched one.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, 0, ref mmatr1, mva2, 1, 3);
        TestVector4.Vector4.Transform(kva1, 0, ref kmatr1, kva2, 1, 3);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform subarray[" + i + "]", mva2[i], kva2[i]);

        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;
        // Reads mva1[2] and mva1[3] into destination indexes 1 and 2, leaving slots 0 and 3 at
        // Zero on both sides.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, 2, ref mmatr1, mva2, 1, 2);
        TestVector4.Vector4.Transform(kva1, 2, ref kmatr1, kva2, 1, 2);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform subarray[" + i + "]", mva2[i], kva2[i]);

        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;
        // Same ranges as the matrix subarray case: source 0..2 into destination 1..3, this time
        // rotated by the quaternion.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, 0, ref mquatr1, mva2, 1, 3);
        TestVector4.Vector4.Transform(kva1, 0, ref mquatr1, kva2, 1, 3);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform subarray quaternion[" + i + "]", mva2[i], kva2[i]);

        for (int i = 0; i < mva1.Length; i++)
            mva2[i] = Microsoft.Xna.Framework.Vector4.Zero;
        for (int i = 0; i < kva1.Length; i++)
            kva2[i] = TestVector4.Vector4.Zero;
        // Source 2..3 into destination 1..2 with the quaternion. Slots 0 and 3 are expected to
        // remain Zero.
        Microsoft.Xna.Framework.Vector4.Transform(mva1, 2, ref mquatr1, mva2, 1, 2);
        TestVector4.Vector4.Transform(kva1, 2, ref mquatr1, kva2, 1, 2);
        for (int i = 0; i < kva1.Length; i++)
            TestStructure.check("Transform subarray quaternion[" + i + "]", mva2[i], kva2[i]);
    }

    /// <summary>
    /// Uses one fixed pair of inputs for every arithmetic form. Each method then runs as a
    /// value-returning call and as a ref/out call, and each operator once.
    /// </summary>
    public static void SetTwo() {
        Console.WriteLine("Starting Vector4 test set two");
        // The 1.4f component is not exactly representable in float, so sums, products and
        // quotients that involve it depend on both types rounding the same way.
        Microsoft.Xna.Framework.Vector4 mv41 = new Microsoft.Xna.Framework.Vector4(1.4f, 2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv42 = new Microsoft.Xna.Framework.Vector4(5f, 7f, -8f, 2f);
        Microsoft.Xna.Framework.Vector4 mvr1;
        Microsoft.Xna.Framework.Vector4 mvr2;
        Microsoft.Xna.Framework.Vector4 mvr3;
        Microsoft.Xna.Framework.Vector4 mvr4;
        Microsoft.Xna.Framework.Vector4 mvr5;
        Microsoft.Xna.Framework.Vector4 mvr6;
        Microsoft.Xna.Framework.Vector4 mvr7;

        TestVector4.Vector4 kmv41 = new TestVector4.Vector4(1.4f, 2f, 3f, 4f);
        TestVector4.Vector4 kmv42 = new TestVector4.Vector4(5f, 7f, -8f, 2f);
        TestVector4.Vector4 kmvr1;
        TestVector4.Vector4 kmvr2;
        TestVector4.Vector4 kmvr3;
        TestVector4.Vector4 kmvr4;
        TestVector4.Vector4 kmvr5;
        TestVector4.Vector4 kmvr6;
        TestVector4.Vector4 kmvr7;

        // Negating (1.4,2,3,4) should give (-1.4,-2,-3,-4).
        TestStructure.check("Negate", Microsoft.Xna.Framework.Vector4.Negate(mv41), TestVector4.Vector4.Negate(kmv41));
        Microsoft.Xna.Framework.Vector4.Negate(ref mv41, out mvr1);
        TestVector4.Vector4.Negate(ref kmv41, out kmvr1);
        TestStructure.check("Negate (static)", mvr1, kmvr1);


        // Componentwise, Add gives (6.4,9,-5,6) and Subtract gives (-3.6,-5,11,2).
        TestStructure.check("Add", Microsoft.Xna.Framework.Vector4.Add(mv41, mv42), TestVector4.Vector4.Add(kmv41, kmv42));
        Microsoft.Xna.Framework.Vector4.Add(ref mv41, ref mv42, out mvr2);
        TestVector4.Vector4.Add(ref kmv41, ref kmv42, out kmvr2);
        TestStructure.check("Add (static)", mvr2, kmvr2);


        TestStructure.check("Subtract", Microsoft.Xna.Framework.Vector4.Subtract(mv41, mv42), TestVector4.Vector4.Subtract(kmv41, kmv42));
        Microsoft.Xna.Framework.Vector4.Subtract(ref mv41, ref mv42, out mvr3);
        TestVector4.Vector4.Subtract(ref kmv41, ref kmv42, out kmvr3);
        TestStructure.check("Subtract (static)", mvr3, kmvr3);


        // Componentwise product: (1.4·5, 2·7, 3·−8, 4·2) = (7,14,-24,8).
        TestStructure.check("Multiply", Microsoft.Xna.Framework.Vector4.Multiply(mv41, mv42), TestVector4.Vector4.Multiply(kmv41, kmv42));
        Microsoft.Xna.Framework.Vector4.Multiply(ref mv41, ref mv42, out mvr4);
        TestVector4.Vector4.Multiply(ref kmv41, ref kmv42, out kmvr4);
        TestStructure.check("Multiply (static)", mvr4, kmvr4);

        // The value form scales by 2.22 but the ref/out form by 3.1. These two checks therefore
        // compare different results rather than one result reached two ways.
        TestStructure.check("Multiply", Microsoft.Xna.Framework.Vector4.Multiply(mv41, 2.22f), TestVector4.Vector4.Multiply(kmv41, 2.22f));
        Microsoft.Xna.Framework.Vector4.Multiply(ref mv41, 3.1f, out mvr5);
        TestVector4.Vector4.Multiply(ref kmv41, 3.1f, out kmvr5);
        TestStructure.check("Multiply (static)", mvr5, kmvr5);


        // No component of (5,7,-8,2) is zero, so every quotient is finite: about
        // (0.28,0.2857,-0.375,2).
        TestStructure.check("Divide", Microsoft.Xna.Framework.Vector4.Divide(mv41, mv42), TestVector4.Vector4.Divide(kmv41, kmv42));
        Microsoft.Xna.Framework.Vector4.Divide(ref mv41, ref mv42, out mvr6);
        TestVector4.Vector4.Divide(ref kmv41, ref kmv42, out kmvr6);
        TestStructure.check("Divide (static)", mvr6, kmvr6);

        // As with Multiply, the value form divides by 2.22 and the ref/out form by 3.1.
        TestStructure.check("Divide", Microsoft.Xna.Framework.Vector4.Divide(mv41, 2.22f), TestVector4.Vector4.Divide(kmv41, 2.22f));
        Microsoft.Xna.Framework.Vector4.Divide(ref mv41, 3.1f, out mvr7);
        TestVector4.Vector4.Divide(ref kmv41, 3.1f, out kmvr7);
        TestStructure.check("Divide (static)", mvr7, kmvr7);


        // Unary minus should agree with the Negate results checked above.
        TestStructure.check("Operator -", -mv41, -kmv41);
        // mv43 equals mv41 in every component, and each of the next four changes just one
        // component (x, y, z, w in turn). This way each component's part in equality is tested
        // separately.
        Microsoft.Xna.Framework.Vector4 mv43 = new Microsoft.Xna.Framework.Vector4(1.4f, 2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv44 = new Microsoft.Xna.Framework.Vector4(1.5f, 2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv45 = new Microsoft.Xna.Framework.Vector4(1.4f, 2.2f, 3f, 4f);
        Microsoft.Xna.Framework.Vector4 mv46 = new Microsoft.Xna.Framework.Vector4(1.4f, 2f, 5f, 4f);
        Microsoft.Xna.Framework.Vector4 mv47 = new Microsoft.Xna.Framework.Vector4(1.4f, 2f, 3f, 7f);

        TestVector4.Vector4 kmv43 = new TestVector4.Vector4(1.4f, 2f, 3f, 4f);
        TestVector4.Vector4 kmv44 = new TestVector4.Vector4(1.5f, 2f, 3f, 4f);
        TestVector4.Vector4 kmv45 = new TestVector4.Vector4(1.4f, 2.2f, 3f, 4f);
        TestVector4.Vector4 kmv46 = new TestVector4.Vector4(1.4f, 2f, 5f, 4f);
        TestVector4.Vector4 kmv47 = new TestVector4.Vector4(1.4f, 2f, 3f, 7f);

        // Expected true only for mv43 and false for the four single-component variants. The !=
        // checks below should give the exact opposite.
        TestStructure.check("Operator ==", mv41 == mv43, kmv41 == kmv43);
        TestStructure.check("Operator ==", mv41 == mv44, kmv41 == kmv44);
        TestStructure.check("Operator ==", mv41 == mv45, kmv41 == kmv45);
        TestStructure.check("Operator ==", mv41 == mv46, kmv41 == kmv46);
        TestStructure.check("Operator ==", mv41 == mv47, kmv41 == kmv47);

        TestStructure.check("Operator !=", mv41 != mv43, kmv41 != kmv43);
        TestStructure.check("Operator !=", mv41 != mv44, kmv41 != kmv44);
        TestStructure.check("Operator !=", mv41 != mv45, kmv41 != kmv45);
        TestStructure.check("Operator !=", mv41 != mv46, kmv41 != kmv46);
        TestStructure.check("Operator !=", mv41 != mv47, kmv41 != kmv47);

        // Binary operators should match the named methods: + gives (6.4,9,-5,6), - gives
        // (-3.6,-5,11,2), and * gives (7,14,-24,8).
        TestStructure.check("Operator +", mv41 + mv42, kmv41 + kmv42);
        TestStructure.check("Operator -", mv41 - mv42, kmv41 - kmv42);
        TestStructure.check("Operator *", mv41 * mv42, kmv41 * kmv42);
        // Scalar multiplication is tested with the scalar on each side: (1.4,2,3,4)·3 =
        // (4.2,6,9,12) and 5·(5,7,-8,2) = (25,35,-40,10).
        TestStructure.check("Operator *", mv41 * 3f, kmv41 * 3f);
        TestStructure.check("Operator *", 5f * mv42, 5f * kmv42);
        // Componentwise division matches Divide above, and dividing by 3.2 gives about
        // (0.4375,0.625,0.9375,1.25).
        TestStructure.check("Operator /", mv41 / mv42, kmv41 / kmv42);
        TestStructure.check("Operator /", mv41 / 3.2f, kmv41 / 3.2f);
    }
}
