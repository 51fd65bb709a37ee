// Stand-in for Unity's value types, inspector attributes and immediate-mode GUI, written from
// the game's calls: GUI.Button answers true once, in the frame the start clicks its label.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        /// <summary>t is clamped to 0..1.</summary>
        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Matrix4x4
    {
        public float m00, m11, m22;
        public static Matrix4x4 Scale(Vector3 v) { return new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z }; }
    }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public static class GUI
    {
        public static bool enabled = true;
        public static Matrix4x4 matrix;

        public static void Box(Rect position, string text) { Engine.guiDrawn.Add(text); }

        public static bool Button(Rect position, string text)
        {
            Engine.guiDrawn.Add(text);
            if (!enabled || Engine.guiClick != text) return false;
            Engine.guiClick = null;
            return true;
        }
    }
}
