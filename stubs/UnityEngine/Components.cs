// Stand-in for the Unity engine (UnityEngine): sound, animation, canvases, renderers and the camera.
// They keep the state that the scripts set; no sound is made and nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>
        /// isPlaying turns false only through Stop, since no clip ever ends here; in Unity it turns
        /// false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        /// <summary>
        /// Always an empty state here, whatever was set; Unity reports the layer's current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();

        public static int StringToHash(string name)
        {
            int hash = 0;
            foreach (char c in name) hash = hash * 31 + c;
            return hash;
        }
    }

    public class Canvas : Behaviour { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Player.objects)
                    if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera camera && camera.enabled)
                        return camera;
                return null;
            }
        }

        // The screen's centre is the camera's position; half the screen's height is orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize / (Screen.height / 2f);
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) * unitsPerPixel, at.y + (position.y - Screen.height / 2f) * unitsPerPixel, at.z + position.z);
        }
    }
}
