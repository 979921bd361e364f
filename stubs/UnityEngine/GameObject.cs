// Stand-in for Unity's engine API: Object, Component, MonoBehaviour and GameObject as plain C# objects.
// The scene is the list of every GameObject made; the frame loop (Engine.cs) sends the messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// This is true for any object that is not null. Unity's also gives false for an object
        /// that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object exists) {
            return (object)exists != null;
        }
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType) {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (!components.Any(require.requiredComponent.IsInstanceOfType)) {
                    AddComponent(require.requiredComponent);
                }
            }
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (activeSelf) {
                Engine.Enable(component);
            }
            return component;
        }

        /// <summary>
        /// The first component that is a T, which may be an interface.
        /// </summary>
        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Activating wakes and enables the components, deactivating disables them.
        /// </summary>
        public void SetActive(bool value) {
            if (activeSelf == value) {
                return;
            }
            activeSelf = value;
            foreach (var component in components.ToArray()) {
                if (value) {
                    Engine.Enable(component);
                } else {
                    Engine.Send(component, "OnDisable");
                }
            }
        }

        public static GameObject Find(string name) {
            return scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value) {
            foreach (var component in components.ToArray()) {
                Engine.Send(component, methodName, value);
            }
        }
    }
}
