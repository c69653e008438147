// Stand-in for Unity's Application and PlayerPrefs on the device: the browser is this console (a
// link opened is printed), a screenshot is a blank placeholder image, and PlayerPrefs keeps its
// values in a file under persistentDataPath, written on Save and on Quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        const string blankImage = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGNgYGAAAAAEAAH2FzhVAAAAAElFTkSuQmCC";

        public static string persistentDataPath
        {
            // Each read creates, if needed, a persistent folder beside the program and returns its
            // path; Unity's is a per-user data folder.
            get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "persistent")).FullName; }
        }

        public static string loadedLevelName
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        /// <summary>
        /// Here Quit saves PlayerPrefs and only raises Engine.quit, so the program ends when Main
        /// next checks it, whereas Unity's player shuts down.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[browser] " + url);
        }

        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), System.Convert.FromBase64String(blankImage));
            Console.WriteLine("[screenshot] " + filename);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string file
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = !File.Exists(file) ? new Dictionary<string, int>()
                        : File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
