using UnityEngine;

public class FlyButton : MonoBehaviour {
	
	public static bool m_IsPress = false;
	public tk2dSprite m_Mask;
	
	public FlyButton()
	{
	}
	private void Awake()
	{
		ButtonManager.getInstance().m_Flybutton = this;
		m_Mask.color = Color.clear;
		gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//if mouse down then condition is true
		if (m_IsPress)
		{
			m_Mask.color = Color.white;
		}else
		{
			m_Mask.color = Color.clear;
		}
	}
}
