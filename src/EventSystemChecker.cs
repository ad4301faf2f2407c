/*
 * On Awake, if the scene has no EventSystem, creates one with a StandaloneInputModule that is
 * forced active.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour
{
    void Awake()
    {
        EventSystem es = FindObjectOfType<EventSystem>();
        if (!es)
        {
            GameObject eso = new GameObject("EventSystem");
            eso.AddComponent<EventSystem>();
            StandaloneInputModule sim = eso.AddComponent<StandaloneInputModule>();
            sim.forceModuleActive = true;
        }
    }
}
