/*
 * Hides both network error popups when the object wakes.
 */
using UnityEngine;

public class NetOBj : MonoBehaviour
{
    public GameObject NetError;

    public GameObject NetErrorWithLogin;

    void Awake()
    {
        NetError.SetActive(false);
        NetErrorWithLogin.SetActive(false);
    }
}
