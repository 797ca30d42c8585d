// The host's side of the Unity stand-in, not Unity's own API: what the Unity player does around the
// scripts. It keeps the scene, steps it one frame at a time, and takes the input, screen size and
// physics events that a device and the physics engine would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SVGImporter;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<SVGRenderer> visible = new HashSet<SVGRenderer>();

        // Every line the game logged, opened, played or showed, for the host to print and clear.
        public static readonly List<string> Output = new List<string>();

        public static IReadOnlyDictionary<string, int> SavedPrefs => PlayerPrefs.All;
        public static IEnumerable<GameObject> Objects => objects;

        public static void Log(string line) => Output.Add(line);

        internal static void LogException(Exception e) => Log(e.GetType().Name + ": " + e.Message);

        // Empties the scene and loads PlayerPrefs from the given file, as a new start of the game.
        public static void Clear(string prefsFile)
        {
            PlayerPrefs.Save();
            PlayerPrefs.Load(prefsFile);
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            visible.Clear();
            Output.Clear();
            Input.down = Input.up = false;
            SetScreen(1080, 1920);
            Time.time = 0;
            Advertisement.ready = true;
            Advertisement.result = ShowResult.Finished;
        }

        // A prefab is an object kept out of the scene, for Instantiate to clone.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Input.down = true;
        }

        public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y);

        public static void Release() => Input.up = true;

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        // Physics reports that the two touched: trigger and collision messages to both.
        public static void Touch(GameObject a, GameObject b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                self.Send("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                self.Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps) => Step(new Routine { owner = owner, steps = steps });

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            routine.resumeAt = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        public static void Frame(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scene = objects.Where(o => o.activeSelf).ToList();
            var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

            foreach (var behaviour in behaviours)
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (var behaviour in behaviours)
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf)
                    behaviour.Call("Update");

            // A coroutine stops with its object; a wait ends in the first frame at or past its time.
            foreach (var routine in routines.ToList())
                if (!objects.Contains(routine.owner.gameObject) || !routine.owner.gameObject.activeSelf)
                    routines.Remove(routine);
                else if (Time.time >= routine.resumeAt - 1e-4f)
                    Step(routine);

            foreach (var o in scene)
                MoveBody(o, deltaTime);

            var camera = Camera.main;
            foreach (var o in scene)
            {
                var renderer = o.GetComponent<SVGRenderer>();
                if (renderer == null || camera == null || !o.activeSelf) continue;
                var offset = o.transform.position - camera.transform.position;
                bool inView = Math.Abs(offset.x) <= camera.orthographicSize * camera.aspect && Math.Abs(offset.y) <= camera.orthographicSize;
                if (inView == visible.Contains(renderer)) continue;
                if (inView) visible.Add(renderer);
                else visible.Remove(renderer);
                o.Send(inView ? "OnBecameVisible" : "OnBecameInvisible", null);
            }

            foreach (var gone in destroyed)
                if (gone is GameObject o) objects.Remove(o);
                else if (gone is Component c) c.gameObject.components.Remove(c);
            destroyed.Clear();
            Input.down = Input.up = false;
            PlayerPrefs.Save();
        }

        // A dynamic body falls with gravity times its scale and keeps the velocity its forces gave it;
        // on an enabled hinge it keeps its place beside the connected body; any other body stays.
        static void MoveBody(GameObject o, float deltaTime)
        {
            var body = o.GetComponent<Rigidbody2D>();
            if (body == null) return;
            var force = body.force;
            body.force = new Vector2(0, 0);
            if (body.bodyType != RigidbodyType2D.Dynamic) return;
            var hinge = o.GetComponent<HingeJoint2D>();
            if (hinge != null && hinge.enabled && hinge.connectedBody != null)
            {
                var anchor = hinge.connectedBody.transform.position;
                hinge.offset ??= o.transform.position - anchor;
                o.transform.position = anchor + hinge.offset.Value;
                body.velocity = new Vector2(0, 0);
                return;
            }
            body.velocity = new Vector2(body.velocity.x + force.x * deltaTime, body.velocity.y + (force.y - 9.81f * body.gravityScale) * deltaTime);
            o.transform.position += new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime);
        }
    }
}
