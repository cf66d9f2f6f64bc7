/*
 * Tracks whether the pointer is over a UI panel by adding pointer enter and exit entries to the
 * required EventTrigger at start. The result goes into GameVar.MouseOnPanel, which tile selection
 * reads so that clicks on the panel do not clear the current selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class IsMouseOverTouchZone : MonoBehaviour
{

    public bool BlockedByUI;

    private EventTrigger eventTrigger;

    void Start()
    {
        eventTrigger = GetComponent<EventTrigger>();

        if (eventTrigger != null)
        {
            var entryEnter = new EventTrigger.Entry();
            entryEnter.eventID = EventTriggerType.PointerEnter;
            entryEnter.callback.AddListener((eventData) => { EnterUI(); });
            eventTrigger.triggers.Add(entryEnter);

            var entryExit = new EventTrigger.Entry();
            entryExit.eventID = EventTriggerType.PointerExit;
            entryExit.callback.AddListener((eventData) => { ExitUI(); });
            eventTrigger.triggers.Add(entryExit);
        }
        else
        {
            Debug.Log("No Event Trigger");
        }
    }

    public void EnterUI()
    {
        BlockedByUI = true;
        GameVar.MouseOnPanel = BlockedByUI;
    }

    public void ExitUI()
    {
        BlockedByUI = false;
        GameVar.MouseOnPanel = BlockedByUI;
    }
}
