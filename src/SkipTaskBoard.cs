/*
 * Pop-up offering to skip a task for diamonds; it registers with MainGameManager and hides itself
 * on wake.
 */
using UnityEngine;

public class SkipTaskBoard : MonoBehaviour {
	
	public tk2dTextMesh m_TipsLabel;
	
	public tk2dTextMesh m_NumLabel;
	
	void Awake()
	{
		MainGameManager.getInstance().m_SkipTaskBoard = this;
		gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Stores the index and cost in MainGameManager, shows the cost as "X 5" for num 5, and pops
	/// the board from half size to full with an elastic ease over 0.6 s.
	/// </summary>
	public void Show(string Tips, int num, int index)
	{
		MainGameManager.getInstance().m_SkipCurrentIndex = index;
		MainGameManager.getInstance().m_SkipDiamonds = num;
		
		m_TipsLabel.text = Tips;
		m_NumLabel.text = "X " + num.ToString();
		
		gameObject.SetActive(true);
		
		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0, null, null);
		
	}
}
