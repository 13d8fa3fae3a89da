// Stand-in for the Unity engine (not Unity's code): camera, renderers, audio, animator and particle
// components. Nothing is drawn or heard; each keeps the values that the game sets and reads.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor = Color.black;
        public float orthographicSize = 5f;

        /// <summary>
        /// Skips the Camera's own enabled flag, which Unity's Camera.main requires: it returns the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main =>
            Host.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Treats the camera as orthographic and unrotated; Unity's result also follows the
            // camera's rotation and a perspective projection.
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) * Screen.width + Screen.width / 2f,
                (p.y - c.y) / (2 * orthographicSize) * Screen.height + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>Seen by the main camera: on, active, and inside its view.</summary>
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (!enabled || !gameObject.activeInHierarchy || cam == null) return false;
                Vector3 p = transform.position, c = cam.transform.position, s = transform.lossyScale;
                // Tests only the main camera's view against a box of the position and lossyScale;
                // Unity's isVisible is true when any camera, the scene view included, sees the
                // renderer's bounds.
                return Mathf.Abs(p.x - c.x) <= cam.orthographicSize * cam.aspect + Mathf.Abs(s.x) / 2
                    && Mathf.Abs(p.y - c.y) <= cam.orthographicSize + Mathf.Abs(s.y) / 2;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public float startWidth = 1f, endWidth = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
    }

    public class AudioSource : Behaviour
    {
        AudioClip clipValue;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public int timeSamples;

        public AudioClip clip
        {
            get => clipValue;
            set { clipValue = value; isPlaying = false; timeSamples = 0; }
        }

        /// <summary>Plays the clip from timeSamples, where Stop and a new clip leave it at 0.</summary>
        public void Play() => isPlaying = clipValue != null;
        public void Pause() => isPlaying = false;
        public void Stop() { isPlaying = false; timeSamples = 0; }

        internal void Advance(float seconds)
        {
            if (!isPlaying || !enabled || !gameObject.activeInHierarchy) return;
            timeSamples += (int)(clipValue.frequency * seconds);
            if (timeSamples < clipValue.samples) return;
            if (loop) timeSamples %= clipValue.samples;
            else Stop();
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class ParticleSystem : Component
    {
        public bool emissionEnabled = true;
        public float emissionRate = 10f;
        public Color startColor = Color.white;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled
            {
                get => system.emissionEnabled;
                set => system.emissionEnabled = value;
            }
            public MinMaxCurve rate
            {
                get => new MinMaxCurve(system.emissionRate);
                set => system.emissionRate = value.constant;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
    }
}
