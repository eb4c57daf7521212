using UnityEngine;

public class VipItem : MonoBehaviour {

	public tk2dSprite m_Icon;
	public tk2dTextMesh m_NumLabel;
	public tk2dTextMesh m_NumLabelbg;
	public LoginRewardData m_data;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ReFresh(LoginRewardData data)
	{
		m_data = data;
		m_Icon.SetSprite(data.m_IconName);
		m_NumLabel.text = "X" + data.m_Num.ToString();
		m_NumLabelbg.text = "X" + data.m_Num.ToString();
	}
}
