/*
 * Clears isUp once the object's local y reaches BasePos.y plus deltaY; nothing shown here moves
 * the object or sets the flag back.
 */
using UnityEngine;

public class RoleWave : MonoBehaviour
{
    public Vector3 BasePos;

    public float deltaY = 0.3f;
    public bool isUp = true;

	private void Start()
	{
	}

	private void Update()
	{
        if(isUp)
        {
            if (transform.localPosition.y >= BasePos.y + deltaY)
            {
                isUp = false;
            }
        }
	}
}
