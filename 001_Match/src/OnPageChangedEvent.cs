/*
 * UnityEvent with one int argument, serializable so its listeners can be set in the Inspector.
 */
using UnityEngine.Events;

[System.Serializable]
public class OnPageChangedEvent : UnityEvent<int>
{

}
