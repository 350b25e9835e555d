// Stand-in for the Unity engine: Time, Application, SystemLanguage, PlayerPrefs, Screen and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 1/30 s here; in Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = 1f / 30f;
    }

    public enum SystemLanguage
    {
        Belarusian = 3,
        English = 10,
        Russian = 30,
        Ukrainian = 37
    }

    public static class Application
    {
        // The data folder: env RENLATIA_DATA when set, else <LocalApplicationData>/Renlatia; read anew on each access.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("RENLATIA_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                        Environment.SpecialFolderOption.Create), "Renlatia");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
                if (lang.StartsWith("ru"))
                {
                    return SystemLanguage.Russian;
                }
                if (lang.StartsWith("be"))
                {
                    return SystemLanguage.Belarusian;
                }
                if (lang.StartsWith("uk"))
                {
                    return SystemLanguage.Ukrainian;
                }
                return SystemLanguage.English;
            }
        }

        public static void Quit()
        {
            Host.QuitRequested = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL; Unity opens it in the browser or in the app that handles it.
            Debug.Log("OpenURL: " + url);
        }
    }

    // Integers kept in <persistentDataPath>/prefs.txt ("key=value" lines), written on each Set.
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _values;
        private static string _file;

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in _values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // The file is rewritten on every SetInt; Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(_file, lines);
        }

        internal static void Forget()
        {
            _values = null;
            _file = null;
        }

        private static Dictionary<string, int> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "prefs.txt");
            if (_values == null || file != _file)
            {
                _file = file;
                _values = new Dictionary<string, int>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int split = line.LastIndexOf('=');
                        int value;
                        if (split > 0 && int.TryParse(line.Substring(split + 1), out value))
                        {
                            _values[line.Substring(0, split)] = value;
                        }
                    }
                }
            }
            return _values;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x720, so DisplayHelper.ScreenScale comes out as 1; Unity reports the
        /// device's resolution.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log(message == null ? "Null" : message.ToString());
        }
    }
}
