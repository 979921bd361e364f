// Stand-in for Unity's engine API: Transform, Rigidbody, Camera, Collision, Texture2D and the UI Text and Button.
// No physics solver and no renderer: a Rigidbody moves its transform, a camera only has its place.
using System.Linq;

namespace UnityEngine {
    public class Transform : Component {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right {
            get { return rotation * Vector3.right; }
        }

        public Vector3 InverseTransformDirection(Vector3 direction) {
            return Quaternion.Inverse(rotation) * direction;
        }

        public Vector3 InverseTransformPoint(Vector3 point) {
            return Quaternion.Inverse(rotation) * (point - position);
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public Vector3 position {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        public void MovePosition(Vector3 position) {
            transform.position = position;
        }

        public void MoveRotation(Quaternion rotation) {
            transform.rotation = rotation;
        }
    }

    public class Camera : MonoBehaviour {
        /// <summary>
        /// The first camera on an active object of the scene.
        /// </summary>
        public static Camera main {
            get { return GameObject.scene.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Collision {
        internal Collision(GameObject other) {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Texture2D : Object {
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text;
    }

    public class Button : MonoBehaviour {
    }
}
