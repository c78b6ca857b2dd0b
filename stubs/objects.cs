// Stand-in for the Unity engine's objects (Object, GameObject, Component, Transform, MonoBehaviour,
// Rigidbody2D, Collider2D), with only the members the game's scripts call. Not Unity: no physics is
// integrated, and Scene (objects.cs's last class) is the little frame loop the host steps.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>True once destroyed; such an object then equals null, as in Unity.</summary>
        protected virtual bool gone { get { return false; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.gone, bNull = b is null || b.gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Scene.remove((GameObject)obj); }

        public static void Destroy(Object obj, float t) { Scene.timers.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Scene.time + t)); }

        /// <summary>
        /// Copies the object and its components' fields into the scene; fields that pointed at the
        /// original or its components point at the copy's.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)original.MemberwiseClone();
            var map = new Dictionary<object, object> { { original, copy } };
            copy.components = new List<Component>();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                map[component] = clone;
                copy.components.Add(clone);
            }
            copy.transform = (Transform)map[original.transform];
            foreach (var clone in copy.components)
                for (var type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(clone);
                        if (value != null && map.ContainsKey(value)) field.SetValue(clone, map[value]);
                    }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Scene.add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        protected override bool gone { get { return destroyed; } }

        /// <summary>A new object, in the scene unless it is a prefab, which runs nothing until copied.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab) Scene.add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            bool was = active;
            active = value;
            if (was && !value) foreach (var script in Scene.scripts(this)) Scene.call(script, "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (Scene.objects.Contains(this) && component is MonoBehaviour script) Scene.call(script, "Awake");
            return component;
        }

        public Component GetComponent(System.Type type) { return components.Find(type.IsInstanceOfType); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        protected override bool gone { get { return gameObject.destroyed; } }

        public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Quaternion localRotation { get { return rotation; } }

        /// <summary>The object's own y axis; setting it turns the object about z to face along it.</summary>
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.Euler(0, 0, (float)(System.Math.Atan2(-value.x, value.y) * 180 / System.Math.PI)); }
        }

        /// <summary>Moves the object in its own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;

        public void AddForce(Vector2 force) { velocity = velocity + force; }

        public void AddTorque(float torque) { angularVelocity += torque; }
    }

    public class Collider2D : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield; it resumes in later frames, after their Updates.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Scene.waiting.Add(routine);
        }
    }

    /// <summary>
    /// The frame loop Unity would run: the objects in the scene, messages sent to their scripts by
    /// name, and frames stepped.
    /// </summary>
    public static class Scene
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static List<IEnumerator> waiting = new List<IEnumerator>();
        internal static readonly List<KeyValuePair<GameObject, double>> timers = new List<KeyValuePair<GameObject, double>>();

        /// <summary>Empties the scene, as when a new one loads.</summary>
        public static void clear()
        {
            objects.Clear();
            waiting.Clear();
            timers.Clear();
            time = 0;
            Input.held.Clear();
        }

        internal static void add(GameObject obj)
        {
            obj.destroyed = false;
            objects.Add(obj);
            foreach (var script in scripts(obj)) { script.started = false; call(script, "Awake"); }
        }

        internal static void remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
        }

        internal static List<MonoBehaviour> scripts(GameObject obj)
        {
            return obj.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
        }

        /// <summary>Calls the method of that name, whatever its access; one returning IEnumerator runs as a coroutine.</summary>
        internal static void call(MonoBehaviour script, string method, params object[] args)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return;
            var result = found.Invoke(script, args);
            if (result is IEnumerator routine) script.StartCoroutine(routine);
        }

        /// <summary>
        /// Sends a message to the scripts of a live, active object, as Unity's input and physics do;
        /// a script's Start runs before the first message it gets.
        /// </summary>
        public static void send(GameObject obj, string message, params object[] args)
        {
            if (obj.destroyed || !obj.activeSelf) return;
            foreach (var script in scripts(obj))
            {
                if (!script.started) { script.started = true; call(script, "Start"); }
                call(script, message, args);
            }
        }

        /// <summary>
        /// One frame: Start and Update on active objects (OnGUI too when asked), then the waiting
        /// coroutines, then the timed destroys that are due.
        /// </summary>
        public static void step(float deltaTime, string message = "Update")
        {
            Time.deltaTime = deltaTime;
            foreach (var obj in objects.ToArray()) send(obj, message);
            if (message != "Update") return;
            time += deltaTime;
            var resumed = waiting;
            waiting = new List<IEnumerator>();
            foreach (var routine in resumed) if (routine.MoveNext()) waiting.Add(routine);
            foreach (var timer in timers.ToArray())
                if (timer.Value <= time) { timers.Remove(timer); remove(timer.Key); }
        }
    }
}
