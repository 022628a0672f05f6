// Stand-in for Unity's UI event system, which is not here: a pointer is over a UI object when its
// touch lies within a collider on an active object.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The one on an active object of the scene.
        public static EventSystem current
        {
            get
            {
                List<EventSystem> active = GameObject.FindActive<EventSystem>();
                return active.Count > 0 ? active[0] : null;
            }
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == pointerId)
                {
                    return Collider.FindAt(touch.position) != null;
                }
            }
            return false;
        }
    }
}
