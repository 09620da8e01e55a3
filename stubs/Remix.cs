// Stand-in for the game's mod options menu.
using System;
using System.Collections.Generic;
using System.IO;
using Menu.Remix.MixedUI;

public class OptionInterface {
    public readonly ConfigHolder config = new ConfigHolder();
    public OpTab[] Tabs;

    public virtual void Initialize() {
    }

    public class ConfigHolder {
        /// <summary>
        /// Bind only builds the entry here; Remix also registers it, so its value is saved with the
        /// mod's config.
        /// </summary>
        public Configurable<T> Bind<T>(string key, T defaultValue) => new Configurable<T>(key, defaultValue);
    }
}

public class Configurable<T> {
    public readonly string key;
    public T Value;

    public Configurable(string key, T defaultValue) {
        this.key = key;
        Value = defaultValue;
    }
}

public static class MachineConnector {
    private static readonly Dictionary<string, OptionInterface> registered = new Dictionary<string, OptionInterface>();

    // Registers the options of the installed mod, whose modinfo.json lies beside the program, by its id.
    public static void SetRegisteredOI(string modID, OptionInterface oi) {
        if (!File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modinfo.json")).Contains($"\"id\": \"{modID}\"")) throw new ArgumentException($"No mod is installed with the id {modID}");
        registered[modID] = oi;
    }

    public static OptionInterface GetRegisteredOI(string modID) => registered[modID];
}

namespace Menu.Remix.MixedUI {
    public class OpTab {
        public readonly List<UIelement> items = new List<UIelement>();

        public OpTab(OptionInterface owner, string name) {
        }

        public void AddItems(params UIelement[] elements) => items.AddRange(elements);
    }

    public class UIelement {
        public string description;
    }

    public class OpLabel : UIelement {
        public readonly string text;

        /// <summary>
        /// This stub drops the position and size, which Remix uses.
        /// </summary>
        public OpLabel(float posX, float posY, string text, bool bigText) {
            this.text = text;
        }
    }

    public class OpCheckBox : UIelement {
        public readonly Configurable<bool> cfgEntry;

        public OpCheckBox(Configurable<bool> config, float posX, float posY) {
            cfgEntry = config;
        }
    }
}
