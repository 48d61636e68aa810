// Stand-in for Unity's visual, audio and physics classes: Animator (keeps its parameters), Camera (plain
// projection math), Canvas, CanvasGroup, renderers, Cloth, colliders, audio, Physics/Physics2D (no colliders
// exist, so nothing is ever hit), LayerMask, SortingLayer and the inspector attributes. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>No animation runs, so no state has a tag.</summary>
    public struct AnimatorStateInfo {
        public bool IsTag(string tag) => false;
    }

    /// <summary>No animation runs: the parameters are kept so that they read back, a trigger stays set.</summary>
    public class Animator : Behaviour {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }

        public void SetLayerWeight(int layerIndex, float weight) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    /// <summary>Nothing is ever hit (see Physics), so a ray keeps nothing.</summary>
    public struct Ray { }

    public struct RaycastHit {
        public Transform transform => null;
    }

    public struct RaycastHit2D { }

    public class Camera : Behaviour {
        /// <summary>Vertical field of view in degrees.</summary>
        const float FieldOfView = 60f;

        /// <summary>Width over height: the screen's.</summary>
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>x, y in pixels, z the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float halfH = (float)Math.Tan(FieldOfView * Mathf.Deg2Rad / 2f) * position.z;
            float halfW = halfH * aspect;
            float nx = position.x / Screen.width * 2f - 1f;
            float ny = position.y / Screen.height * 2f - 1f;
            var local = new Vector3(nx * halfW, ny * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public class Canvas : Behaviour {
        public Camera worldCamera { get; set; }
        public int sortingLayerID { get; set; }
    }

    public class CanvasGroup : Behaviour {
        public float alpha { get; set; } = 1f;
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class BoxCollider : Component { }

    public class SphereCollider : Component { }

    /// <summary>No cloth is simulated, so the pair keeps nothing.</summary>
    public struct ClothSphereColliderPair {
        public ClothSphereColliderPair(SphereCollider a) { }
    }

    public class Cloth : Component {
        public bool enabled { get; set; } = true;
        public ClothSphereColliderPair[] sphereColliders { get; set; } = new ClothSphereColliderPair[0];
    }

    public class AudioClip : Object {
        AudioClip() { }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
    }

    public class AudioListener : Behaviour { }

    public static class Physics {
        /// <summary>No colliders exist in the stand-in: nothing is hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            hitInfo = default;
            return false;
        }
    }

    public static class Physics2D {
        /// <summary>No colliders exist in the stand-in: nothing is hit.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) => new RaycastHit2D[0];
    }

    public struct LayerMask {
        int m_Mask;

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        /// <summary>Unity's built-in layers; the project's own layers are not known here (-1).</summary>
        public static int NameToLayer(string layerName) {
            switch (layerName) {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }

        public static int GetMask(params string[] layerNames) {
            int mask = 0;
            foreach (string n in layerNames) {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public static class SortingLayer {
        static readonly List<string> layers = new List<string> { "Default" };

        /// <summary>"Default" is 0; every other name gets its own id the first time it is asked for.</summary>
        public static int NameToID(string name) {
            int i = layers.IndexOf(name);
            if (i < 0) {
                layers.Add(name);
                i = layers.Count - 1;
            }
            return i;
        }
    }

    // ---- attributes ----

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
