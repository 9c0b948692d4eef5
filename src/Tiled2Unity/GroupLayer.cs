using UnityEngine;

namespace Tiled2Unity
{
    // Associated with a group layer in Tiled
    public class GroupLayer : Layer
    {
    }
}
