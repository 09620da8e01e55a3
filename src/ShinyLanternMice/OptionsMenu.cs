/*
 * Holds the mod's five on/off settings and builds their single Remix options tab. The constructor
 * binds each setting with its default: sparkles and rainbow on; player sparkle, all mice and text
 * off. ShinyLanternMiceMain registers the instance and reads the values on every update.
 */
using Menu.Remix.MixedUI;
using UnityEngine;

namespace ShinyLanternMice {
    public class OptionsMenu : OptionInterface {
        public readonly Configurable<bool> PlayerSparkle;
        public readonly Configurable<bool> ShowSparkle;
        public readonly Configurable<bool> RainbowSparkle;
        public readonly Configurable<bool> AllMice;
        public readonly Configurable<bool> ShowText;

        public OptionsMenu(ShinyLanternMiceMain plugin) {
            // The key strings name each value in the saved config, so renaming one makes that
            // setting start again from its default.
            PlayerSparkle = config.Bind("PlayerSparkle", false);
            ShowSparkle = config.Bind("ShowSparkle", true);
            RainbowSparkle = config.Bind("RainbowSparkle", true);
            AllMice = config.Bind("AllMice", false);
            ShowText = config.Bind("ShowText", false);
        }

        public override void Initialize() {
            var opTab = new OpTab(this, "Options");

            Tabs = new[] {
                opTab
            };

            // Each row pairs a checkbox at x 10 with its label at x 50. Rows step down 50 units
            // from 500, under the title at 550.
            UIelement[] UIElementsArray = new UIelement[] {
                new OpLabel(10f, 550f, "Options", true),

                new OpLabel(50f, 500f, "Make the player Sparkle", false),
                new OpCheckBox(PlayerSparkle, 10, 500) { description = "Makes you sparkly!" },

                new OpLabel(50f, 450f, "Show Sparkles", false),
                new OpCheckBox(ShowSparkle, 10, 450) { description = "Make rare mice sparkle." },

                new OpLabel(50f, 400f, "Rainbow Sparkles", false),
                new OpCheckBox(RainbowSparkle, 10, 400) { description = "Make the sparkles rainbow. Otherwise they will be the same color as the mouse." },

                new OpLabel(50f, 350f, "Make All Mice Sparkle (not just rare ones)", false),
                new OpCheckBox(AllMice, 10, 350) { description = "Makes ALL mice have sparkles if 'Show Sparkles' is enabled." },

                new OpLabel(50f, 300f, "Show the word \"Rare\" above mouse", false),
                new OpCheckBox(ShowText, 10, 300) { description = "Make rare mice have the word \"Rare\" above thier head." },
            };

            // The items only appear after they are added to the tab assigned to Tabs just above.
            opTab.AddItems(UIElementsArray);
        }
    }
}
