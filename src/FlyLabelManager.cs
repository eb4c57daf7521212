/*
 * Spawns floating text labels by cloning the m_BaseFly template and starting its FlyLabelObj.
 */
using UnityEngine;

public class FlyLabelManager : MonoBehaviour {

	public GameObject m_BaseFly;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ShowFly(string s)
	{
		GameObject _fly = Instantiate(m_BaseFly) as GameObject;
		_fly.SetActive(true);
		_fly.GetComponent<FlyLabelObj>().Fly(s);
	}
	/// <summary>
	/// This overload places and scales the clone and sets isMy, which makes the label hold still
	/// before fading.
	/// </summary>
	public void ShowFly(string s, Vector3 position, Vector3 scale)
	{
		GameObject _fly = Instantiate(m_BaseFly) as GameObject;
		_fly.transform.position = position;
		_fly.transform.localScale = scale;
		
		_fly.SetActive(true);
		
		_fly.GetComponent<FlyLabelObj>().isMy = true;
		_fly.GetComponent<FlyLabelObj>().Fly(s);
	}
	
}
