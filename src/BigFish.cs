/*
 * Moves an obstacle fish left at a fixed 0.03 units per physics step and, once x is below 7, bobs
 * it up and down between y = -0.6 and 0.6. It is destroyed once x goes below -7. When it touches
 * an object on layer 12, it swaps the player between its two forms by way of the Manager's Loop
 * component.
 */
using UnityEngine;

public class BigFish : MonoBehaviour {
	
	public Transform myTrans;
	float upmovespeed = 2f;
	float movespeed = 0.03f;
	float limit = 0.6f;
	bool flag = true;

	
	void Start () {
		myTrans = gameObject.transform;

	}
	
	void FixedUpdate () {
		

		// This step is not scaled by time, so the horizontal speed depends on the physics step
		// rate.
		gameObject.transform.position += Vector3.left * movespeed ;


		if (flag) { 
			if(gameObject.transform.position.x < 7.0f) { 
				// With a fixed step of 0.02 s, this is 2 × 0.02 = 0.04 units per step.
				gameObject.transform.position += Vector3.up * upmovespeed * Time.fixedDeltaTime;
			}
		} 

		
		if (!flag) { 
			if(gameObject.transform.position.x < 7.0f) { 
				gameObject.transform.position += Vector3.down * upmovespeed  * Time.fixedDeltaTime;
			}
		}

		// At the bounds, flag flips direction. The flip happens after the move, so y can pass ±0.6
		// by up to one step.
		if (gameObject.transform.position.y <= -limit) {
			flag = true;
		}
		
		if (gameObject.transform.position.y >= limit) {
			flag = false;
		}

		if (gameObject.transform.position.x < -7f) {
			Destroy(gameObject);
		}
		
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) {
			switch (Loop.CatId) {
			case 0:
				// Velocity and position are stored before the clone is destroyed, presumably so
				// the Loop manager can restore them on the other form. "(Clone)" is the suffix
				// Unity gives to instantiated objects.
				GameObject.Find ("Manager").GetComponent<Loop> ().CatVelocity = GameObject.Find (Loop.PlayerPrefabName + "(Clone)").rigidbody.velocity;
				GameObject.Find ("Manager").GetComponent<Loop> ().CatPos = GameObject.Find (Loop.PlayerPrefabName + "(Clone)").transform.position;
				Destroy (GameObject.Find(Loop.PlayerPrefabName + "(Clone)"));
				Loop.CatId = 1;
				Destroy(this.gameObject);
				break;
				
			case 1:
				GameObject.Find ("Manager").GetComponent<Loop> ().CatVelocity = GameObject.Find (Loop.PlayerBigPrefabName + "(Clone)").rigidbody.velocity;
				GameObject.Find ("Manager").GetComponent<Loop> ().CatPos = GameObject.Find (Loop.PlayerBigPrefabName + "(Clone)").transform.position;
				Destroy (GameObject.Find(Loop.PlayerBigPrefabName + "(Clone)"));
				Loop.CatId = 0;
				Destroy(this.gameObject);
				break;
			}
		}
	}



}
