/*
 * Holds per-sprite data in public fields for other scripts to read and set. Its Start and Update
 * do nothing.
 */
using UnityEngine;

public class SpriteInfo : MonoBehaviour {
	public string ActorType = string.Empty;
	public int    ID;
	public int    Mark;

	public bool   IsNoMove;
	public bool   IsStatic;
	public Transform myTrans;

	public float UpperOffset = 0;
	public float LowerOffset = 0;

	public float MoveNormalSpeed;
	public float MoveRunSpeed;

	void Start () {

	}

	void Update () {

	}


}
