/*
 * Tests the plug-in's hooks against the stub game. The plug-in is loaded once into static state.
 * The constructor resets every option before each test, and each test gets its own camera over a
 * 20 by 20 room. Run drives frames as the game does, with a room update followed by a camera draw.
 * The assertions count sprites in the Midground layer by element name, or objects of a type in the
 * camera's current room. Parallel runs are switched off because the options, the hooks and
 * ModManager.MSC are shared statics.
 */
using System.Linq;
using Menu.Remix.MixedUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShinyLanternMice.Tests {
    public class JobTests {
        // Loaded once for the whole run, as the game loads it: the hooks are static.
        private static readonly OptionsMenu options = Load();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own empty room.
        /// </summary>
        private readonly RoomCamera camera = new RoomCamera(new Room(20, 20));

        private static OptionsMenu Load() {
            new ShinyLanternMiceMain().OnEnable();
            new RainWorld().OnModsInit();
            return (OptionsMenu)MachineConnector.GetRegisteredOI(ShinyLanternMiceMain.PLUGIN_GUID);
        }

        public JobTests() {
            // The chained assignment sets all four to false; the reset is needed because the
            // static options keep whatever the last test set.
            options.PlayerSparkle.Value = options.AllMice.Value = options.ShowText.Value = ModManager.MSC = false;
            options.ShowSparkle.Value = options.RainbowSparkle.Value = true;
        }

        private LanternMouse AddMouse(float hue) {
            var mouse = new LanternMouse(hue) { mainBodyChunk = { pos = new Vector2(200, 200) } };
            camera.room.AddObject(mouse);
            return mouse;
        }

        /// <summary>
        /// Drawing after the update lets objects added in that frame get their sprites, and lets
        /// destroyed ones give theirs back.
        /// </summary>
        private void Run(int frames) {
            for (int i = 0; i < frames; i++) {
                camera.room.Update();
                camera.DrawUpdate(0.5f);
            }
        }

        private FSprite[] Sprites(string element) => camera.ReturnFContainer("Midground").children.Where(s => s.elementName == element).ToArray();

        private int Count<T>() => camera.room.updateList.OfType<T>().Count();

        [Fact]
        public void LoadingRegistersTheOptionsAndLoadsTheLabelImage() {
            Assert.True(Futile.atlasManager.DoesContainElementWithName("sprites/RareText"));
        }

        [Fact]
        public void OptionsMenuHasOneTabOfFiveBoxesBoundToTheSettingsWithTheirDefaults() {
            var menu = new OptionsMenu(null);
            menu.Initialize();
            Configurable<bool>[] boxes = Assert.Single(menu.Tabs).items.OfType<OpCheckBox>().Select(box => box.cfgEntry).ToArray();
            Assert.Equal(new[] { menu.PlayerSparkle, menu.ShowSparkle, menu.RainbowSparkle, menu.AllMice, menu.ShowText }, boxes);
            Assert.Equal(new[] { false, true, true, false, false }, boxes.Select(setting => setting.Value));
        }

        [Fact]
        public void RareMouseSparklesEachUpdateAndCommonMouseDoesNot() {
            AddMouse(0.3f);
            AddMouse(0.55f);
            Run(3);
            // Hue 0.3 is rare and 0.55 is common, so three frames give three sparkles, all from
            // the first mouse.
            Assert.Equal(3, Sprites("Pebble10").Length);
        }

        [Fact]
        public void SparkleIsDestroyedAndItsSpriteGoesOnceItsLifetimeRunsOut() {
            AddMouse(0.3f);
            Run(1);
            options.ShowSparkle.Value = false;
            Run(9);
            Assert.Single(Sprites("Pebble10")); // none new with ShowSparkle off, none gone before 10 updates
            // After 220 updates in all, the one sparkle must be gone from the room and its sprite
            // gone from the layer.
            Run(210);
            Assert.Equal(0, Count<MouseParticle>());
            Assert.Empty(Sprites("Pebble10"));
        }

        [Fact]
        public void RareMouseGetsOneLabelAboveItInItsColourThatFollowsItIntoAnotherRoom() {
            options.ShowText.Value = true;
            LanternMouse mouse = AddMouse(0.3f);
            Run(5);
            mouse.mainBodyChunk.pos = new Vector2(120, 40);
            Run(1);
            FSprite label = Assert.Single(Sprites("sprites/RareText"));
            // The label sits 30 above the mouse, so a mouse moved to (120, 40) gives a label at
            // (120, 70) after one frame.
            Assert.Equal((120f, 70f, mouse.iVars.color.rgb), (label.x, label.y, label.color));

            Room first = camera.room;
            first.RemoveObject(mouse);
            camera.MoveCamera(new Room(20, 20));
            camera.room.AddObject(mouse);
            Run(2);
            // After two frames in the new room, exactly one label object lives there, none stays
            // in the first room, and only one label sprite is drawn.
            Assert.Equal(1, Count<MouseText>());
            Assert.Empty(first.updateList.OfType<MouseText>());
            Assert.Single(Sprites("sprites/RareText"));
        }

        [Fact]
        public void PlayerSparklesInTheCharactersColour() {
            options.PlayerSparkle.Value = true;
            options.RainbowSparkle.Value = false;
            camera.room.AddObject(new Player("Yellow"));
            Run(2);
            Color yellow = PlayerGraphics.SlugcatColor("Yellow");
            Assert.Equal(new[] { yellow, yellow }, Sprites("Pebble10").Select(s => s.color));
        }

        [Fact]
        public void OnlyHuesOutsideTheRedAndBlueBoundsAreRare() {
            foreach (var (hue, rare) in new[] { (0.1f, false), (0.11f, true), (0.5f, false), (0.49f, true), (0.65f, false), (0.66f, true) }) {
                // A new room for each hue keeps earlier mice's sparkles out of the count; > binds
                // tighter than ==, so rare is compared with whether any sparkle exists.
                camera.MoveCamera(new Room(20, 20));
                AddMouse(hue);
                Run(1);
                Assert.True(rare == Count<MouseParticle>() > 0, $"hue {hue}");
            }
        }

        [Fact]
        public void AllMiceGivesACommonMouseSparklesButNoLabelAndRainbowOffUsesItsColour() {
            options.AllMice.Value = options.ShowText.Value = true;
            options.RainbowSparkle.Value = false;
            LanternMouse mouse = AddMouse(0.55f);
            Run(2);
            Assert.Equal((2, 0), (Count<MouseParticle>(), Count<MouseText>()));
            Assert.Equal(mouse.iVars.color.rgb, Sprites("Pebble10")[0].color);
        }

        [Fact]
        public void SparkleRisesUnderWaterWithMscOnAndOffAndDiesInASolidTile() {
            foreach (bool msc in new[] { true, false }) {
                ModManager.MSC = msc;
                var sparkle = new MouseParticle(new Vector2(200, 200), new Vector2(0, 0), Color.white);
                // A water level of 1000 puts the sparkle at y 200 under water, and after one
                // update from rest it must rise faster than 2.
                camera.MoveCamera(new Room(20, 20) { waterLevel = 1000 });
                camera.room.AddObject(sparkle);
                Run(1);
                Assert.True(sparkle.vel.y > 2, $"MSC {msc}");
            }
            camera.MoveCamera(new Room(1, 1));
            // A 1 by 1 room clamps every position to its one tile, so a sparkle at (10, 10) sits
            // in solid ground.
            camera.room.Tiles[0, 0].Terrain = Room.Tile.TerrainType.Solid;
            camera.room.AddObject(new MouseParticle(new Vector2(10, 10), new Vector2(0, 0), Color.white));
            Run(2);
            Assert.Equal(0, Count<MouseParticle>());
        }
    }
}
