/*
 * On start, tweens this object's scale to (50, 50, 0) with an elastic-out ease, and its rotation
 * to 90 degrees about Y with an elastic-in ease, with no callbacks.
 */
using UnityEngine;

/// <summary>
/// 设置GameObject的动画 
/// </summary>
public class myAnimation : MonoBehaviour {

	public myAnimation ()
	{
	}

	void Start () {
	//设置放大
	AnimateScale.Do (gameObject, EZAnimation.ANIM_MODE.To,new Vector3(50f,50f,0f), EZAnimation.GetInterpolator (EZAnimation.EASING_TYPE.ElasticOut), 0.5f, 1.2f,null,null);
	//设置旋转
	AnimateRotation.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0f, 90f, 0f), EZAnimation.GetInterpolator (EZAnimation.EASING_TYPE.ElasticIn), 1f, 1.7f,null,null);

	}

	
	void Update () {
	
	}
}
