/*
 * Runs the same quaternion operations on Microsoft.Xna.Framework.Quaternion and on
 * TestQuaternion.Quaternion with identical inputs, and passes each pair of results to
 * TestStructure.check under a label. SetOne runs top to bottom with no branching. Each labelled
 * section sets up its own inputs before the calls it checks. This matters because the instance
 * Normalize and Conjugate calls change their variables in place, and several locals are reused as
 * out targets later on.
 */
using Microsoft.Xna.Framework;
class QuaternionTest
{
    public static void SetOne()
    {
        System.Console.WriteLine("Starting Vector4 test set one"); // This is just to have some feedback that the test is running, in case a test goes wrong.
        Microsoft.Xna.Framework.Quaternion quat;

        quat = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 4);
        Microsoft.Xna.Framework.Quaternion quatFromVector = new Microsoft.Xna.Framework.Quaternion(new Microsoft.Xna.Framework.Vector3(1, 2, 3), 4);

        Microsoft.Xna.Framework.Quaternion q, q1, q2, q3, q4, q_initEmpty, q_init;
        // The TestQuaternion side mirrors each XNA value with the same components, so both types
        // start from (1,2,3,4) and from the vector form (1,2,3) plus w=4.
        TestQuaternion.Quaternion quat1 = new TestQuaternion.Quaternion(1, 2, 3, 4);
        TestQuaternion.Quaternion quat1FromVector = new TestQuaternion.Quaternion(new Microsoft.Xna.Framework.Vector3(1, 2, 3), 4);

        TestStructure.check("Constructor", quat, quat1);
        TestStructure.check("Constructor", quatFromVector, quat1FromVector);
        TestStructure.check("ToString", quat.ToString(), quat1.ToString());
        TestStructure.check("Identity", Microsoft.Xna.Framework.Quaternion.Identity, TestQuaternion.Quaternion.Identity);

