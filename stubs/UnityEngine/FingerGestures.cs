// Stand-in for this project of FingerGestures' finger events: the host sends them with
// SendMessage("OnFingerDown"/"OnFingerUp", evt) to the tapped object, Selection being that object.
using UnityEngine;

public class FingerEvent
{
	public GameObject Selection { get; set; }
}

public class FingerDownEvent : FingerEvent { }

public class FingerUpEvent : FingerEvent { }
