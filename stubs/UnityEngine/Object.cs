// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and
// MonoBehaviour, with Unity's null for destroyed objects. Not the engine: the host drives it
// through Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A null original fails with a NullReferenceException in Clone here, whereas Unity throws
    /// ArgumentException for a null object passed to Instantiate.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { return this is Component c && !(c.go is null) ? c.go.name : objectName; }
            set { if (this is Component c && !(c.go is null)) c.go.name = value; else objectName = value; }
        }

        internal static bool IsNull(Object o) { return o is null || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other is null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.go : target as GameObject;
            if (!IsNull(go)) go.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t && !c.destroyed) return t;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component c ? c.go : original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.lossyScale;
            foreach (var pair in map) if (pair.Value is Component comp) Remap(comp, map);
            Engine.Activated(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            map[source] = copy;
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            Transform from = source.transform;
            if (from is RectTransform rect) copy.ReplaceTransform(new RectTransform { sizeDelta = rect.sizeDelta });
            Transform to = copy.transform;
            map[from] = to;
            to.localEuler = from.localEuler;
            to.localScaleValue = from.localScaleValue;
            to.localPositionValue = from.localPositionValue;
            if (!(parent is null)) { to.parentT = parent; parent.children.Add(to); }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, including private and non-serialized ones,
                // and the copy shares reference values such as lists with the source. Unity builds
                // the copy from serialized fields only, so the copy gets its own lists and fresh
                // non-serialized fields.
                var clone = (Component)c.MemberwiseClone();
                clone.go = copy;
                clone.ResetEngineState();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in from.children) Clone(child.go, to, map);
            return copy;
        }

        // Unity points references inside a copied hierarchy at the copies.
        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            // Here every instance field down to Component is remapped, serialized or not, but only
            // plain Object fields and Object arrays. A List of Objects keeps pointing at the
            // originals, while Unity remaps references in serialized lists too.
            for (Type type = comp.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(comp);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) field.SetValue(comp, mapped);
                    else if (value is Object[] array && field.FieldType.IsArray)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (!(copy[i] is null) && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        field.SetValue(comp, copy);
                    }
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        Transform tr;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            tr = new Transform { go = this };
            components.Add(tr);
            Engine.objects.Add(this);
        }

        internal void ReplaceTransform(Transform replacement)
        {
            replacement.go = this;
            replacement.parentT = tr.parentT;
            replacement.children.AddRange(tr.children);
            foreach (Transform child in tr.children) child.parentT = replacement;
            if (!(tr.parentT is null)) tr.parentT.children[tr.parentT.children.IndexOf(tr)] = replacement;
            replacement.localPositionValue = tr.localPositionValue;
            replacement.localScaleValue = tr.localScaleValue;
            replacement.localEuler = tr.localEuler;
            components[components.IndexOf(tr)] = replacement;
            tr = replacement;
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (tr.parentT is null || tr.parentT.go.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Engine.ActiveChanged(this, was);
        }

        /// <summary>Calls the named method on every script of this active object, as NGUI delivers a tap's OnClick.</summary>
        public void SendMessage(string methodName) { if (activeInHierarchy) Engine.SendToObject(this, methodName); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // This walk also searches inactive objects, whereas Unity's GetComponentInParent
            // without includeInactive returns nothing from inactive GameObjects.
            for (Transform t = tr; !(t is null); t = t.parentT)
            {
                T found = t.go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal List<T> GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponentOfType(need.requiredComponent) is null) AddComponent(need.requiredComponent);
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is RectTransform rect) { ReplaceTransform(rect); return rect; }
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Engine.Awake(mb);
            return c;
        }

        Component GetComponentOfType(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }

        internal virtual void ResetEngineState() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged() { }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void ResetEngineState() { awoken = false; started = false; }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName);
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartRoutine(this, (IEnumerator)method.Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.routines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.methodName == methodName); }
    }
}
