using UnityEngine;

public class IntoGameLoadingBoard : MonoBehaviour {
	
	//Tips
	public tk2dTextMesh m_TipsLabel;
	// Use this for initialization
	void Start () {
		
		string TipTextNO = "Tip_";
		int TipsNO = int.Parse(UiProperties.GetDict("TipsNO"));
		int _PickID = Random.Range(1, TipsNO + 1);
		m_TipsLabel.text = UiProperties.GetDict(TipTextNO + _PickID);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
