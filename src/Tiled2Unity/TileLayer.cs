/*
 * Layer subclass that adds nothing to the inherited Offset field.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileLayer : Layer
    {
    }
}
