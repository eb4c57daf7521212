using UnityEngine;

public class SetUpGameBoard : MonoBehaviour
{
    public tk2dUIScrollableArea m_Area;
    public tk2dTextMesh m_AboutLabel;
    public tk2dUILayout m_AboutBaseItem;
    public SetUpClickButton m_SoundClickButton ;
    public SetUpClickButton m_MuiscClickButton;
    public SetUpClickButton m_ShockClickButton;
    public GameObject m_FeedBackObj;
    public tk2dTextMesh m_FeedLabel;
    public tk2dTextMesh m_NameLabel;
    public GameObject m_MaskObj;
	void Awake()
    {
        // This must run before SetUpGameManager.Show, which calls through m_Board.
        SetUpGameManager.getInstance().m_Board = this;
        m_FeedBackObj.SetActive(false);
        this.gameObject.SetActive(false);
    }
	// Use this for initialization
	void Start () {
	
	}
    public void Show(bool b)
    {
        if (!b)
        {
            this.gameObject.SetActive(false);
            return;
        }
        m_MaskObj.SetActive(true);
        this.gameObject.SetActive(true);
        m_NameLabel.text = PlayerData.getInstance().m_guid;
        m_AboutLabel.text = UiProperties.GetDict("Copyright");
       
        // The about entry is added only while the list is empty, so reopening does not stack
        // copies. The layout passed is the scene object itself, not a copy.
        if (m_Area.ContentLayoutContainer.ItemCount==0)
        {
            m_Area.ContentLayoutContainer.AddLayoutAtIndex(m_AboutBaseItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_Area.ContentLayoutContainer.ItemCount);
            m_Area.ContentLength = m_Area.MeasureContentLength();
        }

        m_SoundClickButton.ReFresh();
        m_MuiscClickButton.ReFresh();
        m_ShockClickButton.ReFresh();
        // Starts at half size and grows to full over 0.6 seconds with an elastic ease and no
        // delay.
        transform.localScale = new Vector3(0.5f, 0.5f, 1);
        AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, null);
    }

    public void ShowFeedObj()
    {
        m_FeedBackObj.SetActive(true);
        // The mask is turned off while the feedback panel is up, and Show turns it back on.
        m_MaskObj.SetActive(false);
        m_FeedBackObj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        AnimateScale.Do(m_FeedBackObj, EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, null);
    }
	// Update is called once per frame
	void Update () {
        // Remeasured every frame so the scroll range follows any change in content size.
        m_Area.ContentLength = m_Area.MeasureContentLength();
	}
}
