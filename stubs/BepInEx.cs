// Stand-in for the BepInEx plug-in loader.
using System;
using UnityEngine;

namespace BepInEx {
    public class BepInPlugin : Attribute {
        /// <summary>
        /// This stub drops the arguments BepInEx's attribute keeps.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour {
        protected Logging.ManualLogSource Logger { get; } = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging {
    public class ManualLogSource {
        public void LogDebug(object data) => Console.WriteLine("[Debug] " + data);
    }
}
