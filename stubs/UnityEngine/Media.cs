// Stand-in for the Unity engine: sound, animation, particles, textures and canvases. Nothing is
// heard or drawn; a sound that plays writes a line naming its object.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    // Plays one clip at a time, as a clip played in Unity's default mode stops the others.
    public class Animation : Behaviour
    {
        private string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void Stop(string name)
        {
            if (playing == name)
                playing = null;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Texture : Object
    {
    }

    public class Canvas : Behaviour
    {
    }
}
