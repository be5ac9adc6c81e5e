// Stand-in for the engine's EventSystem (not the real engine): the scene's pointer handler; nothing is drawn, so no UI is ever under the pointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The enabled one, as in the engine: a scene needs an object with this component.
        public static EventSystem current { get; private set; }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }

        protected void OnEnable()
        {
            current = this;
        }

        protected void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
