/*
 * Name-entry panel that registers itself with RankManager in Awake and starts hidden, with its
 * name-error popup off; Show opens it with an elastic grow from half size unless
 * GameManager.IntoRank asks for an instant open.
 */
using UnityEngine;

public class CreatePlayerBoard : MonoBehaviour {

	public tk2dTextMesh m_InputLabel;
	public GameObject m_NameErrorObj;

	void Awake () {
		RankManager.getInstance().m_CreateBoard = this;
		m_NameErrorObj.SetActive(false);
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Show(bool b){
		if(b){
			gameObject.SetActive(true);
			if(!GameManager.getInstance().IntoRank){
				transform.localScale = new Vector3(0.5f, 0.5f, 1);
				AnimateScale.Do(gameObject,EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.60f, 0.00f);
			}else{
				// The flag is cleared here, so only one opening skips the animation.
				GameManager.getInstance().IntoRank = false;
			}
		}else{
			gameObject.SetActive(false);
		}
	}
}
