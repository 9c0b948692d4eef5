/*
 * Component that logs an error every frame for as long as it stays on an object, naming the xml
 * path and the object, so any object that still carries it after import stands out in the console.
 */
using UnityEngine;

namespace Tiled2Unity
{
	// Added to objects when we want notification of when they are actually added into the scene
	public class ImportBehaviour : MonoBehaviour 
	{
		public string Tiled2UnityXmlPath = string.Empty; // So we know what to import eventually
		public string ExporterTiled2UnityVersion = "tiled2unity.version.not.set";

		void Update()
		{
			// Anything still with an ImportBehaviour is not set
			Debug.LogError(string.Format("ImportBehaviour based on '{0}' left in scene after importing. Check if import was successful and remove this object from scene {1}", 
				this.Tiled2UnityXmlPath, this.gameObject.name));
		}
	}
}
