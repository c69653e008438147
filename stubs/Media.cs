// Stand-in for Unity's audio, UI, camera and screen. There is no speaker and no renderer: a clip
// that starts playing unmuted prints its name; clips and sprites are blank placeholders.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays in real time, as Unity's audio does, whatever the time scale.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute, loop, playOnAwake = true;
        double startedAt = double.NegativeInfinity;

        public bool isPlaying
        {
            get { return clip != null && (loop ? startedAt > double.NegativeInfinity : Engine.realTime < startedAt + clip.length); }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            startedAt = Engine.realTime;
            if (!mute)
            {
                Console.WriteLine("[speaker] " + clip.name);
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
