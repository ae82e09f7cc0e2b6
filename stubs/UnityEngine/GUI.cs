// Stand-in for Unity's immediate-mode GUI (GUI, GUIUtility, GUIContent, GUISkin, GUIText, GUITexture,
// Texture, Font, Screen), written from what the game's scripts call. It draws nothing: each OnGUI
// pass's labels, boxes and buttons are kept in GUI.drawn, and a button is pressed by aiming
// GUI.click at its caption or texture name for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int height;
    }

    public class Font : Object
    {
    }

    public class GUIContent
    {
        public Texture image;

        public GUIContent(Texture image)
        {
            this.image = image;
        }
    }

    public class GUISkin : Object
    {
        public Font font;
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class GUITexture : Component
    {
        /// <summary>The texture's rectangle on the screen, in pixels.</summary>
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition)
        {
            return pixelInset.Contains(screenPosition);
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.angle += angle;
        }
    }

    public static class GUI
    {
        /// <summary>One thing drawn: its kind, its text or texture name, the colour and the turn it had.</summary>
        public struct Item
        {
            public string kind;
            public string content;
            public Color color;
            public float angle;

            public override string ToString()
            {
                return kind + " \"" + content + "\"" + (angle != 0 ? " turned " + angle : "");
            }
        }

        /// <summary>What the last OnGUI pass drew, in order.</summary>
        public static readonly List<Item> drawn = new List<Item>();

        /// <summary>The caption or texture name of the button to press in the next frame.</summary>
        public static string click;

        public static Color color = Color.white;
        internal static float angle;
        private static GUISkin current;
        private static readonly GUISkin defaultSkin = new GUISkin();

        /// <summary>Null gives the default skin, as in Unity.</summary>
        public static GUISkin skin
        {
            get { return current ?? defaultSkin; }
            set { current = value; }
        }

        private static void Draw(string kind, string content)
        {
            drawn.Add(new Item { kind = kind, content = content, color = color, angle = angle });
        }

        public static void Label(Rect position, string text)
        {
            Draw("Label", text);
        }

        public static void Label(Rect position, Texture image)
        {
            Draw("Label", image == null ? null : image.name);
        }

        public static void Label(Rect position, GUIContent content)
        {
            Label(position, content.image);
        }

        public static void Box(Rect position, string text)
        {
            Draw("Box", text);
        }

        public static bool Button(Rect position, string text)
        {
            Draw("Button", text);
            if (click == null || click != text) return false;
            click = null;
            return true;
        }

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image == null ? null : image.name);
        }
    }
}
