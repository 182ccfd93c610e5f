/*
 * Exercises the XNA framework's Vector3 against the TestVector3.Vector3 type by computing each
 * operation on both from identical inputs and passing a label with the two results to
 * TestStructure.check. SetOne covers constructors, named constants, lengths and distances,
 * normalization, cross product, reflection, min, max and clamp, the interpolation helpers, and
 * matrix and quaternion transforms of single vectors and arrays. SetTwo covers multiply, divide,
 * negation and the overloaded operators. Both sides share the XNA Matrix, Quaternion and Vector2
 * values, so only the vector type differs between each pair. The two sets are independent and may
 * be called in either order.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

/// <summary>
/// Holds no state. Every local is built in matched pairs, an XNA value next to a TestVector3 value
/// with the same components, and each pair is used only within its own section.
/// </summary>
class Vector3Test {
    /// <summary>
    /// Runs the first group of comparisons. Locals such as crossResult and bcrosso are reused as
    /// out targets across sections, and each ref/out call fully overwrites them before the next
    /// check.
    /// </summary>
    public static void SetOne(){
        Console.WriteLine("Starting Vector3 test set one");
        TestStructure.check("Constructor (3 floats)",
            new Vector3(1, 2, 3),
            new TestVector3.Vector3(1, 2, 3));
        TestStructure.check("Constructor (1 float)",
            new Vector3(1.5f),
            new TestVector3.Vector3(1.5f));
        TestStructure.check("Constructor (Vector2, float)",
            new Vector3(new Vector2(2,1),3),
            new TestVector3.Vector3(new Vector2(2,1),3));
        // The named constants are compared directly. No arithmetic is involved, so any mismatch
        // here means a constant is defined differently.
        TestStructure.check("Zero", Vector3.Zero, TestVector3.Vector3.Zero);
        TestStructure.check("One", Vector3.One, TestVector3.Vector3.One);
        TestStructure.check("UnitX", Vector3.UnitX, TestVector3.Vector3.UnitX);
        TestStructure.check("UnitY", Vector3.UnitY, TestVector3.Vector3.UnitY);
        TestStructure.check("UnitZ", Vector3.UnitZ, TestVector3.Vector3.UnitZ);
        TestStructure.check("Up", Vector3.Up, TestVector3.Vector3.Up);
        TestStructure.check("Down", Vector3.Down, TestVector3.Vector3.Down);
        TestStructure.check("Right", Vector3.Right, TestVector3.Vector3.Right);
        TestStructure.check("Left", Vector3.Left, TestVector3.Vector3.Left);
        TestStructure.check("Forward", Vector3.Forward, TestVector3.Vector3.Forward);
        TestStructure.check("Backward", Vector3.Backward, TestVector3.Vector3.Backward);
        //methods
        var a = new Vector3(2, 5, 1);
        TestVector3.Vector3 aa = new TestVector3.Vector3(2, 5, 1);
        // Expected components are (1, 2.5, 0.5), with the scalar on the left-hand side of the
        // operator.
        TestStructure.check("* by scalar", .5f * a, .5f * aa);
        var b = new Vector3(.9f, .5f, .25f);
        TestVector3.Vector3 ab = new TestVector3.Vector3(.9f, .5f, .25f);
        // This divides component by component: (2/.9, 5/.5, 1/.25), which is about (2.222, 10, 4).
        TestStructure.check("/ by components", a / b, aa / ab);
        // Despite the label, this divides every component by the scalar .753.
        TestStructure.check("* by scalar", (a / .753f) , aa / .753f);
        var c = new Vector3(2, 5, 1);
        TestVector3.Vector3 ac = new TestVector3.Vector3(2, 5, 1);
        var d = new Vector3(2, 5, 2);
        TestVector3.Vector3 ad = new TestVector3.Vector3(2, 5, 2);
        var e = new Vector3(8, 7, 3);
        TestVector3.Vector3 ae = new TestVector3.Vector3(8, 7, 3);
        // d differs from c only in z, e differs in every component, and c is compared with itself.
        // This gives the cases false, false and true.
        TestStructure.check("Equals", (c.Equals(d)), (ac.Equals(ad)));
        TestStructure.check("Equals", (c.Equals(e)), (ac.Equals(ae)));
        TestStructure.check("Equals", (c.Equals(c)), (ac.Equals(ac)));
        // For c = (2,5,1), LengthSquared is 4+25+1 = 30 and Length is sqrt(30), about 5.477.
        TestStructure.check("Length", (c.Length()), (ac.Length()));
        TestStructure.check("LengthSquared", (c.LengthSquared()), (ac.LengthSquared()));
        // c-e = (-6,-2,-2), so the squared distance is 36+4+4 = 44 and the distance is about
        // 6.633.
        TestStructure.check("Distance", (Vector3.Distance(c,e)), (TestVector3.Vector3.Distance(ac,ae)));
        float distance, distance2;
        Vector3.Distance(ref c, ref e, out distance);
        // The test side is passed its arguments in the opposite order (ae, ac) from the XNA call.
        // The check therefore also depends on distance being symmetric, which holds because
        // negating a difference does not change its square.
        TestVector3.Vector3.Distance(ref ae, ref ac, out distance2);
        TestStructure.check("Distance (static)", distance, distance2);
        TestStructure.check("DistanceSquared", (Vector3.DistanceSquared(c,e)), (TestVector3.Vector3.DistanceSquared(ac,ae)));
        Vector3.DistanceSquared(ref c, ref e, out distance);
        TestVector3.Vector3.DistanceSquared(ref ae, ref ac, out distance2);
        TestStructure.check("DistanceSquared (static)", distance, distance2);
        // The dot product is 2*8 + 5*7 + 1*3 = 54. The swapped arguments in the ref form below
        // rely on the dot product being commutative.
        TestStructure.check("Dot", (Vector3.Dot(c,e)), (TestVector3.Vector3.Dot(ac,ae)));
        Vector3.Dot(ref c, ref e, out distance);
        TestVector3.Vector3.Dot(ref ae, ref ac, out distance2);
        TestStructure.check("Dot(static)", distance, distance2);
        var f = new Vector3(3,-1,5);
        TestVector3.Vector3 af = new TestVector3.Vector3(3, -1, 5);
        // The instance Normalize changes f and af in place, so the check compares the mutated
        // values. f becomes (3,-1,5)/sqrt(35).
        f.Normalize(); af.Normalize();
        TestStructure.check("Normalize", f, af);
        var g = new Vector3(3,-7,5);
        TestVector3.Vector3 ag = new TestVector3.Vector3(3, -7, 5);
        // The static form returns a new vector and leaves g unchanged. The result is
        // (3,-7,5)/sqrt(83).
        TestStructure.check("Normalize (function)", Vector3.Normalize(g), TestVector3.Vector3.Normalize(ag));
        var h = new Vector3(6,-7,5);
        TestVector3.Vector3 ah = new TestVector3.Vector3(6, -7, 5);
        Vector3 nnnvec;
        TestVector3.Vector3 nnnvec2;
        // The ref/out form writes h/|h|, with |h| = sqrt(110), into the out variable.
        Vector3.Normalize(ref h, out nnnvec);
        TestVector3.Vector3.Normalize(ref ah, out nnnvec2);
        TestStructure.check("Normalize (static)", nnnvec, nnnvec2);
        var cross1 = new Vector3(1,3,7);
        var cross2 = new Vector3(5,-2,4);
        TestVector3.Vector3 bcross1 = new TestVector3.Vector3(1,3,7);
        TestVector3.Vector3 bcross2 = new TestVector3.Vector3(5,-2,4);
        // (1,3,7) x (5,-2,4) = (3*4 - 7*-2, 7*5 - 1*4, 1*-2 - 3*5) = (26, 31, -17).
        TestStructure.check("Cross", Vector3.Cross(cross1,cross2), TestVector3.Vector3.Cross(bcross1,bcross2));
        Vector3 crossResult;
        Vector3.Cross(ref cross1, ref cross2, out crossResult);
        TestVector3.Vector3 bcrosso;
        TestVector3.Vector3.Cross(ref bcross1, ref bcross2, out bcrosso);
        TestStructure.check("Cross (static)", crossResult, bcrosso);
        //test reflect
        var normal = Vector3.Normalize(cross1);
        TestVector3.Vector3 bnormal = TestVector3.Vector3.Normalize(bcross1);
        TestStructure.check("Reflect",
            Vector3.Reflect(cross2, normal),
            TestVector3.Vector3.Reflect(bcross2,bnormal));
        Vector3.Reflect(ref cross2, ref normal, out crossResult);
        TestVector3.Vector3.Reflect(ref bcross2, ref bnormal, out bcrosso);
        TestStructure.check("Reflect (static)", crossResult, bcrosso);
        //min
        var min1 = new Vector3(1,2,3);
        var min2 = new Vector3(3,7,9);
        var min3 = new Vector3(-1,1,1);
        TestVector3.Vector3 bmin1 = new TestVector3.Vector3(1,2,3);
        TestVector3.Vector3 bmin2 = new TestVector3.Vector3(3,7,9);
        TestVector3.Vector3 bmin3 = new TestVector3.Vector3(-1,1,1);
        TestStructure.check("Min",
            Vector3.Min(min1, min2),
            TestVector3.Vector3.Min(bmin1,bmin2));
        TestStructure.check("Min",
            Vector3.Min(min3, min2),
            TestVector3.Vector3.Min(bmin3,bmin2));
        Vector3.Min(ref min1, ref min2, out crossResult);
        TestVector3.Vector3.Min(ref bmin1, ref bmin2, out bcrosso);
        TestStructure.check("Min (static)", crossResult, bcrosso);
        Vector3.Min(ref min3, ref min2, out crossResult);
        TestVector3.Vector3.Min(ref bmin3, ref bmin2, out bcrosso);
        TestStructure.check("Min (static)", crossResult, bcrosso);
        //max
        TestStructure.check("Max",
            Vector3.Max(min1, min2),
            TestVector3.Vector3.Max(bmin1,bmin2));
        TestStructure.check("Max",
            Vector3.Max(min3, min2),
            TestVector3.Vector3.Max(bmin3,bmin2));
        Vector3.Max(ref min1, ref min2, out crossResult);
        TestVector3.Vector3.Max(ref bmin1, ref bmin2, out bcrosso);
        TestStructure.check("Max (static)", crossResult, bcrosso);
        Vector3.Max(ref min3, ref min2, out crossResult);
        TestVector3.Vector3.Max(ref bmin3, ref bmin2, out bcrosso);
        TestStructure.check("Max (static)", crossResult, bcrosso);
        //clamp
        var  cv11 = new Vector3(1,2,4);
        var  cv12 = new Vector3(5,7,6);
        var  cv21 = new Vector3(0,1,5);
        var  cv22 = new Vector3(2,3,3);
        var  cv23 = new Vector3(6,7.5f,7);
        TestVector3.Vector3 bcv11 = new TestVector3.Vector3(1,2,4);
        TestVector3.Vector3 bcv12 = new TestVector3.Vector3(5,7,6);
        TestVector3.Vector3 bcv21 = new TestVector3.Vector3(0,1,5);
        TestVector3.Vector3 bcv22 = new TestVector3.Vector3(2,3,3);
        TestVector3.Vector3 bcv23 = new TestVector3.Vector3(6,7.5f,7);
        TestStructure.check("Clamp",
            Vector3.Clamp(cv21, cv11, cv12),
            TestVector3.Vector3.Clamp(bcv21, bcv11, bcv12));
        TestStructure.check("Clamp",
            Vector3.Clamp(cv22, cv11, cv12),
            TestVector3.Vector3.Clamp(bcv22, bcv11, bcv12));
        TestStructure.check("Clamp",
            Vector3.Clamp(cv23, cv11, cv12),
            TestVector3.Vector3.Clamp(bcv23, bcv11, bcv12));
        Vector3.Clamp(ref cv23, ref cv11, ref cv12, out crossResult);
        TestVector3.Vector3.Clamp(ref bcv23, ref bcv11, ref bcv12, out bcrosso);
        TestStructure.check("Clamp (static)", crossResult, bcrosso);
        //lerp
        var v1 = new Vector3(1,-1,3.5f);
        var v2 = new Vector3(5,3.5f,-1);
        TestVector3.Vector3 bv1 = new TestVector3.Vector3(1,-1,3.5f);
        TestVector3.Vector3 bv2 = new TestVector3.Vector3(5,3.5f,-1);
        // v1 + (v2-v1)*.625 = (1,-1,3.5) + (2.5, 2.8125, -2.8125) = (3.5, 1.8125, 0.6875).
        TestStructure.check("Lerp",
            Vector3.Lerp(v1,v2,.625f),
            TestVector3.Vector3.Lerp(bv1,bv2,.625f));
        Vector3.Lerp(ref v1, ref v2, .625f, out crossResult);
        TestVector3.Vector3.Lerp(ref bv1, ref bv2, .625f, out bcrosso);
        TestStructure.check("Lerp (static)", crossResult, bcrosso);
        //barycentric
        var bc1 = new Vector3(0, 1, 2);
        var bc2 = new Vector3(-2, 0, 1);
        var bc3 = new Vector3(3, -1, -0.5f);
        TestVector3.Vector3 bbc1 = new TestVector3.Vector3(0, 1, 2);
        TestVector3.Vector3 bbc2 = new TestVector3.Vector3(-2, 0, 1);
        TestVector3.Vector3 bbc3 = new TestVector3.Vector3(3, -1, -0.5f);
        // The weights .6 and .3 apply to bc2 and bc3, leaving 0.1 for bc1. The result is bc1 +
        // .6(bc2-bc1) + .3(bc3-bc1) = (-0.3, -0.2, 0.65).
        TestStructure.check("Barycentric",
            Vector3.Barycentric(bc1, bc2, bc3, .6f, .3f),
            TestVector3.Vector3.Barycentric(bbc1, bbc2, bbc3, .6f, .3f));
        Vector3.Barycentric(ref bc1, ref bc2, ref bc3, .6f, .3f, out crossResult);
        TestVector3.Vector3.Barycentric(ref bbc1, ref bbc2, ref bbc3, .6f, .3f, out bcrosso);
        TestStructure.check("Barycentric (static)", crossResult, bcrosso);
        //smoothstep
        var ss1 = new Vector3(1, -3, 9);
        var ss2 = new Vector3(5, -7, 10);
         TestVector3.Vector3 bss1 = new TestVector3.Vector3(1, -3, 9);
        TestVector3.Vector3 bss2 = new TestVector3.Vector3(5, -7, 10);
        // Amounts 0 and 1 check that the endpoints ss1 and ss2 are reproduced exactly.
        TestStructure.check("SmoothStep",
            Vector3.SmoothStep(ss1, ss2, 0),
            TestVector3.Vector3.SmoothStep(bss1,bss2,0));
        TestStructure.check("SmoothStep",
            Vector3.SmoothStep(ss1, ss2, 1),
            TestVector3.Vector3.SmoothStep(bss1,bss2,1));
        // The smoothstep weight at .342 is 3t² - 2t³, about 0.2709, so x is about 1 + 4*0.2709 =
        // 2.084.
        TestStructure.check("SmoothStep",
            Vector3.SmoothStep(ss1, ss2, .342f),
            TestVector3.Vector3.SmoothStep(bss1,bss2,.342f));
        Vector3.SmoothStep(ref ss1, ref ss2, .342f, out crossResult);
        TestVector3.Vector3.SmoothStep(ref bss1, ref bss2, .342f, out bcrosso);
        TestStructure.check("SmoothStep (static)", crossResult, bcrosso);
        //hermite
        var h1 = new Vector3(1,2,3);
        var h2 = new Vector3(2,2.5f,-1.1f);
        TestVector3.Vector3 bh1 = new TestVector3.Vector3(1,2,3);
        TestVector3.Vector3 bh2 = new TestVector3.Vector3(2,2.5f,-1.1f);
        // The arguments are position ss1, tangent h1, position ss2, tangent h2. At 0 and 1 the
        // curve must return ss1 and ss2.
        TestStructure.check("Hermite",
            Vector3.Hermite(ss1, h1, ss2, h2, 0),
            TestVector3.Vector3.Hermite(bss1,bh1,bss2,bh2,0));
        TestStructure.check("Hermite",
            Vector3.Hermite(ss1, h1, ss2, h2, 1),
            TestVector3.Vector3.Hermite(bss1,bh1,bss2,bh2,1));
        // At .5 the Hermite basis gives .5*(ss1+ss2) + .125*(h1-h2). For x this is 3 - .125 =
        // 2.875.
        TestStructure.check("Hermite",
            Vector3.Hermite(ss1, h1, ss2, h2, .5f),
            TestVector3.Vector3.Hermite(bss1,bh1,bss2,bh2,.5f));
        TestStructure.check("Hermite",
            Vector3.Hermite(ss1, h1, ss2, h2, .223f),
            TestVector3.Vector3.Hermite(bss1,bh1,bss2,bh2,.223f));
        Vector3.Hermite(ref ss1, ref h1, ref ss2, ref h2, .223f, out crossResult);
        TestVector3.Vector3.Hermite(ref bss1, ref bh1, ref bss2, ref bh2, .223f, out bcrosso);
        TestStructure.check("Hermite (static)", crossResult, bcrosso);
        //CatmullRom
        var c1 = new Vector3(1,9,6);
        var c2 = new Vector3(3,5,2);
        var c3 = new Vector3(5,2,1);
        var c4 = new Vector3(7,-1,4);
        TestVector3.Vector3 bcc1 = new TestVector3.Vector3(1, 9, 6);
        TestVector3.Vector3 bcc2 = new TestVector3.Vector3(3,5,2);
        TestVector3.Vector3 bcc3 = new TestVector3.Vector3(5,2,1);
        TestVector3.Vector3 bcc4 = new TestVector3.Vector3(7,-1,4);
        // A Catmull-Rom curve passes through the middle two points, so amounts 0 and 1 should
        // yield c2 = (3,5,2) and c3 = (5,2,1). The value .673 is an interior point.
        TestStructure.check("CatmullRom",
            Vector3.CatmullRom(c1, c2, c3, c4, 0),
            TestVector3.Vector3.CatmullRom(bcc1,bcc2,bcc3,bcc4,0));
        TestStructure.check("CatmullRom",
            Vector3.CatmullRom(c1, c2, c3, c4, 1),
            TestVector3.Vector3.CatmullRom(bcc1,bcc2,bcc3,bcc4,1));
        TestStructure.check("CatmullRom",
            Vector3.CatmullRom(c1, c2, c3, c4, .673f),
            TestVector3.Vector3.CatmullRom(bcc1,bcc2,bcc3,bcc4,.673f));
        Vector3.CatmullRom(ref c1, ref c2, ref c3, ref c4, .673f, out crossResult);
        TestVector3.Vector3.CatmullRom(ref bcc1, ref bcc2, ref bcc3, ref bcc4, .673f, out bcrosso);
        TestStructure.check("CatmullRom (static)", crossResult, bcrosso);
        //Transform
        var mat = new Microsoft.Xna.Framework.Matrix(1, 2,4,5, 9,6,3,1, 2, 2,2,2, 4, 3, 2, 1);
        // bmat is an XNA Matrix with the same sixteen values as mat. Only the vector type under
        // test differs between the two calls.
        Matrix bmat = new Matrix(1, 2,4,5, 9,6,3,1, 2, 2,2,2, 4, 3, 2, 1);
        var vmat = new Vector3(2,3,5);
        TestVector3.Vector3 bvmat = new TestVector3.Vector3(2,3,5);
        // In row-vector form, (2,3,5) maps to x = 2*1 + 3*9 + 5*2 + 4 = 43, y = 35 and z = 29. The
        // fourth row (4,3,2) is added as translation.
        TestStructure.check("Transform",
            Vector3.Transform(vmat, mat),
            TestVector3.Vector3.Transform(bvmat,bmat));
        Vector3.Transform(ref vmat, ref mat, out crossResult);
        TestVector3.Vector3.Transform(ref bvmat, ref bmat, out bcrosso);
        TestStructure.check("Transform (static)", crossResult, bcrosso);
        // TransformNormal drops the translation row, so the same input gives (39, 32, 27).
        TestStructure.check("TransformNormal",
            Vector3.TransformNormal(vmat, mat),
            TestVector3.Vector3.TransformNormal(bvmat,bmat));
        Vector3.TransformNormal(ref vmat, ref mat, out crossResult);
        TestVector3.Vector3.TransformNormal(ref bvmat, ref bmat, out bcrosso);
        TestStructure.check("TransformNormal (static)", crossResult, bcrosso);
        var vquat = new Vector3(1,2,3);
        vquat.Normalize();
        // Scaling the unit axis by sin(2.1) and setting w = cos(2.1) makes a unit quaternion,
        // since sin² + cos² = 1. It rotates by 4.2 radians about (1,2,3). The same quaternion is
        // passed to both implementations.
        var quat = new Quaternion(vquat*(float)System.Math.Sin(2.1f), (float)System.Math.Cos(2.1f));
        TestStructure.check("Transform quaternion", Vector3.Transform(vmat, quat),
            TestVector3.Vector3.Transform(bvmat,quat));
        Vector3.Transform(ref vmat, ref quat, out crossResult);
        TestVector3.Vector3.Transform(ref bvmat, ref quat, out bcrosso);
        TestStructure.check("Transform quaternion (static)", crossResult, bcrosso);
        var vin = new Vector3[4];
        vin[0] = new Vector3(1,2,3);
        vin[1] = new Vector3(2,1,4);
        vin[2] = new Vector3(-1,5,7);
        vin[3] = new Vector3(-1,-2,-8);

        TestVector3.Vector3[] bvin = new TestVector3.Vector3[4];
        bvin[0] = new TestVector3.Vector3(1,2,3);
        bvin[1] = new TestVector3.Vector3(2,1,4);
        bvin[2] = new TestVector3.Vector3(-1,5,7);
        bvin[3] = new TestVector3.Vector3(-1,-2,-8);
        // Output slots are explicitly set to Zero. The checks later walk every slot, so any slot
        // the call leaves unwritten is compared too.
        var vout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            vout[n] = Vector3.Zero;
        }
        var bvout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bvout[n] = TestVector3.Vector3.Zero;
        }
        // Each of the four input vectors is transformed into the slot with the same index in the
        // output array.
        Vector3.Transform(vin, ref mat, vout);
        TestVector3.Vector3.Transform(bvin, ref bmat, bvout);
        for (int n = 0; n < vin.Length; n++)
        {
            TestStructure.check("Transform array .. " + n, vout[n], bvout[n]);
        }
        var pout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            pout[n] = Vector3.Zero;
        }
        var bpout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bpout[n] = TestVector3.Vector3.Zero;
        }
        // The arguments are source, sourceIndex 1, matrix, destination, destinationIndex 0 and
        // length 2. vin[1] and vin[2] land in pout[0] and pout[1], while pout[2] and pout[3]
        // should stay zero.
        Vector3.Transform(vin, 1, ref mat, pout, 0, 2);
        TestVector3.Vector3.Transform(bvin, 1, ref bmat, bpout, 0, 2);
        for (int n = 0; n < pout.Length; n++)
        {
            TestStructure.check("Transform partial array .. " + n, pout[n], bpout[n]);
        }
        // vout and bvout are replaced with fresh arrays so that results from the previous array
        // call cannot carry over into this comparison.
        vout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            vout[n] = Vector3.Zero;
        }
        bvout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bvout[n] = TestVector3.Vector3.Zero;
        }
        Vector3.TransformNormal(vin, ref mat, vout);
        TestVector3.Vector3.TransformNormal(bvin, ref bmat, bvout);
        for (int n = 0; n < vin.Length; n++)
        {
            TestStructure.check("TransformNormal array .. " + n, vout[n], bvout[n]);
        }
        vout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            vout[n] = Vector3.Zero;
        }
        bvout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bvout[n] = TestVector3.Vector3.Zero;
        }
        // This is the same partial layout as the Transform call above: two normals from index 1 go
        // into index 0 onward. The loop bound uses pout.Length, which equals vout.Length at 4.
        Vector3.TransformNormal(vin, 1, ref mat, vout, 0, 2);
        TestVector3.Vector3.TransformNormal(bvin, 1, ref bmat, bvout, 0, 2);
        for (int n = 0; n < pout.Length; n++)
        {
            TestStructure.check("TransformNormal partial array .. " + n, vout[n], bvout[n]);
        }
        //array quaternion array

        vout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            vout[n] = Vector3.Zero;
        }
        bvout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bvout[n] = TestVector3.Vector3.Zero;
        }
        Vector3.Transform(vin, ref quat, vout);
        TestVector3.Vector3.Transform(bvin, ref quat, bvout);
        for (int n = 0; n < vin.Length; n++)
        {
            TestStructure.check("Transform array quaternion .." + n, vout[n], bvout[n]);
        }
        vout = new Vector3[vin.Length];
        for (int n = 0; n < vin.Length; n++)
        {
            vout[n] = Vector3.Zero;
        }
        bvout = new TestVector3.Vector3[bvin.Length];
        for (int n = 0; n < bvin.Length; n++)
        {
            bvout[n] = TestVector3.Vector3.Zero;
        }
        // This is the partial quaternion form. It rotates vin[1] and vin[2] into vout[0] and
        // vout[1], and the remaining two slots are checked to still be zero.
        Vector3.Transform(vin, 1, ref quat, vout, 0, 2);
        TestVector3.Vector3.Transform(bvin, 1, ref quat, bvout, 0, 2);
        for (int n = 0; n < vout.Length; n++)
        {
            TestStructure.check("Transform partial array quaternion .. " + n, vout[n], bvout[n]);
        }
        //negate
        var vn = new Vector3(1, 2, 3);
        var vn2 = new Vector3(3, -1, 5);
        TestVector3.Vector3 bvn = new TestVector3.Vector3(1, 2, 3);
        TestVector3.Vector3 bvn2 = new TestVector3.Vector3(3, -1, 5);
        // Negating (1,2,3) gives (-1,-2,-3).
        TestStructure.check("Negate", Vector3.Negate(vn), TestVector3.Vector3.Negate(bvn));
        Vector3.Negate(ref vn, out crossResult);
        TestVector3.Vector3.Negate(ref bvn, out bcrosso);
        TestStructure.check("Negate (static)", crossResult, bcrosso);
        //add
        TestStructure.check("Add", Vector3.Add(vn, vn2), TestVector3.Vector3.Add(bvn, bvn2));
        Vector3.Add(ref vn, ref vn2, out crossResult);
        TestVector3.Vector3.Add(ref bvn, ref bvn2, out bcrosso);
        TestStructure.check("Add (static)", crossResult, bcrosso);
        //subtract
        TestStructure.check("Subtract", Vector3.Subtract(vn, vn2), TestVector3.Vector3.Subtract(bvn,bvn2));
        Vector3.Subtract(ref vn, ref vn2, out crossResult);
        TestVector3.Vector3.Subtract(ref bvn, ref bvn2, out bcrosso);
        TestStructure.check("Subtract (static)", crossResult, bcrosso);
    }

    /// <summary>
    /// Runs the second group of comparisons, covering the multiply and divide helpers and the
    /// operator overloads. The out variables are declared up front and each is written once.
    /// </summary>
    public static void SetTwo(){
        Console.WriteLine("Starting Vector3 test set two");
        Vector3 mplys, dvds, mplyv, dvdv;
        TestVector3.Vector3 bmplys, bdvds, bmplyv, bdvdv;
        //multiply
        var m1 = new Vector3(1,2,3);
        var m2 = new Vector3(3,-1,5);
        TestVector3.Vector3 bm1 = new TestVector3.Vector3(1,2,3);
        TestVector3.Vector3 bm2 = new TestVector3.Vector3(3,-1,5);
        // The component-wise product of (1,2,3) and (3,-1,5) is (3,-2,15).
        TestStructure.check("Multiply", Vector3.Multiply(m1,m2), TestVector3.Vector3.Multiply(bm1,bm2));
        Vector3.Multiply(ref m1, ref m2, out mplyv);
        TestVector3.Vector3.Multiply(ref bm1, ref bm2, out bmplyv);
        TestStructure.check("Multiply (static)", mplyv, bmplyv);
        // Each component is scaled by 2.22, giving (2.22, 4.44, 6.66).
        TestStructure.check("Multiply (scalar)", Vector3.Multiply(m1,2.22f), TestVector3.Vector3.Multiply(bm1,2.22f));
        Vector3.Multiply(ref m1, 2.22f, out mplys);
        TestVector3.Vector3.Multiply(ref bm1, 2.22f, out bmplys);
        TestStructure.check("Multiply (scalar, static)", mplys, bmplys);
        // The component-wise quotient is (1/3, -2, 0.6). The divisor has no zero component.
        TestStructure.check("Divide", Vector3.Divide(m1, m2), TestVector3.Vector3.Divide(bm1, bm2));
        Vector3.Divide(ref m1, ref m2, out dvdv);
        TestVector3.Vector3.Divide(ref bm1, ref bm2, out bdvdv);
        TestStructure.check("Divide (static)", dvdv, bdvdv);
        // Each component is divided by 2.22. The result need not match multiplying by 1/2.22 bit
        // for bit.
        TestStructure.check("Divide (scalar)", Vector3.Divide(m1, 2.22f), TestVector3.Vector3.Divide(bm1, 2.22f));
        Vector3.Divide(ref m1, 2.22f, out dvds);
        TestVector3.Vector3.Divide(ref bm1, 2.22f, out bdvds);
        TestStructure.check("Divide (scalar, static)", dvds, bdvds);
        TestStructure.check("Unary -", -m1, -bm1);
        //stest comparison operators
        var o1 = new Vector3(4, 2, 3);
        var o2 = new Vector3(1, 4, 3);
        var o3 = new Vector3(1, 2, 4);
        TestVector3.Vector3 p1 = new TestVector3.Vector3(4,2,3);
        TestVector3.Vector3 p2 = new TestVector3.Vector3(1,4,3);
        TestVector3.Vector3 p3 = new TestVector3.Vector3(1,2,4);
        TestStructure.check("==", (m1 == o1), (bm1 == p1));
        TestStructure.check("==", (m1 == o2), (bm1 == p2));
        TestStructure.check("==", (m1 == o3), (bm1 == p3));
        // m2 differs from m1 in every component, while m1 compared with itself is the true case.
        // The != checks below repeat the same five pairs.
        TestStructure.check("==", (m1 == m2), (bm1 == bm2));
        TestStructure.check("==", (m1 == m1), (bm1 == bm1));
        TestStructure.check("!=", (m1 != o1), (bm1 != p1));
        TestStructure.check("!=", (m1 != o2), (bm1 != p2));
        TestStructure.check("!=", (m1 != o3), (bm1 != p3));
        TestStructure.check("!=", (m1 != m2), (bm1 != bm2));
        TestStructure.check("!=", (m1 != m1), (bm1 != bm1));
        // The + and - operators should match Add and Subtract: (4,1,8) and (-2,3,-2).
        TestStructure.check("+", m1 + m2,  bm1 + bm2);
        TestStructure.check("-", m1 - m2,  bm1 - bm2);
        // Vector times vector is component-wise (3,-2,15). Vector times 3.1 is (3.1, 6.2, 9.3),
        // with the scalar on the right rather than on the left as tested in SetOne.
        TestStructure.check("*", m1 * m2, bm1 * bm2);
        TestStructure.check("*", m1 * 3.1f, bm1 * 3.1f);
    }
}
