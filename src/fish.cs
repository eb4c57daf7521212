/*
 * Moves a fish left by a fixed step every physics tick. Past x 7 it also bobs between y -0.6 and
 * 0.6. It is destroyed beyond x -7 or on touching a layer 8 collider.
 */
using UnityEngine;

public  class fish : MonoBehaviour {
	public Transform myTrans;
	float upmovespeed=2f;
	float movespeed = 0.03f;
	float limit=0.6f;
	bool flag=true;
	// Use this for initialization
	void Start () {
		myTrans=gameObject.transform;
	}
	
	void FixedUpdate () {
		// Not scaled by time, so this is 0.03 units per physics step.
		transform.position+=Vector3.left* movespeed;
		if(flag){	if(transform.position.x<7){
			transform.position+=Vector3.up*upmovespeed*Time.fixedDeltaTime;	
			}}else{
				if(!flag){if(transform.position.x<7){
					transform.position+=Vector3.down*upmovespeed*Time.fixedDeltaTime;	
				}}		
			}
		// flag true means rising; it flips at each limit.
		if(transform.position.y<=-limit){
			flag=true;
			}
		if(transform.position.y>=limit){
			flag=false;
			}
		if(transform.position.x<-7){
			Destroy(gameObject);
			}
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer==8){
			Destroy(gameObject);
			}

	}
}
