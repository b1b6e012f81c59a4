// Stand-in for Unity (which cannot run here): objects, components and behaviours, only as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null);

        /// <summary>
        /// The rotation is ignored, unlike Unity, which applies it to the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position);

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var typed = System.Array.CreateInstance(type, found.Length);
            System.Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type componentType)
        {
            var component = Attach((Component)Activator.CreateInstance(componentType));
            if (Engine.scene.Contains(this)) Engine.Send(component, "Awake");
            return component;
        }

        /// <summary>
        /// Only types in namespace UnityEngine of this stub's assembly are found, so a game
        /// script's name gives no type; Unity's string overload also takes script class names.
        /// </summary>
        public Component AddComponent(string className) => AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Send(behaviour, methodName);
        }

        public Transform transform => (Transform)components[0];
        public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;
        public AudioSource audio => GetComponent(typeof(AudioSource)) as AudioSource;
        public GUITexture guiTexture => GetComponent(typeof(GUITexture)) as GUITexture;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public GUITexture guiTexture => gameObject.guiTexture;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        /// <summary>
        /// Only the parent's position is subtracted; Unity also undoes the parent's rotation and
        /// scale.
        /// </summary>
        public Vector3 localPosition => parent == null ? position : position - parent.position;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }
}
