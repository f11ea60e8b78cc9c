// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and their messages; nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Clones a GameObject with its children and components; references inside the copy point into the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            // Only a GameObject can be copied, because any other Object fails this cast, whereas
            // Unity's Instantiate also takes a component and returns the matching component of the
            // copy.
            GameObject copy = ((GameObject)(Object)original).CloneTree(map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour)
                    ((Component)pair.Value).Remap(map);
            if (copy.activeSelf && !SceneManager.building)
                copy.Activate();
            return (T)(Object)copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Anything but a GameObject is ignored, so destroying a component does nothing here,
            // whereas Unity removes that component.
            if (obj is GameObject go)
                SceneManager.toDestroy.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.root.gameObject.keep = true;
        }

        /// <summary>Components of the active objects of the loaded scene and of those kept across loads.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(go => go.inWorld && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inWorld { get { return !destroyed && !transform.root.gameObject.prefab; } }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, whereas Unity's Find also takes a path of names joined
            // by slashes.
            return all.FirstOrDefault(go => go.name == name && go.inWorld && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && !SceneManager.building && inWorld)
                b.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; !(t is null); t = t.parent)
                foreach (var c in t.gameObject.components.OfType<T>())
                    return c;
            return default(T);
        }

        /// <summary>Runs Awake (the first time) and OnEnable on the behaviours that become active, or OnDisable on those that stop.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (SceneManager.building || !inWorld)
                return;
            if (value && activeInHierarchy)
                Activate();
            else if (!value && was)
                Deactivate();
        }

        internal void Activate()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Wake();
            foreach (var t in transform.children.ToList())
                if (t.gameObject.activeSelf && activeInHierarchy)
                    t.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Sleep();
            foreach (var t in transform.children.ToList())
                if (t.gameObject.activeSelf)
                    t.gameObject.Deactivate();
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var t in transform.children)
                t.gameObject.CloneTree(map).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in components)
                c.destroyed = true;
            SceneManager.routines.RemoveAll(r => components.Contains(r.owner));
            foreach (var t in transform.children.ToList())
                t.gameObject.Kill();
            transform.SetParent(null, false);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        internal Component Clone()
        {
            // MemberwiseClone copies every field, private and non-serialized ones included,
            // whereas Unity's Instantiate copies only serialized fields and leaves the others as a
            // new component has them.
            var clone = (Component)MemberwiseClone();
            if (clone is MonoBehaviour b)
                b.awoken = b.onEnabled = b.started = false;
            return clone;
        }

        // Points the copy's references (single or in arrays) at the copies of what it refers to.
        internal void Remap(Dictionary<Object, Object> map)
        {
            // Only fields holding one Object or an Object array are remapped, so a List of objects
            // still points at the originals, whereas Unity also remaps serialized lists.
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out var copy))
                        f.SetValue(this, copy);
                    else if (value is Object[] array)
                    {
                        var mapped = (Object[])array.Clone();
                        for (int i = 0; i < mapped.Length; i++)
                            if (!(mapped[i] is null) && map.TryGetValue(mapped[i], out var item))
                                mapped[i] = item;
                        f.SetValue(this, mapped);
                    }
                }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        /// <summary>
        /// worldPositionStays is ignored and the active state is not updated, so no OnEnable or
        /// OnDisable runs, whereas Unity with false moves the world position with the new parent
        /// and deactivates an object moved under an inactive parent.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        /// <summary>Throws when out of range.</summary>
        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        internal void Wake()
        {
            if (!gameObject.activeInHierarchy)
                return;
            if (!awoken)
            {
                awoken = true;
                SceneManager.Send(this, "Awake");
            }
            if (enabled && !onEnabled && gameObject.activeInHierarchy)
            {
                onEnabled = true;
                SceneManager.Send(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            StopAllCoroutines();
            if (onEnabled)
            {
                onEnabled = false;
                SceneManager.Send(this, "OnDisable");
            }
        }

        /// <summary>Calls the method by name after the delay in scaled seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            SceneManager.invokes.Add(new SceneManager.Call { owner = this, method = methodName, time = Time.time + time });
        }

        /// <summary>Runs the routine to its first yield at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // The routine starts even on an inactive object, whereas Unity logs an error and does
            // not start it.
            var r = new SceneManager.Routine { owner = this, steps = routine };
            SceneManager.routines.Add(r);
            SceneManager.Step(r);
        }

        public void StopAllCoroutines()
        {
            SceneManager.routines.RemoveAll(r => ReferenceEquals(r.owner, this));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }

        public static float PingPong(float t, float length)
        {
            float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(repeated - length);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
