// Stand-in for the Unity engine: only what the menu calls and a host sets. It runs no scene and
// draws nothing; each effect that a player would see or hear is one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the process, unlike Unity, which saves preferences between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static string loadedLevelName;
        /// <summary>
        /// Only records the name and prints it; Unity replaces the scene.
        /// </summary>
        public static void LoadLevel(string name) => Console.WriteLine("load level " + (loadedLevelName = name));
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
        public static void Quit() => Console.WriteLine("game quits");
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Ended }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static KeyCode keyDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Stays true for as long as keyDown holds the key, unlike Unity, where it is true only in
        /// the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public class GameObject
    {
        static readonly List<GameObject> scene = new();
        public readonly string name;
        public readonly Animation animation = new();
        public GameObject(string name) { this.name = name; scene.Add(this); }
        public static void NewScene() => scene.Clear();
        public static GameObject Find(string name) => scene.Find(o => o.name == name);
        public GameObject gameObject => this;
        public bool active { set => Console.WriteLine(name + (value ? " shown" : " hidden")); }
        public void SendMessage(string methodName) => Console.WriteLine($"send {methodName} to {name}");
    }

    public class Animation
    {
        public void Play(string animation) => Console.WriteLine("play animation " + animation);
    }

    public class Texture2D { }

    public class AudioSource
    {
        public void Play() => Console.WriteLine("button sound plays");
    }

    public class GUITexture
    {
        public Texture2D texture;
        public RectangleF rect;
        public bool HitTest(Vector2 screenPosition) => rect.Contains(screenPosition.x, screenPosition.y);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MonoBehaviour
    {
        public GUITexture guiTexture = new();
        /// <summary>
        /// Runs the routine to its end at once, blocking the thread on each WaitForSeconds. Unity
        /// resumes it over later frames without blocking.
        /// </summary>
        public void StartCoroutine_Auto(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait) Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
        }
    }
}
