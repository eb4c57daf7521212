// Stand-in for this project of iTween: a camera shake is a device effect, recorded ("shake <object>"), not rebuilt.
using UnityEngine;

public static class iTween
{
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Host.Record("shake " + target.name);
	}
}
