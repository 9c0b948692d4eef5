/*
 * TmxObject subclass that stores raw horizontal and vertical flip flags along with the tile's
 * width and height after scaling. The Header and Tooltip attributes only group and label these
 * fields in the Inspector.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileObject : TmxObject
    {
        // Tmx information about the tile's flipping (some information is encapsulated in transform matrix)
        [Header("Tmx Tile Object Properties (Raw Data)")]
        public bool TmxFlippingHorizontal;
        public bool TmxFlippingVertical;

        [Header("Tile Object Properties")]
        [Tooltip("Imported Tile Width (after scaling and transforms applied)")]
        public float TileWidth;

        [Tooltip("Imported Tile Height (after scaling and transforms applied)")]
        public float TileHeight;    
    }
}
