// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use (sound,
// animation, rigidbody, box collider, navigation agent, camera, light, particles). Plain: they keep
// the state the scripts read and move what the scripts move; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float playedAt = float.NaN;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, maxDistance = 500f;
        public bool playOnAwake = true, loop;
        public void Play() => playedAt = Time.time;
        public bool isPlaying => !float.IsNaN(playedAt) && (loop || clip == null || Time.time < playedAt + clip.length / pitch);
    }

    /// <summary>Remembers the clip playing; Play of another clip replaces it.</summary>
    public class Animation : Behaviour
    {
        public string playing { get; private set; }
        public void Play(string clip) => playing = clip;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>A force over one physics step on a body of unit mass, as Unity's default force
        /// mode applies it.</summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * Engine.FixedStep;
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public Vector3 worldCenter => transform.position + transform.rotation * center;

        /// <summary>The fraction of the path from `from` at which it enters the box, or above 1 when
        /// it misses.</summary>
        internal float Cross(Vector3 from, Vector3 path)
        {
            Quaternion back = Quaternion.Inverse(transform.rotation);
            Vector3 p = back * (from - worldCenter), d = back * path;
            float enter = 0f, leave = 1f;
            float[] start = { p.x, p.y, p.z }, step = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(step[i]) < 1e-9f)
                {
                    if (System.Math.Abs(start[i]) > half[i]) return 2f;
                    continue;
                }
                float a = (-half[i] - start[i]) / step[i], b = (half[i] - start[i]) / step[i];
                if (a > b) (a, b) = (b, a);
                enter = System.Math.Max(enter, a);
                leave = System.Math.Min(leave, b);
                if (enter > leave) return 2f;
            }
            return enter;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>Walks straight toward its destination at its speed while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;
        public float speed = 3.5f;
        public void SetDestination(Vector3 target) => destination = target;

        internal void Move(float delta)
        {
            if (!enabled || destination == null) return;
            Vector3 way = destination.Value - transform.position;
            float step = speed * delta;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
    }

    public class Light : Behaviour { }

    /// <summary>Plays once from its object's awakening for its duration.</summary>
    public class ParticleSystem : Component
    {
        float startedAt;
        public float duration = 1f;
        internal override void Awoken() => startedAt = Time.time;
        public bool isStopped => Time.time >= startedAt + duration;
    }
}
