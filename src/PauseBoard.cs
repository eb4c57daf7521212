/*
 * Pause menu board that registers with PauseManager and starts hidden. On Show it pops its panel
 * in and refreshes the gold, silver and bronze task items.
 */
using UnityEngine;

public class PauseBoard : MonoBehaviour {	
	
	//menu panel
	public GameObject Effect;
	public PauseTaskItem m_GoldTaskItem;
	public PauseTaskItem m_SilverTaskItem;
	public PauseTaskItem m_BronzeTaskItem;
	
	public GameObject m_animation;
	
	private void Awake()
	{
		PauseManager.getInstance().m_Board = this;
		// The resume countdown animation stays off until PauseButton's continue handler turns it
		// on.
		m_animation.SetActive(false);
		gameObject.SetActive(false);
	}

	public void ShowEffect()
	{
	}
	public void Show(bool b)
	{
		gameObject.SetActive(b);
		if (!b)
		{
			return;
		}
		
		Effect.transform.localScale = new Vector3(0.5f,0.5f,1.0f);
		AnimateScale.Do(Effect,EZAnimation.ANIM_MODE.To,
			new Vector3(1f,1f,1),EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut),0.6f,0,null,null);
		
		// All three items read the same m_GrowTaskIndex, so each task list needs an entry at that
		// index.
		m_GoldTaskItem.ReFresh( TaskData.m_GoldTaskList[ PlayerData.getInstance().m_GrowTaskIndex]) ;
		m_SilverTaskItem.ReFresh( TaskData.m_SilverTaskList[ PlayerData.getInstance().m_GrowTaskIndex]) ;
		m_BronzeTaskItem.ReFresh( TaskData.m_BronzeTaskList[ PlayerData.getInstance().m_GrowTaskIndex]);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
