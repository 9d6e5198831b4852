// Stand-in for the game engine (UnityEngine), not the engine itself: Component, Transform,
// Behaviour and MonoBehaviour. Transform keeps world values only; children don't follow parents.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public void SetParent(Transform parent)
        {
            bool was = gameObject.activeInHierarchy;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            Engine.ActiveChanged(gameObject, was);
        }

        // Turns the forward (+z) axis toward the target, keeping world up.
        public void LookAt(Transform target)
        {
            N.Vector3 forward = target.position.ToNumerics() - position.ToNumerics();
            if (forward.LengthSquared() == 0)
            {
                return;
            }
            forward = N.Vector3.Normalize(forward);
            N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, forward));
            N.Vector3 up = N.Vector3.Cross(forward, right);
            N.Matrix4x4 m = new N.Matrix4x4(
                right.X, right.Y, right.Z, 0,
                up.X, up.Y, up.Z, 0,
                forward.X, forward.Y, forward.Z, 0,
                0, 0, 0, 1);
            rotation = Quaternion.FromNumerics(N.Quaternion.CreateFromRotationMatrix(m));
        }

        // Turns by Euler degrees about the local axes: z, then x, then y, as the engine does.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            const float rad = (float)(System.Math.PI / 180);
            N.Quaternion euler = N.Quaternion.CreateFromYawPitchRoll(yAngle * rad, xAngle * rad, zAngle * rad);
            rotation = Quaternion.FromNumerics(N.Quaternion.Normalize(rotation.ToNumerics() * euler));
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(new Engine.Job { owner = this, routine = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        // Calls a method by name, private ones too, as the engine calls Awake, Start, Update,
        // Invoke and messages; nothing when this script has no such method.
        internal object Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
