// Stand-in for the Unity engine's immediate-mode GUI: each call records what it drew, in screen coordinates.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUIStyle
    {
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
    }

    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        internal static bool clicked;
        internal static float clickX, clickY;
        static readonly Stack<Rect> groups = new Stack<Rect>();

        internal static void Begin()
        {
            drawn.Clear();
            groups.Clear();
        }

        // The rectangle in screen coordinates, inside the open groups.
        static Rect Place(Rect r)
        {
            return groups.Count == 0 ? r : new Rect(r.x + groups.Peek().x, r.y + groups.Peek().y, r.width, r.height);
        }

        static void Record(string kind, Rect r, string rest)
        {
            drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}", kind, r.x, r.y, r.width, r.height, rest.Replace("\n", "\\n")).TrimEnd());
        }

        // A click goes to the first control drawn over its point, and is used up.
        static bool Hit(Rect r)
        {
            if (!clicked || !r.Contains(clickX, clickY))
                return false;
            clicked = false;
            return true;
        }

        public static void Box(Rect position, string text) { Record("Box", Place(position), text); }
        /// <summary>
        /// The style is ignored here, unlike Unity, which draws the box with it.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
        public static void Label(Rect position, string text) { Record("Label", Place(position), text); }

        public static bool Button(Rect position, string text)
        {
            Rect r = Place(position);
            Record("Button", r, text);
            return Hit(r);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            Rect r = Place(position);
            if (Hit(r))
                value = !value;
            Record("Toggle", r, (value ? "on " : "off ") + text);
            return value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect r = Place(position);
            // The thumb, 10 wide, stops at either end.
            if (Hit(r))
                value = leftValue + Math.Clamp((clickX - r.x - 5) / (r.width - 10), 0, 1) * (rightValue - leftValue);
            Record("Slider", r, value.ToString(CultureInfo.InvariantCulture));
            return value;
        }

        /// <summary>
        /// A group here only shifts the controls inside it; Unity also clips them to the group's
        /// rectangle.
        /// </summary>
        public static void BeginGroup(Rect position) { groups.Push(Place(position)); }
        public static void EndGroup() { groups.Pop(); }
    }
}
