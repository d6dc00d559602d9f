// Stand-in for the Unity engine's assets and audio: Texture2D and Sprite sizes, TextAsset, AudioClip
// and AudioSource. Nothing is drawn or heard; a clip plays for its length on the frame clock.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        public int height { get; private set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is ignored in this stub, unlike Unity, which keeps it in the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            return sprite;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class AudioClip : Object
    {
        float[] _data;

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        public float length
        {
            get { return frequency == 0 ? 0 : (float)samples / frequency; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            clip._data = new float[lengthSamples * channels];
            return clip;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            System.Array.Copy(data, 0, _data, offsetSamples * channels, System.Math.Min(data.Length, _data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        float _startTime = -1;

        public AudioClip clip;
        public bool loop;

        public bool isPlaying
        {
            // Playing only means that the clip's length has not passed on the frame clock since
            // Play, or that loop is set; no sound is made.
            get { return _startTime >= 0 && clip != null && (loop || Frames.time - _startTime < clip.length); }
        }

        public void Play()
        {
            _startTime = Frames.time;
        }

        public void Stop()
        {
            _startTime = -1;
        }
    }
}
