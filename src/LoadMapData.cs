using UnityEngine;

public class LoadMapData : MonoBehaviour {
	
	// Use this for initialization
	void Awake()
	{
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
