// Stand-in for the game engine (UnityEngine), not the engine itself: its base Object.
// A destroyed object compares == null, as in the engine.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                Engine.Destroy(go);
            }
            else if ((object)obj != null)
            {
                obj.destroyed = true;
            }
        }

        // Only a GameObject is kept here; src passes gameObject.
        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go)
            {
                go.keep = true;
            }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
