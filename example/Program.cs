// The game's part: loads the plug-in, shows its options, and runs mice and a player through two rooms.
// Usage: dotnet run --project example -- [hue ...] [Key=true|false ...]
using System;
using System.Globalization;
using System.Linq;
using Menu.Remix.MixedUI;
using ShinyLanternMice;
using UnityEngine;

new ShinyLanternMiceMain().OnEnable();
new RainWorld().OnModsInit();
// GetRegisteredOI indexes a dictionary, so it throws unless the two calls above registered options
// under this GUID.
OptionInterface options = MachineConnector.GetRegisteredOI(ShinyLanternMiceMain.PLUGIN_GUID);
options.Initialize();
var items = options.Tabs[0].items;
// Each argument with '=' sets a box, so "ShowText=true" splits into the key and "true"; Single
// throws when no box or more than one box has the key, and bool.Parse throws on anything but true
// or false.
foreach (string[] setting in args.Where(arg => arg.Contains('=')).Select(arg => arg.Split('='))) {
    items.OfType<OpCheckBox>().Single(box => box.cfgEntry.key == setting[0]).cfgEntry.Value = bool.Parse(setting[1]);
}
foreach (UIelement item in items) {
    // Labels begin a new line and the boxes after them share it; an item that is neither a box nor
    // a label makes the cast throw.
    Console.Write(item is OpCheckBox box ? $"  [{(box.cfgEntry.Value ? "x" : " ")}] {box.cfgEntry.key}" : $"\n{((OpLabel)item).text}");
}
Console.WriteLine();

Room[] rooms = { new Room(60, 30), new Room(60, 30) };
var camera = new RoomCamera(rooms[0]);
// The other arguments are mouse hues, read with the invariant culture so "0.3" parses the same in
// every locale.
var mice = args.Where(arg => !arg.Contains('=')).Select(hue => new LanternMouse(float.Parse(hue, CultureInfo.InvariantCulture))).ToList();
// The player starts to the right of every mouse: with two mice it stands at x 700, and the mice
// stand at 100 and 400.
var player = new Player("Yellow") { mainBodyChunk = { pos = new Vector2(100 + 300 * mice.Count, 100) } };
rooms[0].AddObject(player);
for (int r = 0; r < rooms.Length; r++) {
    for (int i = 0; i < mice.Count; i++) {
        // Removing a mouse that is not in the first room does nothing; on the first pass each
        // mouse is taken out and put back in.
        rooms[0].RemoveObject(mice[i]);
        rooms[r].AddObject(mice[i]);
        mice[i].mainBodyChunk.pos = new Vector2(100 + 300 * i, 100 + 200 * r);
    }
    camera.MoveCamera(rooms[r]);
    for (int frame = 0; frame < 40; frame++) {
        rooms[r].Update();
        camera.DrawUpdate(0.5f);
    }
    Console.WriteLine($"\nRoom {r + 1} after 40 frames, the camera shows:");
    // The player never leaves the first room, so it is listed only there.
    foreach (Creature creature in mice.Append<Creature>(player).Where(creature => creature.room == rooms[r])) {
        var near = camera.ReturnFContainer("Midground").children.Where(s => Math.Abs(s.x - creature.mainBodyChunk.pos.x) < 100).ToList();
        HSLColor? hue = (creature as LanternMouse)?.iVars.color;
        Console.WriteLine($"  {(hue == null ? "player" : $"mouse of hue {hue?.hue}, {hue?.rgb}")} at {creature.mainBodyChunk.pos}: {near.Count(s => s.elementName == "Pebble10")} sparkles near it");
        foreach (FSprite label in near.Where(s => s.elementName == "sprites/RareText")) Console.WriteLine($"    label at ({label.x}, {label.y}), {label.color}");
    }
}
