using UnityEngine;
using com.solreRen.Board;
using com.solreRen.Manager;
using com.solreRen.Data;

public class ActivityButton : MonoBehaviour {

	public ActivityButton()
	{
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
