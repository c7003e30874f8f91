// Stand-in for the Unity engine: the host's part that Unity's API doesn't show. host/ and the tests
// run frames, deliver input, physics and UI messages, build a loaded scene's objects and end a run
// through it.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Called after a scene load has destroyed the old scene's objects, with the new scene's index.</summary>
        public static event Action<int> sceneLoaded;

        /// <summary>Errors the engine logged: exceptions in messages, Invoke and coroutines.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>How many times Application.Quit was called in this run.</summary>
        public static int QuitRequests { get; internal set; }

        public static float Time => Engine.time;

        /// <summary>Runs one frame of the player loop, moving time on by step (scaled by Time.timeScale).</summary>
        public static void Frame(float step = 0.02f) => Engine.Frame(step);

        /// <summary>Runs frames of the given step until the given unscaled seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += step) Engine.Frame(step);
        }

        /// <summary>
        /// Delivers an engine message to every script on the object, as the engine's input, physics
        /// and event system would: OnMouseDown/Enter/Exit, OnTriggerEnter/Exit (arg: the other
        /// GameObject or Collider), OnCollisionEnter (arg: the other GameObject), OnPointerClick/Enter/Exit.
        /// </summary>
        public static void Send(GameObject target, string message, object arg = null)
        {
            if (message.StartsWith("OnTrigger") && arg is GameObject other) arg = other.GetComponent<Collider>();
            if (message.StartsWith("OnCollision") && arg is GameObject hit) arg = new Collision(hit);
            if (message.StartsWith("OnPointer")) arg ??= new PointerEventData();
            if (!target.activeInHierarchy) return;
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) Engine.Send(mb, message, arg);
        }

        /// <summary>Reports the key as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.Press(key);

        public static Vector3 MousePosition { get => Input.mousePosition; set => Input.mousePosition = value; }

        /// <summary>Starts the run in the given scene, as the engine does for its first scene.</summary>
        public static void StartScene(int buildIndex) => Engine.activeScene = buildIndex;

        /// <summary>
        /// A prefab: an object that is not in the scene and gets no messages until Instantiate
        /// copies it. Components added inside build run on the asset.
        /// </summary>
        public static GameObject Asset(string name, Action<GameObject> build = null)
        {
            Engine.creatingAsset = true;
            try
            {
                GameObject go = new GameObject(name);
                build?.Invoke(go);
                return go;
            }
            finally
            {
                Engine.creatingAsset = false;
            }
        }

        /// <summary>
        /// Ends the run as a quit would: every object is destroyed, time and scenes reset, the
        /// scripts' static fields return to their first values, PlayerPrefs are reread from disk, and
        /// the run's sceneLoaded listeners are dropped.
        /// </summary>
        public static void EndRun()
        {
            Engine.Reset();
            sceneLoaded = null;
            Statics.Restore();
            Screen.SetResolution(1920, 1080, true);
            RenderSettings.skybox = null;
            Errors.Clear();
            QuitRequests = 0;
            PlayerPrefs.Reload();
        }

        internal static void LogError(string message)
        {
            Errors.Add(message);
            Console.Error.WriteLine(message);
        }

        internal static void OnSceneLoaded(int index) => sceneLoaded?.Invoke(index);
    }
}
