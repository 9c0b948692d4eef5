/*
 * TmxObject subclass with no members of its own; only its type sets it apart.
 */
using UnityEngine;

namespace Tiled2Unity
{ 
    public class PolylineObject : TmxObject
    {
    }
}
