// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn: each OnGUI pass records the
// controls it draws, in order, so that the host can print them and press a button or move a slider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
        public float fixedHeight, fixedWidth;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public class GUIControl
    {
        public string kind, text, skin;
        public Rect rect;
        public float value, min, max;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        // the pass being drawn, the last finished pass, and the host's pending click or slide (index into a pass)
        static List<GUIControl> pass = new List<GUIControl>();
        public static List<GUIControl> lastPass = new List<GUIControl>();
        public static int clickIndex = -1, slideIndex = -1;
        public static float slideValue;

        internal static void BeginPass() { pass = new List<GUIControl>(); }

        internal static void EndPass()
        {
            lastPass = pass;
            clickIndex = slideIndex = -1;
        }

        static int Record(string kind, Rect rect, string text)
        {
            pass.Add(new GUIControl { kind = kind, rect = rect, text = text, skin = skin != null ? skin.name : "" });
            return pass.Count - 1;
        }

        public static void Label(Rect position, string text) { Record("Label", position, text); }

        public static void Box(Rect position, string text) { Record("Box", position, text); }

        public static bool Button(Rect position, string text)
        {
            return Record("Button", position, text) == clickIndex;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            int i = Record("HorizontalSlider", position, "");
            if (i == slideIndex) value = Math.Clamp(slideValue, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
            pass[i].value = value; pass[i].min = leftValue; pass[i].max = rightValue;
            return value;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Record("ScrollView", position, "");
            return scrollPosition;
        }

        public static void EndScrollView() { }
    }
}
