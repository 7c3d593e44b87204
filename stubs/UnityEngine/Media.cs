// A stand-in for the Unity engine, not Unity: textures, materials, GUI elements and sound as plain data.
// Nothing is drawn and no sound is heard: each sound that starts or stops is printed.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class MovieTexture : Texture
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // On the screen at the transform's x, y as a fraction of the screen, plus pixelInset.
    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition, Camera camera = null)
        {
            Rect r = pixelInset;
            return new Rect(transform.position.x * Screen.width + r.x, transform.position.y * Screen.height + r.y, r.width, r.height).Contains(screenPosition);
        }
    }

    public class GUIText : Component { }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        AudioClip playing;
        public float volume = 1;
        public bool loop, ignoreListenerVolume;
        public bool isPlaying { get; private set; }
        bool paused;
        float time;

        // A new clip stops the one that was playing.
        public AudioClip clip
        {
            get { return playing; }
            set { if (value != playing) Stop(); playing = value; }
        }

        internal float heard { get { return System.Math.Max(0, volume * (ignoreListenerVolume ? 1 : AudioListener.volume)); } }

        void Say(string what, AudioClip sound) { Debug.Log("sound " + name + " " + what + " " + sound); }

        public void Play()
        {
            if (!clip) return;
            if (!paused) time = 0;
            paused = false;
            isPlaying = true;
            Say("plays", clip);
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
            Say("pauses", clip);
        }

        public void Stop()
        {
            if (isPlaying || paused) Say("stops", clip);
            isPlaying = paused = false;
        }

        public void PlayOneShot(AudioClip clip) { Say("plays once", clip); }

        // A clip that does not loop stops after its length.
        internal void Advance()
        {
            if (!isPlaying || !clip) return;
            time += Engine.step;
            if (time < clip.length) return;
            time = loop ? time - clip.length : 0;
            if (!loop) { isPlaying = false; Say("ends", clip); }
        }
    }
}
