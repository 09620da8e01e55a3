// Stand-in for the game: its start, colours, rooms, the camera, the lantern mouse and the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RainWorld {
    public void OnModsInit() => On.RainWorld.Wrap(self => { })(this);
}

public static class ModManager {
    public static bool MSC;
}

public struct HSLColor {
    public float hue, saturation, lightness;

    public HSLColor(float hue, float saturation, float lightness) {
        this.hue = hue;
        this.saturation = saturation;
        this.lightness = lightness;
    }

    public Color rgb => new Color(Channel(0), Channel(8), Channel(4));

    private float Channel(float n) {
        float k = (n + hue * 12) % 12;
        return lightness - saturation * Math.Min(lightness, 1 - lightness) * Math.Max(-1, Math.Min(Math.Min(k - 3, 9 - k), 1));
    }
}

namespace RWCustom {
    public static class Custom {
        // The unit vector at this many degrees clockwise from straight up.
        public static Vector2 DegToVec(float ang) => new Vector2(Mathf.Sin(ang * Mathf.PI / 180), Mathf.Sin((90 - ang) * Mathf.PI / 180));
    }
}

public class UpdatableAndDeletable {
    public Room room;
    public bool slatedForDeletetion;

    public virtual void Update(bool eu) {
    }

    public void Destroy() => slatedForDeletetion = true;
}

public class CosmeticSprite : UpdatableAndDeletable {
    public Vector2 pos, lastPos, vel;

    public override void Update(bool eu) {
        lastPos = pos;
        pos += vel;
    }

    public virtual void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) {
    }

    // Takes the sprites away once the object is destroyed or has left the camera's room.
    public virtual void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) {
        if (slatedForDeletetion || room != rCam.room) rCam.RemoveSprites(this);
    }

    /// <summary>
    /// This does nothing in the stub, whereas the game's CosmeticSprite adds each sprite to the
    /// given container, or to Foreground when that is null.
    /// </summary>
    public virtual void AddToContainer(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, FContainer newContainer) {
    }
}

public class Room {
    public readonly List<UpdatableAndDeletable> updateList = new List<UpdatableAndDeletable>();
    public readonly Tile[,] Tiles;
    public float waterLevel = float.NegativeInfinity;

    // A room of this many 20-unit tiles across and up, all air.
    public Room(int width, int height) {
        Tiles = new Tile[width, height];
    }

    public Tile GetTile(Vector2 pos) => Tiles[(int)Mathf.Clamp(pos.x / 20, 0, Tiles.GetLength(0) - 1), (int)Mathf.Clamp(pos.y / 20, 0, Tiles.GetLength(1) - 1)];

    public bool PointSubmerged(Vector2 pos) => pos.y < FloatWaterLevel(pos.x);

    public float FloatWaterLevel(float horizontalPos) => waterLevel;

    public void AddObject(UpdatableAndDeletable obj) {
        obj.room = this;
        updateList.Add(obj);
    }

    public void RemoveObject(UpdatableAndDeletable obj) => updateList.Remove(obj);

    // Updates each object and each creature's graphics, then drops what was destroyed.
    public void Update() {
        foreach (UpdatableAndDeletable obj in updateList.ToArray()) {
            obj.Update(false);
            (obj as Creature)?.graphicsModule.Update();
        }
        updateList.RemoveAll(obj => obj.slatedForDeletetion);
    }

    public struct Tile {
        public TerrainType Terrain;

        public enum TerrainType {
            Air,
            Solid
        }
    }
}

public class RoomCamera {
    public Room room;
    public Vector2 pos;
    /// <summary>
    /// There is only this layer, unlike the game's camera with Foreground, HUD and more, so asking
    /// for another one throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, FContainer> containers = new Dictionary<string, FContainer> { ["Midground"] = new FContainer() };
    private readonly Dictionary<CosmeticSprite, SpriteLeaser> spriteLeasers = new Dictionary<CosmeticSprite, SpriteLeaser>();

    public RoomCamera(Room room) {
        this.room = room;
    }

    public FContainer ReturnFContainer(string layerName) => containers[layerName];

    public void MoveCamera(Room newRoom) => room = newRoom;

    // Gives each new sprite object in the room its sprites, then draws every one.
    public void DrawUpdate(float timeStacker) {
        foreach (CosmeticSprite obj in room.updateList.OfType<CosmeticSprite>().Where(obj => !spriteLeasers.ContainsKey(obj)).ToArray()) {
            obj.InitiateSprites(spriteLeasers[obj] = new SpriteLeaser(), this);
        }
        foreach (var drawn in spriteLeasers.ToArray()) drawn.Key.DrawSprites(drawn.Value, this, timeStacker, pos);
    }

    internal void RemoveSprites(CosmeticSprite obj) {
        foreach (FSprite sprite in spriteLeasers[obj].sprites) sprite.RemoveFromContainer();
        spriteLeasers.Remove(obj);
    }

    public class SpriteLeaser {
        public FSprite[] sprites;
    }
}

public class BodyChunk {
    public Vector2 pos, vel;
}

public class GraphicsModule {
    /// <summary>
    /// With no hooks this is empty, whereas the game's graphics modules animate their sprites each
    /// update.
    /// </summary>
    public virtual void Update() {
    }
}

public class Creature : UpdatableAndDeletable {
    public readonly BodyChunk mainBodyChunk = new BodyChunk();
    public GraphicsModule graphicsModule;
}

public class LanternMouse : Creature {
    public IndividualVariations iVars;

    public LanternMouse(float hue) {
        iVars.color = new HSLColor(hue, 1, 0.5f);
        graphicsModule = new MouseGraphics { mouse = this };
    }

    public struct IndividualVariations {
        public HSLColor color;
    }
}

public class MouseGraphics : GraphicsModule {
    public LanternMouse mouse;

    public Color BodyColor => mouse.iVars.color.rgb;

    public override void Update() => On.MouseGraphics.Wrap(self => { })(this);
}

public class Player : Creature {
    public Player(string character) {
        graphicsModule = new PlayerGraphics { CharacterForColor = character };
    }

    /// <summary>
    /// With no hooks the player does nothing here, unlike the game's player, which moves and acts
    /// each update.
    /// </summary>
    public override void Update(bool eu) => On.Player.Wrap((self, even) => { })(this, eu);
}

public class PlayerGraphics : GraphicsModule {
    public string CharacterForColor;

    // The preset colour of each character.
    public static Color SlugcatColor(string i) => i == "Yellow" ? new Color(1, 0.9f, 0.3f) : Color.white;
}
