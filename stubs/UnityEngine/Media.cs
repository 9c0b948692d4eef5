/*
 * Stands in for the Unity engine's audio and mesh renderer. There is no sound device and no
 * renderer here: a source only keeps its clip, and a mesh renderer its switch and property block.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    public class MaterialPropertyBlock
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : new Color();
        }

        internal void CopyTo(MaterialPropertyBlock other)
        {
            other.colors = new Dictionary<string, Color>(colors);
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        MaterialPropertyBlock block = new MaterialPropertyBlock();

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.CopyTo(block);
        }

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            block.CopyTo(properties);
        }
    }
}
