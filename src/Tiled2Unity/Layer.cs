/*
 * Abstract base component for layer types; it holds only an Offset in pixels.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public abstract class Layer : MonoBehaviour
    {
        // Offset (in pixels)
        public Vector2 Offset;
    }
}
