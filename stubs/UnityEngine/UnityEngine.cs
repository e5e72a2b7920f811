// A plain stand-in for the Unity engine, not the engine: only the members that the game and its start call.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // Calls this object's method of that name, as the engine calls Awake, Start and Update.
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    // Keeps the values in PlayerPrefs.txt in the working directory, so they persist between runs.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        // Read from the file on first use.
        static Dictionary<string, string> Values => values ??= File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static string Get(string key) => Values.GetValueOrDefault(key, "0");

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines("PlayerPrefs.txt", Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key) => int.Parse(Get(key));
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static float GetFloat(string key) => float.Parse(Get(key), CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete("PlayerPrefs.txt");
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }

    public class Button
    {
        public bool interactable;
    }
}
