/*
 * Extension method that returns the component of type T already on the object and adds a new one
 * only when none is found, so repeated calls never add a second component.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public static class GameObjectExtensions
    {
        // Gets or adds component to a game object
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            T comp = gameObject.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }

            return gameObject.AddComponent<T>();
        }
    }
}
