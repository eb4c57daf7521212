/*
 * Reloads the currently loaded scene by its build index whenever Reload is called.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour
{
    void Reload()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
