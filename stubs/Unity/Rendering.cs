// Stand-in for Unity's Camera, LineRenderer, SpriteRenderer, Sprite and JsonUtility. Nothing is
// drawn: the components keep the values the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static readonly List<Camera> all = new List<Camera>();
        public float orthographicSize = 5;
        public Camera() => all.Add(this);
        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => all.FirstOrDefault(c => c != null && c.tag == "MainCamera" && c.gameObject.activeInHierarchy);
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>A blank image: the game's art is not part of this repository.</summary>
    public class Sprite : Object
    {
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
