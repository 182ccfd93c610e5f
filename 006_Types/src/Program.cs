/*
 * Runs each type test set in a fixed order, between TestStructure.starttests and
 * TestStructure.endtests, from one new Program instance.
 */
using Seldario.Framework.Types;

class Program
{   
    private void go()
    {
        TestStructure.starttests();
        MatrixTest.SetOne();
        MatrixTest.SetTwo();
        Vector3Test.SetOne();
        Vector3Test.SetTwo();
        Vector2Test.SetOne();
        Vector4Test.SetOne();
        Vector4Test.SetTwo();
        QuaternionTest.SetOne();
        TestStructure.endtests();
    }
    
    static void Main(string[] args)
    {
        new Program().go();
    }
}
