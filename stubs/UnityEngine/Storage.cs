// Stand-in for Unity's PlayerPrefs (a file in persistentDataPath) and Resources (files under dataPath/Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        internal static void Reload() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                        {
                            string[] kv = line.Split('=');
                            values[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
                        }
                    }
                }
                return values;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s;
            int n;
            // A value stored by SetString still reads back here if it parses as an int; in Unity
            // GetInt returns the default for a key holding a string.
            return Values.TryGetValue(key, out s) && int.TryParse(s, out n) ? n : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static string GetString(string key, string defaultValue = "")
        {
            string s;
            return Values.TryGetValue(key, out s) ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            // Every set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            Write();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault()
                : null;
            if (file == null) return null;
            Object asset;
            switch (Path.GetExtension(file))
            {
                case ".xml":
                case ".txt":
                    asset = new TextAsset { text = File.ReadAllText(file) };
                    break;
                case ".wav":
                case ".ogg":
                    asset = new AudioClip();
                    break;
                default:
                    return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        bool playing;
        int playFrame;

        /// <summary>A looping clip plays until Stop; any other has ended by the next frame.</summary>
        public bool isPlaying { get { return playing && (loop || Time.frameCount == playFrame); } }

        public void Play()
        {
            if (clip == null) return;
            Console.WriteLine("sound: " + clip.name);
            playing = true;
            playFrame = Time.frameCount;
        }

        public void Stop() { playing = false; }
    }
}
