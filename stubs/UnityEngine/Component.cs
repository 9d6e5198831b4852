// Stand-in for the game engine (UnityEngine), not the engine itself: Component, Transform,
// Behaviour and MonoBehaviour. Transform keeps world values only; children don't follow parents.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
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
            N.Vector3 right = N.Vector3.Cross(N.Vector3.UnitY, forward);
            right = right.LengthSquared() == 0 ? N.Vector3.UnitX : N.Vector3.Normalize(right);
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
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return;
            }
            Engine.Run(new Engine.Coroutine { owner = this, routine = routine });
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = Method(methodName, 0);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Engine.now + time, frame = Engine.frame });
        }

        MethodInfo Method(string methodName, int parameters)
        {
            return GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= parameters)
                .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
        }

        // Calls a method by name, as the engine calls Awake, Start, Update and messages; false when
        // this script has no such method.
        internal bool Call(string methodName, object value = null)
        {
            MethodInfo method = Method(methodName, value == null ? 0 : 1);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
