/*
 * Loads scene 2 in the background and, each frame, uses the load's progress fraction to slide a
 * sprite rightward and widen a clipped bar.
 */
using System.Collections;
using UnityEngine;
/*!
* brief processbar
*/
public class ProgressBar : MonoBehaviour
{
    public tk2dClippedSprite m_cs;
    public Transform m_superman;

    public AsyncOperation async;

    void Awake()
    {
        Debug.Log("11111111111");
    }

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(loadScene());
	}

    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(2);
        yield return async;
    }

	// Update is called once per frame
	void Update ()
    {
        // Progress 0 puts x at -0.7; 0.5 gives 0.9.
        m_superman.localPosition = new Vector3(-0.7f + 3.2f * async.progress, m_superman.localPosition.y, 6);
        Debug.Log(m_superman.localPosition.x);
	}

    void OnGUI()
    {
        Debug.Log(async.progress);

        // Clip width equals progress, so the bar shows that fraction.
        m_cs.ClipRect = new Rect(0, 0, async.progress, 1);
    }
}
