// Stand-in for the engine's assets, renderers, lights, sound and animation, input and log (the
// engine itself is not here): only the members that src/ and example/ call. Sounds and animator
// states are printed to standard output, nothing is drawn or heard.
using System;

namespace UnityEngine
{
    public class Material : Object { }

    public class Mesh : Object { }

    public class MeshRenderer : Component
    {
        public Material material { get; set; }
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class BoxCollider : Component { }

    public class Light : Behaviour { }

    public class Animator : Behaviour
    {
        public string stateName { get; private set; }

        public void Play(string stateName)
        {
            this.stateName = stateName;
            Console.WriteLine(name + ": " + stateName);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; init; }
    }

    public class AudioSource : Behaviour
    {
        bool played;
        float playedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public float pitch { get; set; }
        public bool loop { get; set; }

        /// <summary>
        /// True from Play until the clip's length has passed in game time, or always while looping.
        /// </summary>
        public bool isPlaying => played && (loop || Time.time < playedAt + clip.length);

        public void Play()
        {
            played = true;
            playedAt = Time.time;
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        A,
        D,
        W,
        LeftArrow,
        RightArrow,
        UpArrow
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Engine.releasedKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
    }
}
