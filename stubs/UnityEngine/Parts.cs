// Stand-in for the game engine (UnityEngine), not the engine itself: the parts that src sets or
// reads. Animator remembers the state it was told to play; nothing animates, renders, plays sound
// or simulates physics.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // The stand-in's own: the state that Play was given last.
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
    }

    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
