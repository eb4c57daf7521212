/*
 * Destroys this object once no object tagged Fish is left.
 */
using UnityEngine;

public class LineFish : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
		GameObject[] _Gos = GameObject.FindGameObjectsWithTag("Fish");

		if (_Gos.Length == 0) {
			Destroy (this.gameObject);
		}
		
	}
}
