/*
 * Runs the custom Matrix side by side with XNA's Matrix across arithmetic operators, direction
 * properties, factory methods and decomposition. Every check call hands TestStructure.check a
 * label first, the XNA result second and the custom result third. SetOne and SetTwo are
 * independent static methods, but within each one, locals built early (such as sequence, forward,
 * freePlane and ascending) are reused by later blocks, so removing or reordering a block can break
 * the checks after it. Most members are called twice with matching inputs, once through the
 * value-returning overload and once through the ref/out overload. Inputs target edge cases such as
 * zero matrices, non-unit vectors, negative scales and near-coincident billboard positions.
 */
using System;
using XnaMatrix = Microsoft.Xna.Framework.Matrix;
using XnaPlane = Microsoft.Xna.Framework.Plane;
using XnaQuaternion = Microsoft.Xna.Framework.Quaternion;
using XnaVector3 = Microsoft.Xna.Framework.Vector3;

namespace Seldario.Framework.Types
{
    /// <summary>
    /// Compares the custom Matrix type against the XNA matrix.
    /// </summary>
    internal class MatrixTest
    {
        /// <summary>
        /// First set of comparisons, running from construction and operators through billboards,
        /// axis-angle, single-axis rotation, scale, view, projection, reflection and shadow
        /// matrices; values such as sequence, altered, forward, objectPosition and freePlane are
        /// assigned once and read by several later blocks.
        /// </summary>
        public static void SetOne()
        {
            // XNA's constructor reads its sixteen arguments row by row (M11, M12, M13, M14, M21
            // ...), so here M11 = 1, M23 = 7 and M44 = 16; the custom matrix gets the same values
            // in the same order, and this pair feeds most operator checks below.
            XnaMatrix xnaSequence = new XnaMatrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            Matrix sequence = new Matrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            TestStructure.check("Construction", xnaSequence, sequence);

            // default gives XNA a matrix of sixteen zeros rather than the identity; this pair is
            // kept for the direction-property checks further down.
            XnaMatrix xnaEmpty = default(XnaMatrix);
            Matrix empty = default(Matrix);
            TestStructure.check("Default construction", xnaEmpty, empty);

            // Negation flips every element, so M11 becomes -1 and M44 becomes -16.
            XnaMatrix xnaNegated = -xnaSequence;
            Matrix negated = -sequence;
            TestStructure.check("Unary minus", xnaNegated, negated);

            // A second sequence, 17 to 32, that differs from sequence in every element; it is used
            // for subtraction and for the all-different equality cases.
            XnaMatrix xnaNext = new XnaMatrix(17f, 18f, 19f, 20f, 21f, 22f, 23f, 24f, 25f, 26f, 27f, 28f, 29f, 30f, 31f, 32f);
            Matrix next = new Matrix(17f, 18f, 19f, 20f, 21f, 22f, 23f, 24f, 25f, 26f, 27f, 28f, 29f, 30f, 31f, 32f);
            // Subtracting the negated sequence adds the original back: M11 = 17 - (-1) = 18 and
            // M44 = 32 - (-16) = 48.
            TestStructure.check("Subtraction", xnaNext - xnaNegated, next - negated);

            // Identical to next except for the seventh argument, which is M23 in XNA's row order
            // and is 2300 instead of 23, so exactly one element differs from next.
            XnaMatrix xnaAltered = new XnaMatrix(17f, 18f, 19f, 20f, 21f, 22f, 2300f, 24f, 25f, 26f, 27f, 28f, 29f, 30f, 31f, 32f);
            Matrix altered = new Matrix(17f, 18f, 19f, 20f, 21f, 22f, 2300f, 24f, 25f, 26f, 27f, 28f, 29f, 30f, 31f, 32f);
            // The three inequality cases cover every element different, one element different and
            // a matrix compared with itself, so XNA yields true, true and false.
            TestStructure.check("Inequality (all)", xnaSequence != xnaNext, sequence != next);
            TestStructure.check("Inequality (one)", xnaAltered != xnaNext, altered != next);
            TestStructure.check("Inequality (none)", xnaAltered != xnaAltered, altered != altered);
            // The equality cases mirror the inequality ones and give false, false and true in XNA;
            // the one-element case catches an == that compares only some of the elements.
            TestStructure.check("Equality (all)", xnaSequence == xnaNext, sequence == next);
            TestStructure.check("Equality (one)", xnaAltered == xnaNext, altered == next);
            TestStructure.check("Equality (none)", xnaAltered == xnaAltered, altered == altered);
            // Both operand orders are checked; scaling altered by 2 turns M11 into 34 and M23 into
            // 4600.
            TestStructure.check("Left scalar multiplication", 2f * xnaAltered, 2f * altered);
            TestStructure.check("Right scalar multiplication", xnaAltered * 2f, altered * 2f);
            // In next × altered, the large M23 of the right operand enters column 3 of every row
            // of the product, so an indexing slip in that column gives a large error.
            TestStructure.check("XNAMatrix multiplication", xnaNext * xnaAltered, next * altered);
            // Every element is divided by the scalar, so M11 = 17 / 23.45 ≈ 0.725.
            TestStructure.check("Divide by scalar", xnaNext / 23.45f, next / 23.45f);
            // XNA divides two matrices element by element rather than multiplying by an inverse:
            // M11 = 1 / 17 and M44 = 16 / 32 = 0.5.
            TestStructure.check("Divide corresponding", xnaSequence / xnaNext, sequence / next);

            // The direction properties read rows of the matrix; taken from the all-zero empty
            // matrix, each of them yields a zero vector.
            TestStructure.check("Backward", xnaEmpty.Backward, empty.Backward);
            TestStructure.check("Down", xnaEmpty.Down, empty.Down);
            TestStructure.check("Forward", xnaEmpty.Forward, empty.Forward);
            // Identity is static, so unlike the neighbouring property checks it is not read
            // through empty.
            TestStructure.check("Identity", XnaMatrix.Identity, Matrix.Identity);
            TestStructure.check("Left", xnaEmpty.Left, empty.Left);
            TestStructure.check("Right", xnaEmpty.Right, empty.Right);
            TestStructure.check("Translation", xnaEmpty.Translation, empty.Translation);
            TestStructure.check("Up", xnaEmpty.Up, empty.Up);

            // Element-wise sum of sequence and altered: M11 = 1 + 17 = 18 and M23 = 7 + 2300 =
            // 2307.
            TestStructure.check("Add", XnaMatrix.Add(xnaSequence, xnaAltered), Matrix.Add(sequence, altered));
            // The ref/out overloads write into uninitialised locals; comparing them after the
            // value-returning form runs the second code path with the same operands.
            XnaMatrix xnaSum;
            XnaMatrix.Add(ref xnaSequence, ref xnaAltered, out xnaSum);
            Matrix sum;
            Matrix.Add(ref sequence, ref altered, out sum);
            TestStructure.check("Add with result", xnaSum, sum);

            // Object at the origin, camera three units along +Z and +Y as up: the camera lies
            // straight in front, which is the simplest billboard case.
            TestStructure.check("CreateBillboard (front centre)",
                XnaMatrix.CreateBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null),
                Matrix.CreateBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null));
            // Same geometry with an up vector of length 10, so both implementations must treat a
            // non-unit up vector the same way.
            TestStructure.check("CreateBillboard (scaled up vector)",
                XnaMatrix.CreateBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 10f, 0f), null),
                Matrix.CreateBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 10f, 0f), null));
            // Object moved to (1, 2, 3) while the camera stays on the Z axis, so both the
            // translation row and a tilted facing direction come into play.
            TestStructure.check("CreateBillboard (moved position)",
                XnaMatrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(0f, 0f, 5f), new XnaVector3(0f, 1f, 0f), null),
                Matrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(0f, 0f, 5f), new XnaVector3(0f, 1f, 0f), null));
            // Camera at (12, 9, 7) sits off every axis with +Z as up, so the basis rows of the
            // result have components on more than one axis.
            TestStructure.check("CreateBillboard (angled)",
                XnaMatrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(12f, 9f, 7f), new XnaVector3(0f, 0f, 1f), null),
                Matrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(12f, 9f, 7f), new XnaVector3(0f, 0f, 1f), null));

            // (77, 88, -101) has length about 154.51 and normalises to roughly (0.498, 0.570,
            // -0.654); it is the camera forward supplied to the near-coincident billboard cases
            // below.
            XnaVector3 forward = new XnaVector3(77f, 88f, -101f);
            forward.Normalize();
            // The camera sits 0.005 from the object along X, a squared distance of 0.000025, below
            // XNA's 0.0001 cutoff, so the supplied forward replaces the direction between the two
            // positions.
            TestStructure.check("CreateBillboard (forward used)",
                XnaMatrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 0f, 1f), forward),
                Matrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 0f, 1f), forward));
            // An offset of 0.011 gives a squared distance of 0.000121, just above that cutoff, so
            // forward is passed but ignored and the tiny real offset decides the orientation;
            // together the two cases bracket the threshold.
            TestStructure.check("CreateBillboard (forward not used)",
                XnaMatrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.011f, 0f, 0f), new XnaVector3(0f, 0f, 1f), forward),
                Matrix.CreateBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.011f, 0f, 0f), new XnaVector3(0f, 0f, 1f), forward));

            // These three locals are also read by the constrained billboard ref overload further
            // down.
            XnaVector3 objectPosition = new XnaVector3(1f, 2f, 3f);
            XnaVector3 cameraPosition = new XnaVector3(12f, 9f, 7f);
            XnaVector3 cameraUp = new XnaVector3(0f, 0f, 1f);
            XnaMatrix xnaBillboard;
            // The ref/out overload gets the same inputs as the angled case, null forward included.
            XnaMatrix.CreateBillboard(ref objectPosition, ref cameraPosition, ref cameraUp, null, out xnaBillboard);
            Matrix billboard;
            Matrix.CreateBillboard(ref objectPosition, ref cameraPosition, ref cameraUp, null, out billboard);
            TestStructure.check("CreateBillboard (void)", xnaBillboard, billboard);

            // Constrained billboards turn only about the given axis; this first case mirrors the
            // front-centre billboard, using +Y as the axis and no forward vectors.
            TestStructure.check("CreateConstrainedBillboard (front centre)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null, null));
            // A rotate axis of length 10 instead of 1.
            TestStructure.check("CreateConstrainedBillboard (scaled axis)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 10f, 0f), null, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 10f, 0f), null, null));
            // The object at (1, 2, 3) and the camera at (0, 0, 3) are offset by (-1, -2, 0), which
            // has a component along the Y rotate axis.
            TestStructure.check("CreateConstrainedBillboard (moved position)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(0f, 0f, 3f), new XnaVector3(0f, 1f, 0f), null, null));
            // Camera at (2, 1, 3) viewed from an object at the origin, off every axis.
            TestStructure.check("CreateConstrainedBillboard (angled)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(2f, 1f, 3f), new XnaVector3(0f, 1f, 0f), null, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(0f, 0f, 0f), new XnaVector3(2f, 1f, 3f), new XnaVector3(0f, 1f, 0f), null, null));
            // The 0.005 offset is below the cutoff and no camera forward is given, so each
            // implementation falls back on its built-in default direction.
            TestStructure.check("CreateConstrainedBillboard (forward needed)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 1f, 0f), null, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 1f, 0f), null, null));
            // Same near-coincident positions, now with the normalised forward vector supplied.
            TestStructure.check("CreateConstrainedBillboard (forward used)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 1f, 0f), forward, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.005f, 0f, 0f), new XnaVector3(0f, 1f, 0f), forward, null));
            // An offset of 0.011 is past the cutoff, so the supplied forward is passed but not
            // used.
            TestStructure.check("CreateConstrainedBillboard (forward not used)",
                XnaMatrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.011f, 0f, 0f), new XnaVector3(0f, 1f, 0f), forward, null),
                Matrix.CreateConstrainedBillboard(new XnaVector3(1f, 2f, 3f), new XnaVector3(1f, 2f, 3f) + new XnaVector3(0.011f, 0f, 0f), new XnaVector3(0f, 1f, 0f), forward, null));

            // The Y axis for the ref overload, which reuses objectPosition (1, 2, 3) and
            // cameraPosition (12, 9, 7) from the billboard block.
            XnaVector3 rotateAxis = new XnaVector3(0f, 1f, 0f);
            XnaMatrix xnaConstrained;
            XnaMatrix.CreateConstrainedBillboard(ref objectPosition, ref cameraPosition, ref rotateAxis, null, null, out xnaConstrained);
            Matrix constrained;
            Matrix.CreateConstrainedBillboard(ref objectPosition, ref cameraPosition, ref rotateAxis, null, null, out constrained);
            TestStructure.check("CreateConstrainedBillboard (void)", xnaConstrained, constrained);

            // Positive and negative unit axes; rotating 2 radians about -X equals rotating -2
            // radians about +X, so these cases exercise the sign handling of each axis component.
            XnaVector3 unitX = new XnaVector3(1f, 0f, 0f);
            XnaVector3 negativeX = new XnaVector3(-1f, 0f, 0f);
            XnaVector3 unitY = new XnaVector3(0f, 1f, 0f);
            XnaVector3 negativeY = new XnaVector3(0f, -1f, 0f);
            XnaVector3 unitZ = new XnaVector3(0f, 0f, 1f);
            XnaVector3 negativeZ = new XnaVector3(0f, 0f, -1f);
            // With angle 2, cos ≈ -0.416 and sin ≈ 0.909, and these fill the rotated 2×2 block
            // while the row and column of the axis keep 1 on the diagonal.
            TestStructure.check("CreateFromAxisAngle (X)", XnaMatrix.CreateFromAxisAngle(unitX, 2f), Matrix.CreateFromAxisAngle(unitX, 2f));
            TestStructure.check("CreateFromAxisAngle (Y)", XnaMatrix.CreateFromAxisAngle(unitY, 2f), Matrix.CreateFromAxisAngle(unitY, 2f));
            TestStructure.check("CreateFromAxisAngle (Z)", XnaMatrix.CreateFromAxisAngle(unitZ, 2f), Matrix.CreateFromAxisAngle(unitZ, 2f));
            TestStructure.check("CreateFromAxisAngle (-X)", XnaMatrix.CreateFromAxisAngle(negativeX, 2f), Matrix.CreateFromAxisAngle(negativeX, 2f));
            TestStructure.check("CreateFromAxisAngle (-Y)", XnaMatrix.CreateFromAxisAngle(negativeY, 2f), Matrix.CreateFromAxisAngle(negativeY, 2f));
            TestStructure.check("CreateFromAxisAngle (-Z)", XnaMatrix.CreateFromAxisAngle(negativeZ, 2f), Matrix.CreateFromAxisAngle(negativeZ, 2f));

            // (2, 1, 3) has length √14 ≈ 3.742 and is normalised first because the axis-angle
            // formula assumes a unit axis.
            XnaVector3 freeAxis = new XnaVector3(2f, 1f, 3f);
            freeAxis.Normalize();
            TestStructure.check("CreateFromAxisAngle (free)", XnaMatrix.CreateFromAxisAngle(freeAxis, 3f), Matrix.CreateFromAxisAngle(freeAxis, 3f));
            XnaMatrix xnaAxisAngle;
            // The ref/out overload reuses negativeZ with angle 2.
            XnaMatrix.CreateFromAxisAngle(ref negativeZ, 2f, out xnaAxisAngle);
            Matrix axisAngle;
            Matrix.CreateFromAxisAngle(ref negativeZ, 2f, out axisAngle);
            TestStructure.check("CreateFromAxisAngle (void)", xnaAxisAngle, axisAngle);

            // Transposing swaps rows and columns, so the first row of the result is 1, 5, 9, 13.
            TestStructure.check("Transpose", XnaMatrix.Transpose(xnaSequence), Matrix.Transpose(sequence));
            XnaMatrix xnaTransposed;
            XnaMatrix.Transpose(ref xnaSequence, out xnaTransposed);
            Matrix transposed;
            Matrix.Transpose(ref sequence, out transposed);
            TestStructure.check("Transpose (void)", xnaTransposed, transposed);

            // Each single-axis rotation uses 2 radians and is checked through both overloads.
            TestStructure.check("CreateRotationX", XnaMatrix.CreateRotationX(2f), Matrix.CreateRotationX(2f));
            XnaMatrix xnaRotationX;
            XnaMatrix.CreateRotationX(2f, out xnaRotationX);
            Matrix rotationX;
            Matrix.CreateRotationX(2f, out rotationX);
            TestStructure.check("CreateRotationX (void)", xnaRotationX, rotationX);

            TestStructure.check("CreateRotationY", XnaMatrix.CreateRotationY(2f), Matrix.CreateRotationY(2f));
            XnaMatrix xnaRotationY;
            XnaMatrix.CreateRotationY(2f, out xnaRotationY);
            Matrix rotationY;
            Matrix.CreateRotationY(2f, out rotationY);
            TestStructure.check("CreateRotationY (void)", xnaRotationY, rotationY);

            TestStructure.check("CreateRotationZ", XnaMatrix.CreateRotationZ(2f), Matrix.CreateRotationZ(2f));
            XnaMatrix xnaRotationZ;
            XnaMatrix.CreateRotationZ(2f, out xnaRotationZ);
            Matrix rotationZ;
            Matrix.CreateRotationZ(2f, out rotationZ);
            TestStructure.check("CreateRotationZ (void)", xnaRotationZ, rotationZ);

            // A uniform scale of 7 puts 7 in M11, M22 and M33 and leaves M44 at 1.
            TestStructure.check("CreateScale", XnaMatrix.CreateScale(7f), Matrix.CreateScale(7f));
            XnaMatrix xnaScale;
            XnaMatrix.CreateScale(7f, out xnaScale);
            Matrix scale;
            Matrix.CreateScale(7f, out scale);
            TestStructure.check("CreateScale (void)", xnaScale, scale);

            // A per-axis scale with a negative X factor gives the diagonal -4, 2, 3, 1.
            XnaVector3 scales = new XnaVector3(-4f, 2f, 3f);
            TestStructure.check("CreateScale (vector)", XnaMatrix.CreateScale(scales), Matrix.CreateScale(scales));
            XnaMatrix xnaVectorScale;
            XnaMatrix.CreateScale(ref scales, out xnaVectorScale);
            Matrix vectorScale;
            Matrix.CreateScale(ref scales, out vectorScale);
            TestStructure.check("CreateScale (vector, void)", xnaVectorScale, vectorScale);

            // Three separate factors give the diagonal 7, 6, 5, 1.
            TestStructure.check("CreateScale (triple)", XnaMatrix.CreateScale(7f, 6f, 5f), Matrix.CreateScale(7f, 6f, 5f));
            XnaMatrix xnaTripleScale;
            XnaMatrix.CreateScale(7f, 6f, 5f, out xnaTripleScale);
            Matrix tripleScale;
            Matrix.CreateScale(7f, 6f, 5f, out tripleScale);
            TestStructure.check("CreateScale (triple, void)", xnaTripleScale, tripleScale);

            // XNA places the offset in the last row, so M41, M42 and M43 become 1, 2 and 3.
            XnaVector3 translation = new XnaVector3(1f, 2f, 3f);
            TestStructure.check("CreateTranslation (vector)", XnaMatrix.CreateTranslation(translation), Matrix.CreateTranslation(translation));

            // Camera at (1, 1, 1) looking at the origin with +Y up.
            TestStructure.check("CreateLookAt",
                XnaMatrix.CreateLookAt(new XnaVector3(1f, 1f, 1f), new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 1f, 0f)),
                Matrix.CreateLookAt(new XnaVector3(1f, 1f, 1f), new XnaVector3(0f, 0f, 0f), new XnaVector3(0f, 1f, 0f)));
            // The up vector (1, 1, 0) is neither unit length nor perpendicular to the view
            // direction (-5, -3, -10); their dot product is -8, so an orthogonal basis has to be
            // derived from it.
            TestStructure.check("CreateLookAt",
                XnaMatrix.CreateLookAt(new XnaVector3(5f, 3f, 10f), new XnaVector3(0f, 0f, 0f), new XnaVector3(1f, 1f, 0f)),
                Matrix.CreateLookAt(new XnaVector3(5f, 3f, 10f), new XnaVector3(0f, 0f, 0f), new XnaVector3(1f, 1f, 0f)));
            // With the target moved off the origin to (1, 7, 9), the view direction becomes (-4,
            // 4, -1).
            TestStructure.check("CreateLookAt",
                XnaMatrix.CreateLookAt(new XnaVector3(5f, 3f, 10f), new XnaVector3(1f, 7f, 9f), new XnaVector3(0f, 1f, 0f)),
                Matrix.CreateLookAt(new XnaVector3(5f, 3f, 10f), new XnaVector3(1f, 7f, 9f), new XnaVector3(0f, 1f, 0f)));

            // Inputs for the ref overload; lookUp (0, 1, 1) normalises to about (0, 0.707, 0.707).
            XnaVector3 eye = new XnaVector3(5f, 3f, 10f);
            XnaVector3 target = new XnaVector3(1f, 7f, 9f);
            XnaVector3 lookUp = new XnaVector3(0f, 1f, 1f);
            lookUp.Normalize();
            XnaMatrix xnaLookAt;
            XnaMatrix.CreateLookAt(ref eye, ref target, ref lookUp, out xnaLookAt);
            Matrix lookAt;
            Matrix.CreateLookAt(ref eye, ref target, ref lookUp, out lookAt);
            TestStructure.check("CreateLookAt (static)", xnaLookAt, lookAt);

            // The first argument is held fixed while aspect ratio, near and far vary; near 2 with
            // far 3 gives a very short depth range and near 1 with far 200 a long one.
            TestStructure.check("CreatePerspectiveFieldOfView", XnaMatrix.CreatePerspectiveFieldOfView(0.628318f, 1f, 2f, 3f), Matrix.CreatePerspectiveFieldOfView(0.628318f, 1f, 2f, 3f));
            TestStructure.check("CreatePerspectiveFieldOfView", XnaMatrix.CreatePerspectiveFieldOfView(0.628318f, 1f, 1f, 200f), Matrix.CreatePerspectiveFieldOfView(0.628318f, 1f, 1f, 200f));
            // Aspect ratios above and below 1, followed by a near plane pushed out to 14.
            TestStructure.check("CreatePerspectiveFieldOfView", XnaMatrix.CreatePerspectiveFieldOfView(0.628318f, 1.88f, 1f, 200f), Matrix.CreatePerspectiveFieldOfView(0.628318f, 1.88f, 1f, 200f));
            TestStructure.check("CreatePerspectiveFieldOfView", XnaMatrix.CreatePerspectiveFieldOfView(0.628318f, 0.88f, 14f, 200f), Matrix.CreatePerspectiveFieldOfView(0.628318f, 0.88f, 14f, 200f));
            XnaMatrix xnaFieldOfView;
            XnaMatrix.CreatePerspectiveFieldOfView(0.628318f, 0.88f, 14f, 200f, out xnaFieldOfView);
            Matrix fieldOfView;
            Matrix.CreatePerspectiveFieldOfView(0.628318f, 0.88f, 14f, 200f, out fieldOfView);
            TestStructure.check("CreatePerspectiveFieldOfView (static)", xnaFieldOfView, fieldOfView);

            // Builds a unit quaternion by hand from the axis (1, 2, 5) / √30 and angle 2: the
            // vector part is the axis × sin 1 ≈ the axis × 0.841 and the scalar part is cos 1 ≈
            // 0.540, a 2-radian rotation about that axis.
            XnaVector3 quaternionAxis = new XnaVector3(1f, 2f, 5f);
            quaternionAxis.Normalize();
            float quaternionAngle = 2f;
            float halfSin = (float)Math.Sin(quaternionAngle / 2f);
            float halfCos = (float)Math.Cos(quaternionAngle / 2f);
            XnaQuaternion axisRotation = new XnaQuaternion(quaternionAxis * halfSin, halfCos);
            // (5, 3, 7, 9) has length √164 ≈ 12.81 and is normalised so that it is a unit rotation
            // quaternion.
            XnaQuaternion freeRotation = new XnaQuaternion(5f, 3f, 7f, 9f);
            freeRotation.Normalize();
            // The identity quaternion, which maps to the identity matrix.
            XnaQuaternion noRotation = new XnaQuaternion(0f, 0f, 0f, 1f);
            TestStructure.check("CreateFromQuaternion", XnaMatrix.CreateFromQuaternion(axisRotation), Matrix.CreateFromQuaternion(axisRotation));
            TestStructure.check("CreateFromQuaternion", XnaMatrix.CreateFromQuaternion(freeRotation), Matrix.CreateFromQuaternion(freeRotation));
            TestStructure.check("CreateFromQuaternion (zero rotation)", XnaMatrix.CreateFromQuaternion(noRotation), Matrix.CreateFromQuaternion(noRotation));
            XnaMatrix xnaFromQuaternion;
            XnaMatrix.CreateFromQuaternion(ref freeRotation, out xnaFromQuaternion);
            Matrix fromQuaternion;
            Matrix.CreateFromQuaternion(ref freeRotation, out fromQuaternion);
            TestStructure.check("CreateFromQuaternion (static)", xnaFromQuaternion, fromQuaternion);
            XnaMatrix xnaFromIdentity;
            XnaMatrix.CreateFromQuaternion(ref noRotation, out xnaFromIdentity);
            Matrix fromIdentity;
            Matrix.CreateFromQuaternion(ref noRotation, out fromIdentity);
            TestStructure.check("CreateFromQuaternion (static, zero rotation)", xnaFromIdentity, fromIdentity);

            // Angles go in one at a time, then two, then all three, so an error in a single axis
            // can be told apart from an error in how the axes combine.
            TestStructure.check("CreateFromYawPitchRoll (roll)", XnaMatrix.CreateFromYawPitchRoll(1.5f, 0f, 0f), Matrix.CreateFromYawPitchRoll(1.5f, 0f, 0f));
            TestStructure.check("CreateFromYawPitchRoll (pitch)", XnaMatrix.CreateFromYawPitchRoll(0f, 1.6f, 0f), Matrix.CreateFromYawPitchRoll(0f, 1.6f, 0f));
            TestStructure.check("CreateFromYawPitchRoll (yaw)", XnaMatrix.CreateFromYawPitchRoll(0f, 0f, 1.3f), Matrix.CreateFromYawPitchRoll(0f, 0f, 1.3f));
            TestStructure.check("CreateFromYawPitchRoll (roll, pitch)", XnaMatrix.CreateFromYawPitchRoll(1.5f, 1.6f, 0f), Matrix.CreateFromYawPitchRoll(1.5f, 1.6f, 0f));
            TestStructure.check("CreateFromYawPitchRoll (roll, pitch, yaw)", XnaMatrix.CreateFromYawPitchRoll(1.5f, 1.6f, 1.3f), Matrix.CreateFromYawPitchRoll(1.5f, 1.6f, 1.3f));
            XnaMatrix xnaYawPitchRoll;
            XnaMatrix.CreateFromYawPitchRoll(1.5f, 1.6f, 1.3f, out xnaYawPitchRoll);
            Matrix yawPitchRoll;
            Matrix.CreateFromYawPitchRoll(1.5f, 1.6f, 1.3f, out yawPitchRoll);
            TestStructure.check("CreateFromYawPitchRoll (static)", xnaYawPitchRoll, yawPitchRoll);

            // The determinant of a diagonal matrix is the product of its diagonal: 5 × -3 × 2 × 4
            // = -120.
            XnaMatrix xnaDiagonal = new XnaMatrix(5f, 0f, 0f, 0f, 0f, -3f, 0f, 0f, 0f, 0f, 2f, 0f, 0f, 0f, 0f, 4f);
            Matrix diagonal = new Matrix(5f, 0f, 0f, 0f, 0f, -3f, 0f, 0f, 0f, 0f, 2f, 0f, 0f, 0f, 0f, 4f);
            TestStructure.check("Determinant", xnaDiagonal.Determinant(), diagonal.Determinant());
            // A dense matrix with mixed signs, whose determinant depends on the off-diagonal
            // elements, unlike the diagonal case.
            XnaMatrix xnaMixed = new XnaMatrix(5f, 7f, -2f, 9f, 1f, -4f, 3f, 6f, 4f, 5f, 3f, 2f, 7f, -3f, -9f, 6f);
            Matrix mixed = new Matrix(5f, 7f, -2f, 9f, 1f, -4f, 3f, 6f, 4f, 5f, 3f, 2f, 7f, -3f, -9f, 6f);
            TestStructure.check("Determinant", xnaMixed.Determinant(), mixed.Determinant());

            // XNA's CreatePerspective takes view width, height, near and far; across these cases
            // the near/far ratio runs from 1/10 to 14/200.
            TestStructure.check("CreatePerspective", XnaMatrix.CreatePerspective(5f, 4f, 1f, 10f), Matrix.CreatePerspective(5f, 4f, 1f, 10f));
            TestStructure.check("CreatePerspective", XnaMatrix.CreatePerspective(2f, 7f, 9f, 30f), Matrix.CreatePerspective(2f, 7f, 9f, 30f));
            TestStructure.check("CreatePerspective", XnaMatrix.CreatePerspective(5f, 4f, 1f, 200f), Matrix.CreatePerspective(5f, 4f, 1f, 200f));
            TestStructure.check("CreatePerspective", XnaMatrix.CreatePerspective(5f, 4f, 14f, 200f), Matrix.CreatePerspective(5f, 4f, 14f, 200f));
            XnaMatrix xnaPerspective;
            XnaMatrix.CreatePerspective(5f, 4f, 14f, 200f, out xnaPerspective);
            Matrix perspective;
            Matrix.CreatePerspective(5f, 4f, 14f, 200f, out perspective);
            TestStructure.check("CreatePerspective (static)", xnaPerspective, perspective);

            // Width and height 2 make the scale terms 2 / 2 = 1; near 1 and far 2 give M33 = 1 /
            // (1 - 2) = -1 and M43 = 1 / (1 - 2) = -1.
            TestStructure.check("CreateOrthographic", XnaMatrix.CreateOrthographic(2f, 2f, 1f, 2f), Matrix.CreateOrthographic(2f, 2f, 1f, 2f));
            // Fractional width and height with a distant depth range.
            TestStructure.check("CreateOrthographic", XnaMatrix.CreateOrthographic(1.75f, 4.25f, 44f, 100f), Matrix.CreateOrthographic(1.75f, 4.25f, 44f, 100f));
            XnaMatrix xnaOrthographic;
            XnaMatrix.CreateOrthographic(1.75f, 4.25f, 44f, 100f, out xnaOrthographic);
            Matrix orthographic;
            Matrix.CreateOrthographic(1.75f, 4.25f, 44f, 100f, out orthographic);
            TestStructure.check("CreateOrthographic (static)", xnaOrthographic, orthographic);

            // Left 2, right 5, bottom -3, top -1, near 21, far 33 describe a box away from the
            // origin, so the last row carries offsets such as M41 = (2 + 5) / (2 - 5) ≈ -2.333.
            TestStructure.check("CreateOrthographicOffCenter", XnaMatrix.CreateOrthographicOffCenter(2f, 5f, -3f, -1f, 21f, 33f), Matrix.CreateOrthographicOffCenter(2f, 5f, -3f, -1f, 21f, 33f));
            XnaMatrix xnaOrthographicOffCenter;
            XnaMatrix.CreateOrthographicOffCenter(2f, 5f, -3f, -1f, 21f, 33f, out xnaOrthographicOffCenter);
            Matrix orthographicOffCenter;
            Matrix.CreateOrthographicOffCenter(2f, 5f, -3f, -1f, 21f, 33f, out orthographicOffCenter);
            TestStructure.check("CreateOrthographicOffCenter (static)", xnaOrthographicOffCenter, orthographicOffCenter);

            // An off-centre frustum from 1 to 4 on X and from -5 to -2 on Y, with near 3 and far
            // 7, so neither range is centred on 0.
            TestStructure.check("CreatePerspectiveOffCenter", XnaMatrix.CreatePerspectiveOffCenter(1f, 4f, -5f, -2f, 3f, 7f), Matrix.CreatePerspectiveOffCenter(1f, 4f, -5f, -2f, 3f, 7f));
            XnaMatrix xnaPerspectiveOffCenter;
            XnaMatrix.CreatePerspectiveOffCenter(1f, 4f, -5f, -2f, 3f, 7f, out xnaPerspectiveOffCenter);
            Matrix perspectiveOffCenter;
            Matrix.CreatePerspectiveOffCenter(1f, 4f, -5f, -2f, 3f, 7f, out perspectiveOffCenter);
            TestStructure.check("CreatePerspectiveOffCenter (static)", xnaPerspectiveOffCenter, perspectiveOffCenter);

            // planeNormalFree is (1, 2, 3) normalised by √14 ≈ 3.742.
            XnaVector3 planeNormalX = new XnaVector3(1f, 0f, 0f);
            XnaVector3 planeNormalFree = new XnaVector3(1f, 2f, 3f);
            planeNormalFree.Normalize();
            // For the plane x = 0, the reflection negates X, giving the diagonal -1, 1, 1, 1.
            TestStructure.check("CreateReflection", XnaMatrix.CreateReflection(new XnaPlane(planeNormalX, 0f)), Matrix.CreateReflection(new XnaPlane(planeNormalX, 0f)));
            // XNA planes satisfy normal · p + D = 0, so D = -10 is the plane x = 10; X maps to 20
            // - x, which puts 20 in M41.
            TestStructure.check("CreateReflection", XnaMatrix.CreateReflection(new XnaPlane(planeNormalX, -10f)), Matrix.CreateReflection(new XnaPlane(planeNormalX, -10f)));
            // The plane y = -3, so Y maps to -6 - y.
            TestStructure.check("CreateReflection", XnaMatrix.CreateReflection(new XnaPlane(new XnaVector3(0f, 1f, 0f), 3f)), Matrix.CreateReflection(new XnaPlane(new XnaVector3(0f, 1f, 0f), 3f)));
            TestStructure.check("CreateReflection", XnaMatrix.CreateReflection(new XnaPlane(planeNormalFree, -3f)), Matrix.CreateReflection(new XnaPlane(planeNormalFree, -3f)));
            // freePlane is reused by the ref reflection check and by both of the last shadow
            // checks.
            XnaPlane freePlane = new XnaPlane(planeNormalFree, -3f);
            XnaMatrix xnaReflection;
            XnaMatrix.CreateReflection(ref freePlane, out xnaReflection);
            Matrix reflection;
            Matrix.CreateReflection(ref freePlane, out reflection);
            TestStructure.check("CreateReflection (static)", xnaReflection, reflection);

            // Both light directions are normalised; (5, 3, 1) has length √35 ≈ 5.916, and (1, 1,
            // 0) becomes about (0.707, 0.707, 0).
            XnaVector3 lightDirection = new XnaVector3(5f, 3f, 1f);
            lightDirection.Normalize();
            XnaVector3 diagonalLight = new XnaVector3(1f, 1f, 0f);
            diagonalLight.Normalize();
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(-1f, 0f, 0f), new XnaPlane(planeNormalX, 0f)),
                Matrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, 0f)));
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(-1f, 0f, 0f), new XnaPlane(planeNormalX, -5f)),
                Matrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, -5f)));
            // Light along +X onto the plane x = 0, so the light runs parallel to the plane normal.
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, 0f)),
                Matrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, 0f)));
            // D = 5 moves the plane to x = -5.
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, 5f)),
                Matrix.CreateShadow(new XnaVector3(1f, 0f, 0f), new XnaPlane(planeNormalX, 5f)));
            // Light along +Y onto the plane y = -7.
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(0f, 1f, 0f), new XnaPlane(new XnaVector3(0f, 1f, 0f), 7f)),
                Matrix.CreateShadow(new XnaVector3(0f, 1f, 0f), new XnaPlane(new XnaVector3(0f, 1f, 0f), 7f)));
            // Light along -Z onto the plane z = -17.
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(new XnaVector3(0f, 0f, -1f), new XnaPlane(new XnaVector3(0f, 0f, 1f), 17f)),
                Matrix.CreateShadow(new XnaVector3(0f, 0f, -1f), new XnaPlane(new XnaVector3(0f, 0f, 1f), 17f)));
            // Light at 45 degrees to the ground plane y = 0, so the shadow is sheared along X.
            TestStructure.check("CreateShadow",
                XnaMatrix.CreateShadow(diagonalLight, new XnaPlane(new XnaVector3(0f, 1f, 0f), 0f)),
                Matrix.CreateShadow(diagonalLight, new XnaPlane(new XnaVector3(0f, 1f, 0f), 0f)));
            // Normalised (5, 3, 1) onto the free plane, followed by the same inputs through the
            // ref/out overload.
            TestStructure.check("CreateShadow", XnaMatrix.CreateShadow(lightDirection, freePlane), Matrix.CreateShadow(lightDirection, freePlane));
            XnaMatrix xnaShadow;
            XnaMatrix.CreateShadow(ref lightDirection, ref freePlane, out xnaShadow);
            Matrix shadow;
            Matrix.CreateShadow(ref lightDirection, ref freePlane, out shadow);
            TestStructure.check("CreateShadow (static)", xnaShadow, shadow);
        }

        /// <summary>
        /// Second set of comparisons: translation, interpolation, inversion, division,
        /// multiplication, negation, subtraction, quaternion transform, world matrices and
        /// decomposition, with ascending and reversedRows shared as operands by most of the
        /// arithmetic.
        /// </summary>
        public static void SetTwo()
        {
            // Translation from a vector and from three floats; in both forms the offsets land in
            // M41, M42 and M43.
            XnaVector3 position = new XnaVector3(21f, 32f, 43f);
            TestStructure.check("CreateTranslation (vector)", XnaMatrix.CreateTranslation(position), Matrix.CreateTranslation(position));
            TestStructure.check("CreateTranslation (floats)", XnaMatrix.CreateTranslation(12f, 14f, -51f), Matrix.CreateTranslation(12f, 14f, -51f));
            XnaMatrix xnaVectorTranslation;
            XnaMatrix.CreateTranslation(ref position, out xnaVectorTranslation);
            Matrix vectorTranslation;
            Matrix.CreateTranslation(ref position, out vectorTranslation);
            TestStructure.check("CreateTranslation (static vector)", xnaVectorTranslation, vectorTranslation);
            XnaMatrix xnaFloatTranslation;
            XnaMatrix.CreateTranslation(12f, 14f, -51f, out xnaFloatTranslation);
            Matrix floatTranslation;
            Matrix.CreateTranslation(12f, 14f, -51f, out floatTranslation);
            TestStructure.check("CreateTranslation (static floats)", xnaFloatTranslation, floatTranslation);

            // reversedRows holds each row of ascending written backwards; row 1, for example, is
            // 4, 3, 2, 1.
            XnaMatrix xnaAscending = new XnaMatrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            XnaMatrix xnaReversedRows = new XnaMatrix(4f, 3f, 2f, 1f, 8f, 7f, 6f, 5f, 12f, 11f, 10f, 9f, 16f, 15f, 14f, 13f);
            Matrix ascending = new Matrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            Matrix reversedRows = new Matrix(4f, 3f, 2f, 1f, 8f, 7f, 6f, 5f, 12f, 11f, 10f, 9f, 16f, 15f, 14f, 13f);
            // An amount of 0 makes Lerp return its first argument, since a + (b - a) × 0 = a, so
            // both checks here yield ascending.
            TestStructure.check("Lerp", XnaMatrix.Lerp(xnaAscending, xnaReversedRows, 0f), Matrix.Lerp(ascending, reversedRows, 0f));
            XnaMatrix xnaLerp;
            XnaMatrix.Lerp(ref xnaAscending, ref xnaReversedRows, 0f, out xnaLerp);
            Matrix lerp;
            Matrix.Lerp(ref ascending, ref reversedRows, 0f, out lerp);
            TestStructure.check("Lerp (static)", xnaLerp, lerp);

            // Inverting a diagonal matrix takes the reciprocal of each entry: 0.5, about 0.333,
            // 0.25 and 0.2.
            XnaMatrix xnaDiagonal = new XnaMatrix(2f, 0f, 0f, 0f, 0f, 3f, 0f, 0f, 0f, 0f, 4f, 0f, 0f, 0f, 0f, 5f);
            Matrix diagonal = new Matrix(2f, 0f, 0f, 0f, 0f, 3f, 0f, 0f, 0f, 0f, 4f, 0f, 0f, 0f, 0f, 5f);
            TestStructure.check("Invert", XnaMatrix.Invert(xnaDiagonal), Matrix.Invert(diagonal));
            // A dense matrix, also used by the ref/out overload below.
            XnaMatrix xnaInvertible = new XnaMatrix(1f, 3f, 5f, 7f, 2f, 3f, 6f, 8f, 0f, 5f, 6f, 9f, 1f, 1f, 0f, 3f);
            Matrix invertible = new Matrix(1f, 3f, 5f, 7f, 2f, 3f, 6f, 8f, 0f, 5f, 6f, 9f, 1f, 1f, 0f, 3f);
            TestStructure.check("Invert", XnaMatrix.Invert(xnaInvertible), Matrix.Invert(invertible));
            XnaMatrix xnaInverse;
            XnaMatrix.Invert(ref xnaInvertible, out xnaInverse);
            Matrix inverse;
            Matrix.Invert(ref invertible, out inverse);
            TestStructure.check("Invert", xnaInverse, inverse);

            XnaMatrix xnaDividend = new XnaMatrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            Matrix dividend = new Matrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            // Scalar division by 4 gives values from 0.25 to 4.
            TestStructure.check("Divide (scalar)", XnaMatrix.Divide(xnaDividend, 4f), Matrix.Divide(dividend, 4f));
            // Element-wise division: M11 = 1 / 16 = 0.0625, M24 = 8 / 29 ≈ 0.276 and M44 = 16 / 21
            // ≈ 0.762.
            XnaMatrix xnaDivisor = new XnaMatrix(16f, 15f, 14f, 13f, 12f, 11f, 10f, 29f, 28f, 27f, 26f, 25f, 24f, 23f, 22f, 21f);
            Matrix divisor = new Matrix(16f, 15f, 14f, 13f, 12f, 11f, 10f, 29f, 28f, 27f, 26f, 25f, 24f, 23f, 22f, 21f);
            TestStructure.check("Divide (matrix)", XnaMatrix.Divide(xnaDividend, xnaDivisor), Matrix.Divide(dividend, divisor));
            XnaMatrix xnaScalarQuotient;
            // The ref overloads use a different scalar, 8, so M44 = 2.
            XnaMatrix.Divide(ref xnaDividend, 8f, out xnaScalarQuotient);
            Matrix scalarQuotient;
            Matrix.Divide(ref dividend, 8f, out scalarQuotient);
            TestStructure.check("Divide (static scalar)", xnaScalarQuotient, scalarQuotient);
            XnaMatrix xnaMatrixQuotient;
            XnaMatrix.Divide(ref xnaDividend, ref xnaDivisor, out xnaMatrixQuotient);
            Matrix matrixQuotient;
            Matrix.Divide(ref dividend, ref divisor, out matrixQuotient);
            TestStructure.check("Divide (static matrix)", xnaMatrixQuotient, matrixQuotient);

            // same repeats the values of dividend, while different changes only M11 from 1 to 10,
            // so the two == checks yield true and then false.
            XnaMatrix xnaSame = new XnaMatrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            Matrix same = new Matrix(1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            XnaMatrix xnaDifferent = new XnaMatrix(10f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            Matrix different = new Matrix(10f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f);
            TestStructure.check("Operator ==", xnaSame == xnaDividend, same == dividend);
            TestStructure.check("Operator ==", xnaDifferent == xnaDividend, different == dividend);

            // The scalar product by 3 runs from 3 to 48.
            TestStructure.check("Multiply (scalar)", XnaMatrix.Multiply(xnaDividend, 3f), Matrix.Multiply(dividend, 3f));
            // Because reversedRows reverses each row, its first column is 4, 8, 12, 16, so M11 of
            // ascending × reversedRows is 1×4 + 2×8 + 3×12 + 4×16 = 120, and M12 is 110.
            TestStructure.check("Multiply (matrix)", XnaMatrix.Multiply(xnaAscending, xnaReversedRows), Matrix.Multiply(ascending, reversedRows));
            XnaMatrix xnaScalarProduct;
            XnaMatrix.Multiply(ref xnaDividend, 3f, out xnaScalarProduct);
            Matrix scalarProduct;
            Matrix.Multiply(ref dividend, 3f, out scalarProduct);
            TestStructure.check("Multiply (static scalar)", xnaScalarProduct, scalarProduct);
            XnaMatrix xnaMatrixProduct;
            XnaMatrix.Multiply(ref xnaAscending, ref xnaReversedRows, out xnaMatrixProduct);
            Matrix matrixProduct;
            Matrix.Multiply(ref ascending, ref reversedRows, out matrixProduct);
            TestStructure.check("Multiply (static matrix)", xnaMatrixProduct, matrixProduct);

            // Negate and Subtract repeat the operator checks through named methods; ascending -
            // reversedRows has the first row -3, -1, 1, 3.
            TestStructure.check("Negate", XnaMatrix.Negate(xnaAscending), Matrix.Negate(ascending));
            XnaMatrix xnaNegated;
            XnaMatrix.Negate(ref xnaAscending, out xnaNegated);
            Matrix negated;
            Matrix.Negate(ref ascending, out negated);
            TestStructure.check("Negate (static)", xnaNegated, negated);

            TestStructure.check("Subtract", XnaMatrix.Subtract(xnaAscending, xnaReversedRows), Matrix.Subtract(ascending, reversedRows));
            XnaMatrix xnaDifference;
            XnaMatrix.Subtract(ref xnaAscending, ref xnaReversedRows, out xnaDifference);
            Matrix difference;
            Matrix.Subtract(ref ascending, ref reversedRows, out difference);
            TestStructure.check("Subtract (static)", xnaDifference, difference);

            // (2, 4, -1, 3) has length √30 ≈ 5.477 and is normalised so that Transform applies a
            // pure rotation to ascending.
            XnaQuaternion rotation = new XnaQuaternion(2f, 4f, -1f, 3f);
            rotation.Normalize();
            TestStructure.check("Transform", XnaMatrix.Transform(xnaAscending, rotation), Matrix.Transform(ascending, rotation));
            XnaMatrix xnaTransformed;
            XnaMatrix.Transform(ref xnaAscending, ref rotation, out xnaTransformed);
            Matrix transformed;
            Matrix.Transform(ref ascending, ref rotation, out transformed);
            TestStructure.check("Transform (static)", xnaTransformed, transformed);

            // Forward (2, 1, 3) is not unit length, and up (0.1, 1, 2) is not perpendicular to it
            // (their dot product is 7.2), so the two implementations agree only if they normalise
            // and orthogonalise the same way.
            XnaVector3 worldPosition = new XnaVector3(1f, 2f, 3f);
            XnaVector3 worldForward = new XnaVector3(2f, 1f, 3f);
            XnaVector3 worldUp = new XnaVector3(0.1f, 1f, 2f);
            TestStructure.check("CreateWorld", XnaMatrix.CreateWorld(worldPosition, worldForward, worldUp), Matrix.CreateWorld(worldPosition, worldForward, worldUp));
            XnaMatrix xnaWorld;
            XnaMatrix.CreateWorld(ref worldPosition, ref worldForward, ref worldUp, out xnaWorld);
            Matrix world;
            Matrix.CreateWorld(ref worldPosition, ref worldForward, ref worldUp, out world);
            TestStructure.check("CreateWorld (static)", xnaWorld, world);

            // Composed as scale × rotation × translation, which under XNA's row-vector convention
            // applies scale first and translation last; Decompose then has scale (2, 3, 4) and
            // translation (0.5, 0.25, -0.5), read from M41 to M43, to recover.
            XnaMatrix xnaScale = XnaMatrix.CreateScale(2f, 3f, 4f);
            // -4 radians is the same rotation as 2π - 4 ≈ 2.283 radians, past 90 degrees, so cos ≈
            // -0.654 appears in the rotation block.
            XnaMatrix xnaRotationX = XnaMatrix.CreateRotationX(-4f);
            XnaMatrix xnaTranslation = XnaMatrix.CreateTranslation(0.5f, 0.25f, -0.5f);
            XnaVector3 xnaScaleResult;
            XnaQuaternion xnaRotationResult;
            XnaVector3 xnaTranslationResult;
            (xnaScale * xnaRotationX * xnaTranslation).Decompose(out xnaScaleResult, out xnaRotationResult, out xnaTranslationResult);
            // The custom side builds its inputs with its own factory methods rather than
            // converting the XNA matrices.
            XnaVector3 scaleResult;
            XnaQuaternion rotationResult;
            XnaVector3 translationResult;
            Matrix scale = Matrix.CreateScale(2f, 3f, 4f);
            Matrix rotationX = Matrix.CreateRotationX(-4f);
            Matrix translation = Matrix.CreateTranslation(0.5f, 0.25f, -0.5f);
            (scale * rotationX * translation).Decompose(out scaleResult, out rotationResult, out translationResult);
            // Scale, rotation and translation are checked separately, so a mismatch points at a
            // single component.
            TestStructure.check("Decompose->Scale", xnaScaleResult, scaleResult);
            TestStructure.check("...Decompose->Rotation", xnaRotationResult, rotationResult);
            TestStructure.check("...Decompose->Translation", xnaTranslationResult, translationResult);

            // (5, 2, -4) normalised by √45 ≈ 6.708 with angle 2.1 replaces the X rotation; the
            // scale and translation matrices are reused, and the out variables from the first
            // decomposition are overwritten before the second group of checks.
            XnaVector3 freeAxis = new XnaVector3(5f, 2f, -4f);
            freeAxis.Normalize();
            XnaMatrix xnaFreeRotation = XnaMatrix.CreateFromAxisAngle(freeAxis, 2.1f);
            Matrix freeRotation = Matrix.CreateFromAxisAngle(freeAxis, 2.1f);
            (xnaScale * xnaFreeRotation * xnaTranslation).Decompose(out xnaScaleResult, out xnaRotationResult, out xnaTranslationResult);
            (scale * freeRotation * translation).Decompose(out scaleResult, out rotationResult, out translationResult);
            TestStructure.check("Decompose->Scale", xnaScaleResult, scaleResult);
            TestStructure.check("...Decompose->Rotation", xnaRotationResult, rotationResult);
            TestStructure.check("...Decompose->Translation", xnaTranslationResult, translationResult);
        }
    }
}
