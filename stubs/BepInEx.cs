// Stand-in for the BepInEx loader.
using System;
using System.Reflection;

namespace BepInEx {
    public class BepInPluginAttribute(string GUID, string Name, string Version) : Attribute {
        public string Name = Name;
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour {
        /// <summary>
        /// Builds a new source on each read; BepInEx creates one at construction.
        /// </summary>
        public Logging.ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPluginAttribute>().Name);
    }
}

namespace BepInEx.Logging {
    public class ManualLogSource(string sourceName) {
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");

        public void LogError(object data) => Console.WriteLine($"[Error  :{sourceName}] {data}");
    }
}
