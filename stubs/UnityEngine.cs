// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts call.
// The host's parts are plain: Time.deltaTime is set by the program that runs the frames, PlayerPrefs keeps
// its values in a file under persistentDataPath, the renderer writes a blank placeholder screenshot, the
// sound device and the leaderboard service print what they do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public Transform transform = new Transform();

        // Calls the method of that name, private ones too, as Unity calls Awake, Start and Update.
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine to its end.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Sprite : Object
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
    }

    public static class PlayerPrefs
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, int> Load()
        {
            return File.Exists(FilePath)
                ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public static class ScreenCapture
    {
        // The renderer: writes a blank placeholder image of that name under persistentDataPath.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource
    {
        // The sound device: prints the clip's name.
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    // The leaderboard service: keeps each board's best score in memory.
    public static class Social
    {
        private static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            best[board] = Math.Max(score, best.GetValueOrDefault(board));
            Console.WriteLine("leaderboard " + board + ": reported " + score);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboard:" + string.Concat(best.Select(b => " " + b.Key + " best " + b.Value)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        // Unity's default text colour.
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
