/*
 * Prompt shown when the player lacks gold or diamonds; it registers with PreFightManager in Awake
 * and starts hidden. Show stores the message and the OK and cancel callbacks, which the click
 * handlers call before hiding the prompt.
 */
using UnityEngine;

public class PreNotEnoughTipsBoard : MonoBehaviour {

	public Callfuc m_OkFuc;
	public Callfuc	m_CancelFuc;
	public tk2dTextMesh m_TipsLabel;

	void Awake () {
		PreFightManager.getInstance().m_NotEnoughTipsBoard = this;
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	//tip的显示
	public void Show(bool b, Callfuc ok, Callfuc cancel, string tips){
		if(b){	
			gameObject.SetActive(true);
			m_TipsLabel.text = tips;
			m_OkFuc = ok;
			m_CancelFuc = cancel;
		}else{
			// Hiding clears both callbacks and the text, so a later Show starts fresh.
			m_OkFuc = null;
			m_CancelFuc = null;
			m_TipsLabel.text = string.Empty;
			gameObject.SetActive(false);
		}
	}

	private void OnOKClick(){
		m_OkFuc();
		gameObject.SetActive(false);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
	}
	private void OnCancelClick(){
		// Cancel may be null, as every caller shown passes null.
		if(m_CancelFuc != null)
			m_CancelFuc();
		gameObject.SetActive(false);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
	}
}
