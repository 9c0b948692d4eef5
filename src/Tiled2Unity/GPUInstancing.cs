/*
 * Writes Opacity into the mesh renderer as the alpha of a white _Color through a
 * MaterialPropertyBlock. This runs on Awake and on every Inspector edit, and ExecuteInEditMode
 * makes it run outside play mode as well.
 */
using UnityEngine;

namespace Tiled2Unity
{
    [ExecuteInEditMode]
	public class GPUInstancing : MonoBehaviour 
	{
		[Range(0, 1)]
		public float Opacity = 1;

		void Awake()
		{
			SetPropertyBlock();
		}

		void OnValidate()
		{
			SetPropertyBlock();
		}

		void SetPropertyBlock()
		{
			var meshRenderer = this.gameObject.GetComponent<MeshRenderer>();
			// An object without a MeshRenderer is skipped without any message.
			if (meshRenderer != null)
			{
                MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();
				propertyBlock.SetColor("_Color", new Color(1, 1, 1, this.Opacity));
				meshRenderer.SetPropertyBlock(propertyBlock);
			}
		}
	}
}
