// Stand-in for the Unity engine: objects, components, transforms and vectors.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public class Object
    {
        public string name;

        // Clones a GameObject with its children and components, as "<name>(Clone)", into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Rotation is ignored and only GameObjects can be cloned here, unlike Unity, which
            // applies the rotation and can also clone components.
            GameObject clone = Clone((GameObject)original, null);
            clone.name += "(Clone)";
            clone.transform.position = position;
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag };
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.eulerAngles = original.transform.eulerAngles;
            if (parent != null)
                clone.transform.SetParent(parent);
            foreach (Component c in original.components)
                if (!(c is Transform))
                    clone.components.Add(c.CopyTo(clone));
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        internal Component CopyTo(GameObject owner)
        {
            // A shallow copy: references to other objects of the cloned hierarchy still point at
            // the originals, unlike Unity, which remaps them to the clone.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)c;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Scene.Find(g => g.tag == tag);
        }
    }

    // Position relative to the parent; a turn about the vertical axis only.
    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles;
        internal List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent { get { return _parent; } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public void SetParent(Transform p)
        {
            // The local position is kept, so the world position shifts, unlike Unity, whose
            // SetParent keeps the world position by default.
            _parent = p;
            p.children.Add(this);
        }

        public Vector3 TransformDirection(Vector3 d)
        {
            double a = eulerAngles.y * Math.PI / 180;
            return new Vector3((float)(d.x * Math.Cos(a) + d.z * Math.Sin(a)), d.y, (float)(d.z * Math.Cos(a) - d.x * Math.Sin(a)));
        }
    }

    public class Light : Behaviour
    {
        public float range;
    }

    public class AudioClip : Object
    {
    }
}
