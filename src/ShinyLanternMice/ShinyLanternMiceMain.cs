/*
 * Hooks three game methods. On mod init it registers the options menu and loads the rare-text
 * image. After each mouse graphics update it may spawn a sparkle and keeps a rare-text label with
 * the mouse. After each player update it may spawn a player sparkle. Every hook reads the
 * OptionsMenu values live, so a toggle takes effect on the next update.
 */
using System;
using System.Runtime.CompilerServices;
using BepInEx;
using UnityEngine;
using RWCustom;
using BepInEx.Logging;

namespace ShinyLanternMice {
    [BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
    public class ShinyLanternMiceMain : BaseUnityPlugin {
        public const string PLUGIN_GUID = "WELDAZO.ShinyLanternMice";
        public const string PLUGIN_NAME = "Mouse Rarity Indicator";
        public const string PLUGIN_VERSION = "1.0";

        private OptionsMenu options;

        private readonly bool testing = false;
        private bool IsInit = false;

        /// <summary>
        /// Weak keys allow at most one label per mouse graphics object and drop the entry once that
        /// object is collected.
        /// </summary>
        private ConditionalWeakTable<MouseGraphics, MouseText> RareText = new ConditionalWeakTable<MouseGraphics, MouseText>();

        public ShinyLanternMiceMain() {
            options = new OptionsMenu(this);
        }

        public void OnEnable() {
            On.RainWorld.OnModsInit += Hook_OnModsInit;
            On.MouseGraphics.Update += spawnParticles;
            On.Player.Update += spawnPlayerParticles;
        }

        public void Hook_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self) {
            orig(self);
            try {
                MachineConnector.SetRegisteredOI(PLUGIN_GUID, options);

                // The guard stops the image from being loaded again if this hook runs more than
                // once. Errors here are only logged at debug level.
                if (!IsInit) {
                    IsInit = true;

                    // Load Sprite
                    Futile.atlasManager.LoadImage("sprites/RareText");
                }
            }
            catch (Exception ex) {
                Logger.LogDebug("ShinyLanternMice Options Error: " + ex);
            }
        }

        /// <summary>
        /// Hues from 0 to 0.1 and from 0.5 to 0.65 count as common, so a hue of 0.3 or 0.8 is rare.
        /// </summary>
        private bool isRare(float hue) {
            if (hue >= 0f && hue <= 0.1f) return false; // Red
            if (hue >= 0.5f && hue <= 0.65f) return false; // Blue
            return true;
        }
        
        private void spawnParticles(On.MouseGraphics.orig_Update orig, MouseGraphics self) {
            orig(self);
            // While enabled, one particle is added per mouse graphics update. Rainbow mode
            // replaces the body color with a random hue at full saturation and 0.8 lightness.
            if (options.ShowSparkle.Value && (options.AllMice.Value || isRare(self.mouse.iVars.color.hue))) {
                Color color = self.BodyColor;
                if (options.RainbowSparkle.Value) {
                    color = new HSLColor(UnityEngine.Random.value, 1, 0.8f).rgb;
                }
                self.mouse.room.AddObject(new MouseParticle(self.mouse.mainBodyChunk.pos, self.mouse.mainBodyChunk.vel, color));
            }

            // The label depends on rarity alone, not on AllMice.
            if (testing || (options.ShowText.Value && isRare(self.mouse.iVars.color.hue))) {
                MouseText mouseText;
                if (!RareText.TryGetValue(self, out mouseText)) {
                    // MouseText does not exist
                    mouseText = new MouseText(self);
                    RareText.Add(self, mouseText);
                    self.mouse.room.AddObject(mouseText);
                }

                // When the mouse has changed rooms, the label is moved so it is drawn in the
                // mouse's current room.
                if (mouseText.room != self.mouse.room) {
                    // MouseText is in the wrong room
                    mouseText.room.RemoveObject(mouseText);
                    self.mouse.room.AddObject(mouseText);
                }
            }
        }

        private void spawnPlayerParticles(On.Player.orig_Update orig, Player self, bool eu) {
            orig(self, eu);
            if (options.PlayerSparkle.Value) {
                // The player's color comes from its PlayerGraphics' character, and rainbow mode
                // replaces it with a random hue.
                Color color = PlayerGraphics.SlugcatColor((self.graphicsModule as PlayerGraphics).CharacterForColor);
                if (options.RainbowSparkle.Value) {
                    color = new HSLColor(UnityEngine.Random.value, 1, 0.8f).rgb;
                }
                self.room.AddObject(new MouseParticle(self.mainBodyChunk.pos, self.mainBodyChunk.vel, color));
            }
        }
    }
}