        // Each of q..q3 differs from (1,2,3,4) in exactly one component, and q4 differs in all
        // four. The Equals checks below therefore expect false for each of them, while quat
        // against quatFromVector has equal components and expects true.
        q = new Microsoft.Xna.Framework.Quaternion(9, 2, 3, 4);
        q1 = new Microsoft.Xna.Framework.Quaternion(1, 7, 3, 4);
        q2 = new Microsoft.Xna.Framework.Quaternion(1, 2, 8, 4);
        q3 = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 10);
        q4 = new Microsoft.Xna.Framework.Quaternion(-1, -4, 2, 5);
        TestQuaternion.Quaternion qq = new TestQuaternion.Quaternion(9, 2, 3, 4);
        TestQuaternion.Quaternion qq1 = new TestQuaternion.Quaternion(1, 7, 3, 4);
        TestQuaternion.Quaternion qq2 = new TestQuaternion.Quaternion(1, 2, 8, 4);
        TestQuaternion.Quaternion qq3 = new TestQuaternion.Quaternion(1, 2, 3, 10);
        TestQuaternion.Quaternion qq4 = new TestQuaternion.Quaternion(-1, -4, 2, 5);

        // Test Equals
        TestStructure.check("Equals", quat.Equals(quatFromVector), quat1.Equals(quat1FromVector));
        TestStructure.check("Equals", quat.Equals(q), quat1.Equals(qq));
        TestStructure.check("Equals", quat.Equals(q1), quat1.Equals(qq1));
        TestStructure.check("Equals", quat.Equals(q2), quat1.Equals(qq2));
        TestStructure.check("Equals", quat.Equals(q3), quat1.Equals(qq3));
        TestStructure.check("Equals", quat.Equals(q4), quat1.Equals(qq4));

        // Test LengthSquared
        TestStructure.check("LengthSquared", quat.LengthSquared(), quat1.LengthSquared());

        // Test Length
        TestStructure.check("Length", quat.Length(), quat1.Length());

        // Test Normalize
        q_init = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 4);
        q_init.Normalize();
        TestQuaternion.Quaternion quat1_init = new TestQuaternion.Quaternion(1, 2, 3, 4);
        quat1_init.Normalize();
        TestStructure.check("Normalize", q_init, quat1_init);
        // Test Normalize (static)
        q_init = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 4);
        quat1_init = new TestQuaternion.Quaternion(1, 2, 3, 4);
        // The ref/out overload leaves q_init unchanged and writes the unit quaternion into
        // q_initEmpty, which later sections reuse as an output slot.
        Microsoft.Xna.Framework.Quaternion.Normalize(ref q_init, out q_initEmpty);
        TestQuaternion.Quaternion quat1_initEmptyPosition;
        TestQuaternion.Quaternion.Normalize(ref quat1_init, out quat1_initEmptyPosition);
        TestStructure.check("Normalize (static)", q_initEmpty, quat1_initEmptyPosition);

        // Test Conjugate
        q_init = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 4);
        quat1_init = new TestQuaternion.Quaternion(1, 2, 3, 4);
        q_init.Conjugate();
        quat1_init.Conjugate();
        TestStructure.check("Conjugate", q_init, quat1_init);

        // Test Conjugate (static)
        q_init = new Microsoft.Xna.Framework.Quaternion(1, 2, 3, 4);
        quat1_init = new TestQuaternion.Quaternion(1, 2, 3, 4);
        TestStructure.check("Conjugate", Microsoft.Xna.Framework.Quaternion.Conjugate(q_init), TestQuaternion.Quaternion.Conjugate(quat1_init));
        Microsoft.Xna.Framework.Quaternion.Conjugate(ref q_init, out q_initEmpty);
        TestQuaternion.Quaternion.Conjugate(ref quat1_init, out quat1_initEmptyPosition);
        TestStructure.check("Conjugate (static)", q_initEmpty, quat1_initEmptyPosition);

        // Test Inverse (static)
        TestStructure.check("Inverse", Microsoft.Xna.Framework.Quaternion.Inverse(quat), TestQuaternion.Quaternion.Inverse(quat1));
        Microsoft.Xna.Framework.Quaternion.Inverse(ref quat, out q_init);
        TestQuaternion.Quaternion.Inverse(ref quat1, out quat1_init);
        TestStructure.check("Inverse (static)", q_init, quat1_init);

        Microsoft.Xna.Framework.Quaternion q_tester;
        TestQuaternion.Quaternion quat1_tester;

        // Test CreateFromAxisAngle
        // We might need to normalize this one.
        Microsoft.Xna.Framework.Vector3 axisRotTestNormalized = new Microsoft.Xna.Framework.Vector3(-7, 3, 5);
        Microsoft.Xna.Framework.Vector3 axisRotTestNormalized2 = Microsoft.Xna.Framework.Vector3.Normalize(axisRotTestNormalized);
        TestStructure.check("CreateFromAxisAngle", Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(axisRotTestNormalized, 2), TestQuaternion.Quaternion.CreateFromAxisAngle(axisRotTestNormalized, 2));
        TestStructure.check("CreateFromAxisAngle", Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(axisRotTestNormalized2, 2), TestQuaternion.Quaternion.CreateFromAxisAngle(axisRotTestNormalized2, 2));
        // Test CreateFromAxisAngle (static)
        Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(ref axisRotTestNormalized2, 2, out q_tester);
        TestQuaternion.Quaternion.CreateFromAxisAngle(ref axisRotTestNormalized2, 2, out quat1_tester);
        TestStructure.check("CreateFromAxisAngle (static)", q_tester, quat1_tester);

        // Test CreateFromYawPitchRoll
        TestStructure.check("CreateFromYawPitchRoll", Microsoft.Xna.Framework.Quaternion.CreateFromYawPitchRoll(2, 0, 0), TestQuaternion.Quaternion.CreateFromYawPitchRoll(2, 0, 0));
        TestStructure.check("CreateFromYawPitchRoll", Microsoft.Xna.Framework.Quaternion.CreateFromYawPitchRoll(0, 2, 0), TestQuaternion.Quaternion.CreateFromYawPitchRoll(0, 2, 0));
        TestStructure.check("CreateFromYawPitchRoll", Microsoft.Xna.Framework.Quaternion.CreateFromYawPitchRoll(0, 0, 2), TestQuaternion.Quaternion.CreateFromYawPitchRoll(0, 0, 2));
        TestStructure.check("CreateFromYawPitchRoll", Microsoft.Xna.Framework.Quaternion.CreateFromYawPitchRoll(1.3f, 2.1f, 0.7f), TestQuaternion.Quaternion.CreateFromYawPitchRoll(1.3f, 2.1f, 0.7f));
        // Test CreateFromYawPitchRoll (static)
        Microsoft.Xna.Framework.Quaternion.CreateFromYawPitchRoll(1.3f, 2.1f, 0.7f, out q_initEmpty);
        TestQuaternion.Quaternion.CreateFromYawPitchRoll(1.3f, 2.1f, 0.7f, out quat1_initEmptyPosition);
        TestStructure.check("CreateFromYawPitchRoll (static)", q_initEmpty, quat1_initEmptyPosition);

        // Test CreateFromRotationMatrix
        Microsoft.Xna.Framework.Matrix xnaMat = Microsoft.Xna.Framework.Matrix.CreateFromYawPitchRoll(1.4f, 2.2f, 1.8f);
        Matrix testMat = Matrix.CreateFromYawPitchRoll(1.4f, 2.2f, 1.8f);
        TestStructure.check("CreateFromRotationMatrix", Microsoft.Xna.Framework.Quaternion.CreateFromRotationMatrix(xnaMat), TestQuaternion.Quaternion.CreateFromRotationMatrix(testMat));

        Microsoft.Xna.Framework.Quaternion.CreateFromRotationMatrix(ref xnaMat, out q_tester);
        TestQuaternion.Quaternion.CreateFromRotationMatrix(ref testMat, out quat1_tester);
        TestStructure.check("CreateFromRotationMatrix", q_tester, quat1_tester);

        // Test Dot (static)
        float valFromXNAStruct, valFromTest;
        TestStructure.check("Dot", Microsoft.Xna.Framework.Quaternion.Dot(quat, q4), TestQuaternion.Quaternion.Dot(quat1, qq4));
        Microsoft.Xna.Framework.Quaternion.Dot(ref quat, ref q4, out valFromXNAStruct);
        TestQuaternion.Quaternion.Dot(ref quat1, ref qq4, out valFromTest);
        TestStructure.check("Dot (static)", valFromXNAStruct, valFromTest);

        // Test SLERP (static)
        Microsoft.Xna.Framework.Vector3 axisRotNorm1 = new Microsoft.Xna.Framework.Vector3(-7, 3, 5);
        axisRotNorm1.Normalize();
        Microsoft.Xna.Framework.Vector3 axisRotNorm2 = new Microsoft.Xna.Framework.Vector3(2, 2.1f, 1.7f);
        axisRotNorm2.Normalize();
        Microsoft.Xna.Framework.Quaternion q1_2_5 = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(axisRotNorm1, 2.1f);
        TestQuaternion.Quaternion qq1_2_5 = TestQuaternion.Quaternion.CreateFromAxisAngle(axisRotNorm1, 2.1f);
        // Same axis as q1_2_5 but an angle of 4.33 instead of 2.1, which gives the "same axis"
        // interpolation case. q1_2_20 uses a different axis and 5.2 radians for the "change axis"
        // case.
        Microsoft.Xna.Framework.Quaternion q1_2_10 = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(axisRotNorm1, 4.33f);
        TestQuaternion.Quaternion qq1_2_10 = TestQuaternion.Quaternion.CreateFromAxisAngle(axisRotNorm1, 4.33f);
        Microsoft.Xna.Framework.Quaternion q1_2_20 = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(axisRotNorm2, 5.2f);
        TestQuaternion.Quaternion qq1_2_20 = TestQuaternion.Quaternion.CreateFromAxisAngle(axisRotNorm2, 5.2f);
        // Amounts 0 and 1 check the endpoints, where the result should match the first and second
        // inputs. The 0.6554 amount checks a point in between.
        TestStructure.check("SLERP (same axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_10, 0), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_10, 0));
        TestStructure.check("SLERP (same axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_10, 1), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_10, 1));
        TestStructure.check("SLERP (same axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_10, 0.6554f), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_10, 0.6554f));
        TestStructure.check("SLERP (change axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_20, 0), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_20, 0));
        TestStructure.check("SLERP (change axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_20, 1), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_20, 1));
        TestStructure.check("SLERP (change axis)", Microsoft.Xna.Framework.Quaternion.Slerp(q1_2_5, q1_2_20, 0.695f), TestQuaternion.Quaternion.Slerp(qq1_2_5, qq1_2_20, 0.695f));

        // Test Operator *
        TestStructure.check("Operator *", quat * q4, quat1 * qq4);
    }
}
