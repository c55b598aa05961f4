using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one group of child objects at a time: each state names the objects that are active in it,
/// and setting CurrentState activates the objects of that state and hides those of the others.
/// </summary>
public class SimpleStateControl : MonoBehaviour
{
    [System.Serializable]
    public class State
    {
        public string name;
        public GameObject[] objects;
    }

    public List<State> states = new List<State>();
    private string currentState;

    public string CurrentState
    {
        get { return currentState; }
        set
        {
            currentState = value;
            // An object listed in several states stays active when the chosen state lists it.
            foreach (State state in states)
            {
                if (state.name != value) SetActive(state, false);
            }
            foreach (State state in states)
            {
                if (state.name == value) SetActive(state, true);
            }
        }
    }

    private static void SetActive(State state, bool active)
    {
        if (state.objects == null) return;
        foreach (GameObject obj in state.objects)
        {
            if (obj != null) obj.SetActive(active);
        }
    }
}
