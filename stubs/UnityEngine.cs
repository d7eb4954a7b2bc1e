// Unity 引擎的替身（无法获得）：只有脚本调用的成员。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class Object
{
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public virtual string name { get; set; }
    /// <summary>
    /// Only a null test in this stub; in Unity it is also false for a destroyed object, whereas
    /// Destroy here leaves the object true.
    /// </summary>
    public static implicit operator bool (Object o) => o is not null;
    /// <summary>
    /// Removes the object from the scene at once; Unity defers destruction until the end of the
    /// frame.
    /// </summary>
    public static void Destroy (GameObject g) => GameObject.Scene.Remove (g);
    // 指向原物体的字段改指向副本
    public static T Instantiate<T> (T original, Transform parent) where T : Object
    {
        GameObject from = original as GameObject ?? (original as Component).gameObject;
        var to = new GameObject (from.name + "(Clone)") { layer = from.layer };
        var copies = new Dictionary<Object, Object> { [from] = to };
        to.comps.Clear ();
        foreach (Component c in from.comps)
            to.comps.Add ((Component)(copies[c] = (Component)c.MemberwiseClone ()));
        foreach (Component c in to.comps)
            for (Type t = c.GetType (); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields (Any | BindingFlags.DeclaredOnly))
                    if (f.GetValue (c) is Object o && copies.TryGetValue (o, out Object n))
                        f.SetValue (c, n);
        // Puts the clone at the parent's world position and never parents it; Unity keeps the
        // original's local position under the parent.
        to.transform.position = parent.position;
        return (T)copies[original];
    }
}
public class GameObject : Object
{
    public static List<GameObject> Scene = new List<GameObject> ();
    internal List<Component> comps = new List<Component> ();
    public int layer;
    public bool activeSelf = true;
    public GameObject (string name) { this.name = name; Scene.Add (this); AddComponent<Transform> (); }
    public Transform transform => GetComponent<Transform> ();
    public void SetActive (bool value) => activeSelf = value;
    public T AddComponent<T> () where T : Component, new () { T c = new T { gameObject = this }; comps.Add (c); return c; }
    public Component GetComponent (Type type) => comps.Find (type.IsInstanceOfType);
    public T GetComponent<T> () where T : Component => GetComponent (typeof (T)) as T;
    public void SendMessage (string method) { foreach (Component c in comps.ToArray ()) c.GetType ().GetMethod (method, Any)?.Invoke (c, null); }
}
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
}
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
/// <summary>
/// SetParent has an empty body here; Unity reparents the transform.
/// </summary>
public class Transform : Component { public Vector3 position, localScale = Vector3.one; public void SetParent (Transform p) { } }
public class RectTransform : Transform { }
public class Sprite : Object { }
public class SpriteRenderer : Component { public Sprite sprite; public Color color = Color.white; }
public class Collider : Component { }
public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
public struct RaycastHit { public Collider collider; public float distance; }
public static class Physics
{
    // 盒子平放在物体深度
    public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
    {
        hit = default;
        foreach (GameObject g in GameObject.Scene)
        {
            BoxCollider box = g.GetComponent<BoxCollider> ();
            Vector3 p = g.transform.position, s = g.transform.localScale;
            float d = (p.z - origin.z) / direction.z;
            Vector3 at = origin + direction * d;
            if (g.activeSelf && box != null && (layerMask >> g.layer & 1) == 1 && d >= 0 && d <= maxDistance
                && (hit.collider == null || d < hit.distance)
                && Math.Abs (at.x - p.x) <= box.size.x * s.x / 2 && Math.Abs (at.y - p.y) <= box.size.y * s.y / 2)
                hit = new RaycastHit { collider = box, distance = d };
        }
        return hit.collider != null;
    }
}
/// <summary>
/// Returns the point unchanged; Unity maps screen pixels through the camera's projection.
/// </summary>
public class Camera { public static Camera main = new Camera (); public Vector3 ScreenToWorldPoint (Vector3 p) => p; }
public static class Input { public static Vector3 mousePosition; }
public static class Debug
{
    public static void Log (object message) => Console.WriteLine (message);
    /// <summary>
    /// Draws nothing here; Unity draws the ray in the Scene view.
    /// </summary>
    public static void DrawRay (Vector3 start, Vector3 dir) { }
}
public static class Mathf { public static float Abs (float f) => Math.Abs (f); }
public static class Random { public static int Range (int min, int max) => System.Random.Shared.Next (min, max); }
public record struct Color (float r, float g, float b) { public static readonly Color white = new (1, 1, 1), gray = new (.5f, .5f, .5f); }
public record struct Vector2 (float x, float y)
{
    public static Vector2 right => new (1, 0);
    public static Vector2 operator + (Vector2 a, Vector2 b) => new (a.x + b.x, a.y + b.y);
    public static Vector2 operator * (Vector2 a, float k) => new (a.x * k, a.y * k);
    public static Vector2 operator * (float k, Vector2 a) => a * k;
    public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
}
public record struct Vector3 (float x, float y, float z)
{
    public static Vector3 one => new (1, 1, 1);
    public static Vector3 forward => new (0, 0, 1);
    public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator * (Vector3 a, float k) => new (a.x * k, a.y * k, a.z * k);
    public override string ToString () => $"({F (x)}, {F (y)}, {F (z)})";
    static string F (float v) => (MathF.Round (v, 2) + 0f).ToString (CultureInfo.InvariantCulture);
}
