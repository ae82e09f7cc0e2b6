// Stand-in for Unity's time, input, application, sound, material and particle types, written from what
// the game's scripts call. Time, keys, touches and the data folder are what the caller sets; sound only
// keeps its settings and whether it plays.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum TouchPhase
    {
        Moved,
        Stationary
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>The names of the keys held down ("up", "down", "left", "right").</summary>
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        /// <summary>"Horizontal" from the left and right keys, "Vertical" from up and down.</summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return Axis("right", "left");
            return Axis("up", "down");
        }

        private static float Axis(string positive, string negative)
        {
            return (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.GetTempPath();
        public static int loadedLevel;

        /// <summary>At the end of the frame the scene's objects go and level n is built; statics stay.</summary>
        public static void LoadLevel(int index)
        {
            Loop.levelToLoad = index;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        public float volume = 1;
        public float pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public float maxEnergy;
    }
}
