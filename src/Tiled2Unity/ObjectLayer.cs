/*
 * Layer subclass that adds only a Color field to the inherited Offset.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class ObjectLayer : Layer
    {
        public Color Color;
    }
}
