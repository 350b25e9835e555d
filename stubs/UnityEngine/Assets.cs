// Stand-in for the Unity engine: assets (Sprite, Texture2D), Resources, and components the scripts only hold.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }

        public bool flipX { get; set; }
    }

    public class ParticleSystem : Component
    {
    }

    public class GUIStyle
    {
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            return Assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        // Host side: what the project's Resources folder holds at `path`.
        public static void Register(string path, Object asset)
        {
            Assets[path] = asset;
        }
    }
}
