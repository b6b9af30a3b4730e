// Stands in for the Unity engine's platform services, which are not on this machine: the data
// folder, links, JSON over public fields, web requests and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cloud-game")).FullName;

        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        // As in the engine, text that is not JSON throws ArgumentException.
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Fetches its address over HTTP; a coroutine that yields it goes on once it has finished.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> download;

        public WWW(string url)
        {
            download = client.GetStringAsync(url);
        }

        public bool isDone => download.IsCompleted;
        public string text => download.IsCompletedSuccessfully ? download.Result : "";
        public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// What the host registered to lay out each scene's objects, by scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        // As in the engine, the scene is loaded at the start of the next frame.
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            string name = pending;
            pending = null;
            Console.WriteLine("scene loaded: " + name);
            foreach (GameObject o in Engine.objects.ToArray())
            {
                Object.Destroy(o);
            }
            Engine.Safely(() => scenes[name]());
        }
    }
}
