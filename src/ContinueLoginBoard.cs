/*
 * Login reward board that registers itself with ContinueLoginManager and starts hidden. Show fills
 * each item from the login reward list and plays a pop-in scale animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContinueLoginBoard : MonoBehaviour {
	
	public List<ContinueLoginItem> m_ItemList;
	
	public ContinueLoginBoard()
	{
	}
	private void Awake()
	{
		ContinueLoginManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Show(bool b)
	{
		if (!b)
		{
			gameObject.SetActive(false);
			return;
		}
		
		// Items and rewards are paired by index, so RewardData.LoginRewardDataList needs at least
		// as many entries as m_ItemList.
		for (int i = 0; i < m_ItemList.Count; i++)
		{
			m_ItemList[i].ReFresh( RewardData.LoginRewardDataList[i]);
		}
		// Starts at half size so the elastic tween grows it to full size over 0.6 seconds.
		transform.localScale = new Vector3(0.5f,0.5f,1.0f);
		AnimateScale.Do(gameObject,EZAnimation.ANIM_MODE.To,
			new Vector3(1f,1f,1),EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut),0.6f,0,null,null);

		gameObject.SetActive(b);
	}
	
	private void _invoke()
	{
        if (!GameManager.getInstance().Login)
        {
            GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
        }
		ContinueLoginManager.getInstance().Show(true);
    }
}
