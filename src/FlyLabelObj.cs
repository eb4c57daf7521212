/*
 * Animates a floating text label and its background copy together, raising them and fading their
 * alpha, and destroys the object 3.7 seconds after Fly is called. FixedUpdate chooses between a
 * plain fade and the delayed MyFly path by isMy.
 */
using UnityEngine;

public class FlyLabelObj : MonoBehaviour {

	public tk2dTextMesh m_FlyLabel;
	public tk2dTextMesh m_FlyLabelBg;
	
	public float m_t;
	private float time;
	public bool isMy;
	
    // Use this for initialization
    void Start()
    {

    }
    private void FixedUpdate()
    {
    	if(isMy)
		{
			MyFly();
		}
		else
		{
	        // m_t drives alpha through Mathf.Lerp, which clamps, so the label is fully transparent
	        // after one second; both texts also rise 0.01 units each fixed step.
	        m_t += Time.fixedDeltaTime;
	        m_FlyLabel.color = new Color(m_FlyLabel.color.r, m_FlyLabel.color.g, m_FlyLabel.color.b,
	            Mathf.Lerp(1f, 0.0f, m_t));
	        m_FlyLabel.transform.localPosition = new Vector3(m_FlyLabel.transform.localPosition.x,
		        m_FlyLabel.transform.localPosition.y + .01f, m_FlyLabel.transform.localPosition.z);
			
	        m_FlyLabelBg.color = new Color(m_FlyLabelBg.color.r, m_FlyLabelBg.color.g, m_FlyLabelBg.color.b,
	            Mathf.Lerp(1f, 0.0f, m_t));
	        m_FlyLabelBg.transform.localPosition = new Vector3(m_FlyLabelBg.transform.localPosition.x,
		        m_FlyLabelBg.transform.localPosition.y + .01f, m_FlyLabelBg.transform.localPosition.z);
		}
    }

	private void MyFly()
	{
		time += Time.fixedDeltaTime;
		// Timeline: for the first 0.8 s the label rises, from 0.8 s to 3 s it holds still, and
		// after 3 s it fades and rises again.
		if(time > 3)
		{
	        m_t += Time.deltaTime;
	        m_FlyLabel.color = new Color(m_FlyLabel.color.r, m_FlyLabel.color.g, m_FlyLabel.color.b,
	            Mathf.Lerp(1f, 0.0f, m_t));
	        m_FlyLabel.transform.localPosition = new Vector3(m_FlyLabel.transform.localPosition.x,
		        m_FlyLabel.transform.localPosition.y + .01f, m_FlyLabel.transform.localPosition.z);
			
	        m_FlyLabelBg.color = new Color(m_FlyLabelBg.color.r, m_FlyLabelBg.color.g, m_FlyLabelBg.color.b,
	            Mathf.Lerp(1f, 0.0f, m_t));
	        m_FlyLabelBg.transform.localPosition = new Vector3(m_FlyLabelBg.transform.localPosition.x,
		        m_FlyLabelBg.transform.localPosition.y + .01f, m_FlyLabelBg.transform.localPosition.z);
		}
		
		if(time < 0.8)
		{
	        m_FlyLabel.transform.localPosition = new Vector3(m_FlyLabel.transform.localPosition.x,
		        m_FlyLabel.transform.localPosition.y + .01f, m_FlyLabel.transform.localPosition.z);
	        m_FlyLabelBg.transform.localPosition = new Vector3(m_FlyLabelBg.transform.localPosition.x,
		        m_FlyLabelBg.transform.localPosition.y + .01f, m_FlyLabelBg.transform.localPosition.z);
		}
	}
	
	public void Fly(string s)
	{
		m_FlyLabel.text = s;
		m_FlyLabelBg.text = s;
		// The destroy is scheduled by method name, so invokeFuc must keep that name.
		Invoke("invokeFuc", 3.7f);
	}
	
	void invokeFuc()
	{
		Destroy(gameObject);
	}
}
