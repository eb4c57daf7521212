using UnityEngine;

public class ChangeEffect : MonoBehaviour {
	
	public Transform SpriteTrans;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (SpriteTrans != null)
		{
			gameObject.transform.position = SpriteTrans.position;
		}
		else if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			gameObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
		
	}
	
	void Finished()
	{
		Destroy(gameObject);
	}
}
