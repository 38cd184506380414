// Stand-in for the Unity engine's built-in components (not Unity itself). Physics belongs to the host:
// it sets a wheel's ground and delivers trigger and particle messages with SendMessage.
using UnityEngine.Events;

namespace UnityEngine
{
    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        /// <summary>The collider the host has put under this wheel, if any.</summary>
        public Collider ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return ground;
        }
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.scene)
                    if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Sprite : Object { }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class ContextMenuAttribute : System.Attribute
    {
        public ContextMenuAttribute(string itemName) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
