/*
 * Each frame, moves this object to the Player-tagged object, if one exists. NormalColor and
 * NextColor set every child tk2dSprite to full opacity or to half opacity.
 */
using UnityEngine;

public class Run : MonoBehaviour {

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
		if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			this.gameObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		}

	}

	void NormalColor() {
		tk2dSprite[] sprites = this.gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach (tk2dSprite sprite in sprites) {
			sprite.color = new Color(1,1,1,1);
		}
	}

	void NextColor() {
		tk2dSprite[] sprites = this.gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach (tk2dSprite sprite in sprites) {
			// An alpha of 0.5 makes the children half transparent while keeping their RGB white.
			sprite.color = new Color(1,1,1,0.5f);
		}
	}
}
