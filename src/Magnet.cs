/*
 * Each frame, puts this object at the position of the Player-tagged object, if one exists.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

	void Start () {
	
	}

	void Update () {

		if (GameObject.FindGameObjectWithTag("Player") != null) 
		{ 
			this.gameObject.transform.position = GameObject.FindGameObjectWithTag ("Player").transform.position; 
		}

	}
}
