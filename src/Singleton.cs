using UnityEngine;

namespace Core.Model
{
    /// <summary>
    /// Base of a scene's single sound player: Instance is the live one, set in Awake.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance;

        protected virtual void Awake()
        {
            Instance = this as T;
        }
    }
}
