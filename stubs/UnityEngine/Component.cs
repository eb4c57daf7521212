// Stand-in of the Unity 4 engine for this project: Component and Behaviour, the parts attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        /// <summary>
        /// Write-only in this stub; Unity's Component.tag can also be read.
        /// </summary>
        public string tag { set { go.tag = value; } }
        public Animation animation { get { return go.animation; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }

        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        internal bool Live { get { return !destroyed && enabled && go.activeInHierarchy; } }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
