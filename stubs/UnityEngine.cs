// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, and
// Player, which runs a frame as Unity's player does. There is no renderer and no physics; the
// screen is a top view of the board, and the one collider is the board's plane y = 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o) {
            return o != null && !o.destroyed;
        }

        // Clones a GameObject as Unity copies a prefab: the components' fields are copied and the
        // clone is Awake.
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            clone.activeSelf = source.activeSelf;
            foreach (Component c in source.components) {
                // A shallow copy: a list field is shared with the original, whereas Unity gives
                // the clone its own copy of serialized fields.
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
                clone.components.Add(copy);
            }
            foreach (MonoBehaviour b in clone.components.OfType<MonoBehaviour>().ToList()) Player.Call(b, "Awake");
            return clone as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            T clone = Instantiate(original);
            GameObject go = clone as GameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj) {
            GameObject go = obj as GameObject;
            // Only a GameObject is destroyed here; Unity also destroys a component passed in.
            if (!go) return;
            // Counts as destroyed at once; Unity destroys the object only after the current
            // frame's updates.
            go.destroyed = true;
            Player.scene.Remove(go);
            Player.routines.RemoveAll(r => r.owner.gameObject == go);
        }

        /// <summary>
        /// Does nothing here, and NewScene destroys every object; Unity keeps such an object across
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
        }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Player.scene.Add(this);
        }

        public GameObject gameObject {
            get { return this; }
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) Player.Call(c as MonoBehaviour, "Awake");
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        // Positions are world positions here, so the parent changes nothing.
        public void SetParent(Transform parent) {
        }

        public void LookAt(Vector3 worldPosition) {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        // Runs the routine at once up to its first yield, as Unity does.
        public void StartCoroutine(IEnumerator routine) {
            Player.Routine r = new Player.Routine { owner = this, routine = routine };
            Player.routines.Add(r);
            Player.Step(r);
        }

        public void Invoke(string methodName, float time) {
            StartCoroutine(Delay(methodName, time));
        }

        IEnumerator Delay(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Player.Call(this, methodName);
        }
    }

    // The frame loop of Unity's player; the host runs one frame with RunFrame.
    public static class Player {
        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float wakeAt;
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static int frame;
        static float time;

        // Unity's messages are private methods in src/, so they are found by name.
        internal static void Call(MonoBehaviour b, string method) {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, null);
        }

        internal static void Step(Routine r) {
            if (!r.routine.MoveNext()) {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.routine.Current as WaitForSeconds;
            r.frame = frame;
            r.wakeAt = time + (wait == null ? 0f : wait.seconds);
        }

        static IEnumerable<MonoBehaviour> Active() {
            return scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        // Starts a new scene: every object of the last one is gone.
        public static void NewScene() {
            foreach (GameObject go in scene.ToList()) Object.Destroy(go);
            Input.pressed = false;
        }

        public static void RunFrame(float deltaTime) {
            frame++;
            time += deltaTime;
            foreach (MonoBehaviour b in Active().Where(behaviour => !behaviour.started)) {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Active()) {
                if (b) Call(b, "Update");
            }
            foreach (Routine r in routines.ToList()) {
                if (routines.Contains(r) && r.frame < frame && r.wakeAt <= time) Step(r);
            }
            Input.pressed = false;
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public static float Distance(Vector3 a, Vector3 b) {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion {
        System.Numerics.Quaternion q;

        public static Quaternion identity {
            get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; }
        }

        // Degrees, turned about z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z) {
            float r = MathF.PI / 180f;
            return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r) };
        }

        public static Quaternion LookRotation(Vector3 forward) {
            float length = Vector3.Distance(forward, new Vector3());
            float yaw = MathF.Atan2(forward.x, forward.z);
            float pitch = -MathF.Asin(forward.y / length);
            return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0f) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point) {
            System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public static class Input {
        // Set by the host; a press lasts one frame.
        public static Vector3 mousePosition;
        public static bool pressed;

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && pressed;
        }
    }

    public struct Ray {
        public Vector3 origin, direction;
    }

    public struct RaycastHit {
        public Vector3 point;
    }

    public class Camera : Component {
        public static Camera main {
            // Any camera counts here; Unity's Camera.main finds an enabled one tagged MainCamera.
            get { return Player.scene.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // Screen point (x, y) lies over world point (x, 0, y).
        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray { origin = new Vector3(position.x, 10f, position.y), direction = new Vector3(0, -1, 0) };
        }
    }

    public static class Physics {
        // The board's plane y = 0, eight squares of one unit from the origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            hitInfo = new RaycastHit();
            if (ray.direction.y >= 0) return false;
            float distance = -ray.origin.y / ray.direction.y;
            hitInfo.point = ray.origin + ray.direction * distance;
            return distance <= maxDistance && hitInfo.point.x >= 0 && hitInfo.point.x < 8 && hitInfo.point.z >= 0 && hitInfo.point.z < 8;
        }
    }

    public static class LayerMask {
        // One layer holds everything here.
        public static int GetMask(params string[] layerNames) {
            return -1;
        }
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text = "";
    }
}
