// Stand-in for Unity's runtime services (UnityEngine): levels, time, screen, log, saved values,
// input and the immediate-mode GUI, which draws nothing. The host sets the screen and the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        // Starts a new, empty scene under the level's name.
        public static void LoadLevel(string name)
        {
            Engine.scene.Clear();
            loadedLevelName = name;
            Time.timeSinceLevelLoad = 0f;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;

        public static float time { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        // Writes the values to PlayerPrefs.txt in the working folder, one key=value a line.
        public static void Save()
        {
            File.WriteAllLines("PlayerPrefs.txt", values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public static class Input
    {
        // Screen pixels, y up.
        public static Vector3 mousePosition;
        public static bool buttonHeld;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && buttonHeld;
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f));
        internal static bool pressBegan;

        // True in the frame where a press of button 0 begins inside the rect.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Vector3 p = Input.mousePosition;
            Vector3 guiPoint = new Vector3((p.x - matrix.translation.x) / matrix.scale.x, (Screen.height - p.y - matrix.translation.y) / matrix.scale.y, 0f);
            return pressBegan && position.Contains(guiPoint);
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    // A blank placeholder for the game's art.
    public class Texture2D
    {
        public Texture2D(int width, int height)
        {
        }
    }
}
