// Stand-in for the members of XNA's Microsoft.Xna.Framework that 006_Types calls and that MonoGame,
// the XNA that NuGet serves, does not have: float * Matrix, and Matrix.Transform by a Quaternion.
// They hand on to MonoGame's own Matrix operations.
// MonoGame has Vector4.Transform by a Quaternion, but its three ref forms, which its by-value and
// array forms call, throw NotImplementedException: Lib.Harmony replaces their bodies when the module
// loads with a prefix that rotates by MonoGame's Vector3.Transform, as XNA documents them.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using HarmonyLib;
using Microsoft.Xna.Framework;

static class XnaMissing
{
    extension(Matrix)
    {
        public static Matrix operator *(float scaleFactor, Matrix matrix)
        {
            return matrix * scaleFactor;
        }

        public static Matrix Transform(Matrix value, Quaternion rotation)
        {
            return value * Matrix.CreateFromQuaternion(rotation);
        }

        public static void Transform(ref Matrix value, ref Quaternion rotation, out Matrix result)
        {
            result = Matrix.Transform(value, rotation);
        }
    }

    [ModuleInitializer]
    internal static void PatchVector4Transform()
    {
        var harmony = new Harmony("Xna.Vector4.Transform");
        foreach (string name in new[] { nameof(Vector2Transform), nameof(Vector3Transform), nameof(Vector4Transform) })
        {
            MethodInfo prefix = typeof(XnaMissing).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            Type[] types = Array.ConvertAll(prefix.GetParameters(), p => p.ParameterType);
            harmony.Patch(typeof(Vector4).GetMethod(nameof(Vector4.Transform), types), prefix: new HarmonyMethod(prefix));
        }
    }

    static bool Vector2Transform(ref Vector2 value, ref Quaternion rotation, ref Vector4 result)
    {
        Vector4 point = new Vector4(value, 0, 1);
        return Vector4Transform(ref point, ref rotation, ref result);
    }

    static bool Vector3Transform(ref Vector3 value, ref Quaternion rotation, ref Vector4 result)
    {
        Vector4 point = new Vector4(value, 1);
        return Vector4Transform(ref point, ref rotation, ref result);
    }

    static bool Vector4Transform(ref Vector4 value, ref Quaternion rotation, ref Vector4 result)
    {
        result = new Vector4(Vector3.Transform(new Vector3(value.X, value.Y, value.Z), rotation), value.W);
        // Returning false makes Harmony skip the patched method's own body.
        return false;
    }
}
