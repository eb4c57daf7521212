/*
 * Spins this object about its Y axis at 4 or -4 degrees per second, or stops it, applying the
 * chosen rate each frame in Update.
 */
using UnityEngine;


[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
	float spinSpeed = 0.0f;

	void Update()
	{
		transform.Rotate(new Vector3(0, 1, 0), spinSpeed * Time.deltaTime);
	}

	void SpinLeft()
	{
		spinSpeed = 4.0f;
	}

	void SpinRight()
	{
		spinSpeed = -4.0f;
	}

	void StopSpinning()
	{
		spinSpeed = 0.0f;
	}
}
