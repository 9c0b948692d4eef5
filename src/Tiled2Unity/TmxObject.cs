/*
 * Base component of the imported Tiled objects (rectangle, circle, polygon, polyline and tile).
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TmxObject : MonoBehaviour
    {
    }
}
