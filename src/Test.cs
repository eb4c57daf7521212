/*
 * Hides the Body child and then shows the Particles child, using delayed Invoke calls that Update
 * schedules each frame.
 */
using UnityEngine;
using Spine;

public class Test : MonoBehaviour {

    void Start()
    {
    }


    void Update()
    {
        Invoke("aaa", 2f);
        Invoke("bbb", 3f);
    }

    void aaa()
    {
        GameObject body = transform.FindChild("Body").gameObject;
        body.SetActive(false);
        
    }

    void bbb()
    {
        GameObject particle = transform.FindChild("Particles").gameObject;
        particle.SetActive(true);
    }
}
