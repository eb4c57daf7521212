/*
 * Milestone sign that shows a distance value with an animation and closes itself three seconds
 * after the last ShowSign call.
 */
using UnityEngine;
using System.Collections.Generic;
using com.solreRen.Manager;

public class SignBoard : MonoBehaviour {
	
	public UnityEngine.Vector3 m_BottonPos = new UnityEngine.Vector3(2,-1,0);
	public UnityEngine.Vector3 m_TopPos = new UnityEngine.Vector3(2,1,0);
	public UnityEngine.Vector3 m_AddPos = new UnityEngine.Vector3(0,0.3f,0);
	public float m_OverTime = 0.5f;
	
	
	public tk2dTextMesh m_FixDistanceLabel;
	public GameObject m_DistanceObj;
	
	public bool m_ShowSign = false;
	public bool m_CloseSign = false;
	public float m_CurrentTime = 0;

	public List<tk2dSprite>  m_SprList;

	/// <summary>
	/// Shared by all SignBoard instances, so each new sign gets a higher sorting order and draws
	/// over older ones.
	/// </summary>
	static int SortNum = 0;
	
	public SignBoard()
	{
	}
	private void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate()
	{
	}

	/// <summary>
	/// Counts pending CloseSign calls: two ShowSign calls within 3 seconds raise it to 2, the first
	/// close drops it to 1 without animating, and only the second plays the closing animation.
	/// </summary>
	private int rref = 0;
	public void ShowSign(int value)
	{
		m_CloseSign = false;
		rref ++;
		foreach(tk2dSprite tk in m_SprList)
		{
			tk.SortingOrder = SortNum;
		}
		m_FixDistanceLabel.SortingOrder = SortNum;
		++SortNum;

		animation.Play("milestone");
		Invoke("CloseSign",3.0f);
		m_FixDistanceLabel.text = value.ToString();
	}

	public void CloseSign()
	{
		rref --;
		if(rref == 0)
		animation.Play("milestone2");
	}
}
