// Stand-in for the game engine's immediate GUI (UnityEngine): nothing is drawn; each OnGUI pass records the texts
// and texture names it would draw in Host.ScreenTexts, and a button returns true in the frame Host.Click named it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle { name = styleName };
            return styles[styleName];
        }
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public class GUILayoutOption
    {
    }

    public enum ScaleMode
    {
        ScaleToFit
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, Texture image) { return Host.Button(image.name); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Host.Button(text != "" ? text : style.name);
        }

        public static void Box(Rect position, Texture image, GUIStyle style) { Host.Draw(image); }
        public static void DrawTexture(Rect position, Texture image) { Host.Draw(image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Host.Draw(image); }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Host.Draw(image); }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        public static void Box(string text) { Host.ScreenTexts.Add(text); }
        public static void Box(string text, GUIStyle style) { Host.ScreenTexts.Add(text); }
        public static void Box(GUIContent content, GUIStyle style) { Host.ScreenTexts.Add(content.text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return Host.Button(text); }
    }
}
