// Stand-in for Unity's Time, Input, Screen, Application and Debug, set by the host each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = 0f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Set by the host: the pointer, the left button pressed this frame or held, the touches, the key pressed this frame, the horizontal axis.</summary>
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButtonHeld;
        public static Touch[] touches = new Touch[0];
        public static KeyCode keyDown;
        public static float horizontal;

        /// <summary>
        /// Only button 0 is ever reported here; Unity also reads the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseButtonHeld; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
        /// <summary>
        /// Any axis other than Horizontal reads 0 here, whereas Unity returns its configured axes
        /// such as Vertical and throws for a name it does not know.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0f; }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            mouseButtonDown = mouseButtonHeld = false;
            touches = new Touch[0];
            keyDown = KeyCode.None;
            horizontal = 0f;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 480 here; Unity reports the real window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class Application
    {
        public static bool isEditor;
        public static string dataPath = AppContext.BaseDirectory;
        public static string persistentDataPath = "save";
        /// <summary>Set once the game asks to quit; the host ends then.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitRequested = true;
        }

        /// <summary>No renderer here: the screenshot is only named.</summary>
        public static void CaptureScreenshot(string fileName) { Console.WriteLine("screenshot: " + fileName); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.camera;
            }
        }

        float HalfWidth { get { return orthographicSize * (rect.width * Screen.width) / (rect.height * Screen.height); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float u = (p.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f;
            float v = (p.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f;
            return new Vector3(c.x + u * HalfWidth, c.y + v * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float u = ((p.x - c.x) / HalfWidth + 1f) / 2f;
            float v = ((p.y - c.y) / orthographicSize + 1f) / 2f;
            return new Vector3(rect.x * Screen.width + u * rect.width * Screen.width,
                rect.y * Screen.height + v * rect.height * Screen.height, p.z - c.z);
        }
    }
}
