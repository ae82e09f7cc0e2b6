// Stand-in for the part of Unity that runs a scene: the live objects and the frame loop. Awake, then
// Start, once for each script, then each frame FixedUpdate (not while timeScale is 0), the physics
// step that the caller hands in, Update, LateUpdate and OnGUI for every script of every live object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Loop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>The frame's length in seconds, before timeScale.</summary>
        public static float step = 0.02f;

        /// <summary>What the physics engine would do after FixedUpdate; set by the caller.</summary>
        public static Action physics;

        /// <summary>Builds level n's scene when Application.LoadLevel asks for it; set by the caller.</summary>
        public static Action<int> buildLevel;

        internal static int? levelToLoad;

        /// <summary>An empty scene at time 0, with no keys, touches or click.</summary>
        public static void Reset()
        {
            objects.Clear();
            levelToLoad = null;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.keys.Clear();
            Input.touches = new Touch[0];
            GUI.click = null;
            GUI.drawn.Clear();
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++) OneFrame();
        }

        private static void OneFrame()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                if (physics != null) physics();
            }
            Each("Update");
            Each("LateUpdate");
            GUI.drawn.Clear();
            Each("OnGUI");
            GUI.click = null;
            if (levelToLoad == null) return;
            int level = levelToLoad.Value;
            levelToLoad = null;
            objects.Clear();
            Application.loadedLevel = level;
            if (buildLevel != null) buildLevel(level);
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Each(string method)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.destroyed || !script.gameObject.active) continue;
                if (method == "OnGUI")
                {
                    GUI.skin = null;
                    GUI.color = Color.white;
                    GUI.angle = 0;
                }
                Call(script, method);
            }
        }

        private static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            if (info == null) return;
            try
            {
                info.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
