using UnityEngine;

public class SkillIntroButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnClick()
	{
		Destroy(gameObject.transform.parent.gameObject);
	}
}
