// Stand-in for the Futile sprite library.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Futile {
    public static readonly FAtlasManager atlasManager = new FAtlasManager();
}

public class FAtlasManager {
    private readonly HashSet<string> elements = new HashSet<string> { "Pebble10" };

    // Adds the image to the atlas only when its file lies beside the running program.
    public void LoadImage(string imagePath) {
        if (File.Exists(Path.Combine(AppContext.BaseDirectory, imagePath + ".png"))) elements.Add(imagePath);
    }

    public bool DoesContainElementWithName(string elementName) => elements.Contains(elementName);
}

public class FSprite {
    public readonly string elementName;
    public float x, y, scaleX = 1, scaleY = 1, rotation, anchorY = 0.5f;
    public Color color = Color.white;
    internal FContainer container;

    public FSprite(string elementName) {
        if (!Futile.atlasManager.DoesContainElementWithName(elementName)) throw new Exception($"Couldn't find element named '{elementName}'");
        this.elementName = elementName;
    }

    public void RemoveFromContainer() {
        container?.children.Remove(this);
        container = null;
    }
}

public class FContainer {
    public readonly List<FSprite> children = new List<FSprite>();

    /// <summary>
    /// Unlike Futile, this stub neither takes the node out of its old container nor skips a node it
    /// already holds.
    /// </summary>
    public void AddChild(FSprite node) {
        children.Add(node);
        node.container = this;
    }
}
