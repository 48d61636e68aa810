// Stand-in for UnityEngine.EventSystems: EventTrigger keeps its entries. There is no pointer input to raise
// them here.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems {
    public enum EventTriggerType {
        PointerEnter = 0
    }

    public class BaseEventData { }

    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventTrigger : MonoBehaviour {
        public List<Entry> triggers { get; set; } = new List<Entry>();

        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();

            /// <summary>Instantiate's copy: the same event type, without the runtime listeners.</summary>
            internal Entry Copy() => new Entry { eventID = eventID };
        }
    }
}
