// Stand-in for the Unity engine: the player loop. It keeps the scene's objects, sends the lifecycle
// messages by name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable,
// OnDestroy), runs Invoke and coroutines on scaled time, destroys at the end of the frame, loads
// scenes and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool creatingAsset;
        internal static float time, deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
        internal static int frameCount, activeScene;
        internal static int? pendingScene;
        static float fixedAccumulated;

        class Invocation { public MonoBehaviour target; public string method; public float due; }
        class PendingDestroy { public Object target; public float due; }

        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // ---------- messages ----------

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message if the script has it; an exception is logged and the loop goes on, as in the engine.</summary>
        internal static object Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Host.LogError($"{mb.GetType().Name}.{name}: {e.InnerException}");
                return null;
            }
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && !mb.go.isAsset && mb.go.activeInHierarchy;

        // ---------- creation and activation ----------

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (!c.go.isAsset && c.go.activeInHierarchy) Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.destroyed) continue;
                if (nowActive) Wake(mb);
                else
                {
                    if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
                    StopAll(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.go.activeSelf) ActivationChanged(child.go, nowActive);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is not MonoBehaviour mb || mb.go.isAsset || !mb.go.activeInHierarchy || !mb.awoken) return;
            Send(mb, mb.enabled ? "OnEnable" : "OnDisable");
        }

        // ---------- the frame ----------

        internal static void Frame(float step)
        {
            frameCount++;
            deltaTime = step * timeScale;
            time += deltaTime;
            Input.BeginFrame();

            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!Runs(mb) || mb.started) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }

            float frameDelta = deltaTime;
            fixedAccumulated += deltaTime;
            deltaTime = fixedDeltaTime;
            // Every fixed step owed runs at once here, with no cap such as Unity's
            // Time.maximumDeltaTime: a 0.1 s frame at the default 0.02 s step gives five
            // FixedUpdate calls, and the small tolerance keeps float rounding from dropping one.
            while (fixedAccumulated >= fixedDeltaTime - 1e-6f)
            {
                fixedAccumulated -= fixedDeltaTime;
                Each("FixedUpdate");
            }
            deltaTime = frameDelta;

            Each("Update");
            RunInvokes();
            RunCoroutines();
            Each("LateUpdate");
            GUI.Drawn.Clear();
            Each("OnGUI");
            Input.EndFrame();
            EndOfFrame(false);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) Send(mb, message);
        }

        internal static void EndOfFrame(bool everything)
        {
            foreach (PendingDestroy d in destroys.ToArray())
            {
                if (everything || d.due <= time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            }
            if (pendingScene is int index)
            {
                pendingScene = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent is null && !go.kept) DestroyNow(go);
                activeScene = index;
                Host.OnSceneLoaded(index);
            }
        }

        // ---------- Invoke ----------

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new Invocation { target = mb, method = method, due = time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.target == mb && i.method == method);

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToArray())
            {
                invokes.Remove(i);
                if (i.target.destroyed) continue;
                MethodInfo m = FindMethod(i.target.GetType(), i.method);
                if (m == null || m.GetParameters().Length != 0) Host.LogError($"Trying to Invoke method: {i.target.GetType().Name}.{i.method} couldn't be called.");
                else Send(i.target, i.method);
            }
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.go.activeInHierarchy)
            {
                Host.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(mb, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == mb && c.routine == routine) c.done = true;
        }

        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
                if (ReferenceEquals(c.owner, mb)) c.done = true;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Host.LogError($"{c.owner.GetType().Name} coroutine: {e}");
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            c.waitingFor = null;
            c.waitUntil = time;
            c.resumeFrame = frameCount + 1;
            switch (c.routine.Current)
            {
                case WaitForSeconds w:
                    c.waitUntil = time + w.seconds;
                    break;
                case IEnumerator nested:
                    c.waitingFor = StartCoroutine(c.owner, nested);
                    break;
                case Coroutine other:
                    c.waitingFor = other;
                    break;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
                if (c.done)
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (c.waitingFor != null && !c.waitingFor.done) continue;
                if (frameCount < c.resumeFrame || time < c.waitUntil) continue;
                Step(c);
            }
        }

        // ---------- Destroy ----------

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null) return;
            destroys.Add(new PendingDestroy { target = obj, due = time + delay });
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.go);
                    foreach (Component c in go.components.ToArray())
                        if (c is not Transform) DestroyComponent(c);
                    go.transform.parentTransform?.children.Remove(go.transform);
                    go.transform.parentTransform = null;
                    go.transform.destroyed = true;
                    objects.Remove(go);
                    go.destroyed = true;
                    break;
                // Destroying a Transform takes its whole game object here; Unity refuses to
                // destroy a Transform and logs an error instead.
                case Transform t:
                    DestroyNow(t.go);
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && !mb.go.isAsset)
            {
                if (mb.awoken && mb.enabled && mb.go.activeInHierarchy) Send(mb, "OnDisable");
                if (mb.awoken) Send(mb, "OnDestroy");
                StopAll(mb);
                behaviours.Remove(mb);
            }
            c.go.components.Remove(c);
            c.destroyed = true;
        }

        // ---------- run ----------

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent is null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = null;
            time = deltaTime = fixedAccumulated = 0;
            timeScale = 1;
            frameCount = activeScene = 0;
            Input.EndFrame();
            Input.BeginFrame();
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
        }

        // ---------- Instantiate ----------

        internal static Object Clone(Object original, Vector3? position = null, Quaternion? rotation = null)
        {
            switch (original)
            {
                case GameObject go:
                    return CloneGameObject(go, position, rotation);
                case Component c:
                    {
                        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                        CloneGameObject(c.go, position, rotation, map);
                        return map[c];
                    }
                default:
                    Object copy = original.CloneAsset();
                    copy.destroyed = false;
                    copy.name = original.name + "(Clone)";
                    return copy;
            }
        }

        static GameObject CloneGameObject(GameObject original, Vector3? position, Quaternion? rotation, Dictionary<Object, Object> map = null)
        {
            map ??= new Dictionary<Object, Object>();
            Vector3 pos = position ?? original.transform.position;
            Quaternion rot = rotation ?? original.transform.rotation;
            bool wasCreatingAsset = creatingAsset;
            creatingAsset = false;
            GameObject copy = Copy(original, null, map);
            creatingAsset = wasCreatingAsset;
            copy.name = original.name + "(Clone)";
            copy.transform.position = pos;
            copy.transform.rotation = rot;
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component from && from is not Transform) CopyFields(from, pair.Value, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Value is MonoBehaviour mb) behaviours.Add(mb);
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name) { active = original.active, tag = original.tag };
            map[original] = go;
            if (original.transform.GetType() != typeof(Transform))
            {
                Transform t = (Transform)Activator.CreateInstance(original.transform.GetType(), true);
                t.go = go;
                go.components[0] = t;
                go.transformComponent = t;
            }
            go.transform.localPos = original.transform.localPos;
            go.transform.localRot = original.transform.localRot;
            go.transform.scale = original.transform.scale;
            go.transform.parentTransform = parent;
            parent?.children.Add(go.transform);
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = go;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children) Copy(child.go, go.transform, map);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !Serializable(f.FieldType)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map, depth));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Events.UnityEventBase).IsAssignableFrom(t)) return true;
            return !t.IsGenericType && !t.IsAbstract && !t.IsInterface && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string:
                    return value;
                case Array array:
                    {
                        Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map, depth), i);
                        return copy;
                    }
                case IList list when value.GetType().IsGenericType:
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) copy.Add(CloneValue(item, map, depth));
                        return copy;
                    }
                case Events.UnityEventBase:
                    // A UnityEvent comes out of Instantiate empty here; Unity copies its
                    // persistent listeners to the clone.
                    return Activator.CreateInstance(value.GetType(), true);
            }
            Type type = value.GetType();
            // Nested plain classes are copied eight levels deep; anything deeper is shared by
            // reference with the original here, while Unity's serializer copies them by value up
            // to its depth limit of ten.
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || depth > 7) return value;
            object clone = Activator.CreateInstance(type, true);
            CopyFields(value, clone, map, depth + 1);
            return clone;
        }
    }
}
