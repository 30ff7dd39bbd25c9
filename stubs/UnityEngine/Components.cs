// Stand-in for the Unity engine: GUI elements, rendering, animation, audio and particle components (state only).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() => new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
    }

    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material;
        public Color color = Color.white;
        public int fontSize;
        public TextAnchor anchor;
        public Vector2 pixelOffset;
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, 0, 0);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, fieldOfView = 60, depth;
        public bool orthographic;
    }

    public class Renderer : Component
    {
        Material shared, own;
        public bool enabled { get; set; } = true;
        // The renderer's own copy, made on first use as Unity does.
        public Material material
        {
            get => own ??= shared == null ? new Material() : new Material(shared);
            set { shared = value; own = value; }
        }
        public Material sharedMaterial { get => own ?? shared; set { shared = value; own = null; } }
        internal override void Cloned() { shared = own ?? shared; own = null; }
    }

    public class MeshRenderer : Renderer { }

    public class AnimationClip : Object
    {
        public float length = 0.3f;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;
        float startTime;
        public bool playAutomatically = true;
        public AnimationClip clip;
        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : clip != null && clip.name == name ? clip : null;
        public bool Play() => clip != null && Play(clip.name);
        // As in Unity, a name with no clip plays nothing.
        public bool Play(string animation)
        {
            if (animation == null || GetClip(animation) == null) return false;
            playing = animation;
            startTime = Time.time;
            return true;
        }
        public bool IsPlaying(string name) => name != null && playing == name && Time.time - startTime < GetClip(name).length;
        public bool isPlaying => playing != null && IsPlaying(playing);
        public void Stop() => playing = null;
        public void Stop(string name) { if (playing == name) playing = null; }
        internal override void Cloned() { clips = new Dictionary<string, AnimationClip>(clips); playing = null; }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startTime;
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float volume = 1, pitch = 1;

        public bool isPlaying => playing && (loop || clip == null || Time.realtimeSinceStartup - startTime < clip.length);
        public void Play()
        {
            playing = true;
            startTime = Time.realtimeSinceStartup;
        }
        public void Stop() => playing = false;
        internal override void Cloned() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10, startDelay, startLifetime = 5, startSize = 1, startSpeed = 5;
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play and Stop only set this flag. No particles are spawned or simulated, whereas Unity's
        /// ParticleSystem emits particles while it plays.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        internal override void Cloned() => isPlaying = false;
    }

    public class LightmapData
    {
        public Texture2D lightmapFar, lightmapNear;
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// This does nothing in this stub. Unity combines the meshes under the given root into
        /// static batches.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
