// Stand-in for the engine: a scene object with its tag, layer, active state and components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag not defined in the project is
        /// set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;

        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public Transform transform { get; }

        /// <summary>
        /// A new object joins the scene.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool joinScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (joinScene)
            {
                JoinScene();
            }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Re-activation wakes the object's behaviours that were never woken and enables them.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            // Turning an object off sends no OnDisable here, unlike Unity, which calls it on the
            // object's enabled behaviours.
            activeSelf = value;
            if (!wasActive && activeInHierarchy && inScene)
            {
                Enable();
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// On an active object in the scene, Awake and OnEnable run at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
            }
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Only active objects in the scene are found.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return FrameLoop.objects.FindAll(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }

        internal void JoinScene()
        {
            inScene = true;
            FrameLoop.objects.Add(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.JoinScene();
            }
            if (transform.parent == null && activeInHierarchy)
            {
                Enable();
            }
        }

        private void Enable()
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Wake();
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Enable();
                }
            }
        }
    }
}
