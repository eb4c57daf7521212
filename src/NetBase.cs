using System.Collections.Generic;

using MiniJSON;
using UnityEngine;

public class NetBase
{
    /// <summary>
    /// The in-flight request; stays null until send passes the reachability check, so Conduct on an
    /// unsent or offline request throws.
    /// </summary>
    public WWW m_w;
    public WWWForm m_form;
    public string m_url;
    /// <summary>
    /// Copied into m_form by send; any entry turns the request into a POST.
    /// </summary>
    public Dictionary<string, string> m_postdata;
    public Dictionary<string, string> m_getdata;
    /// <summary>
    /// Receives the raw response text on success only.
    /// </summary>
    public callbackfun m_func = null;
    public NetType m_NetType = NetType.None;
    /// <summary>
    /// Seconds accumulated by DisPose; it is never reset.
    /// </summary>
    private float _postTime = 0.0f;
    /// <summary>
    /// Set once the request reaches an end state: success, error or timeout.
    /// </summary>
    public bool m_isRemoveMe = false;
    /// <summary>
    /// Called with "0" on NewCard errors, and on any timeout.
    /// </summary>
    public callbackfun m_failfunc = null;

    public NetBase(string url)
    {
        m_form = new WWWForm();
        m_url = url;
        m_postdata = new Dictionary<string, string>();
        m_getdata = new Dictionary<string, string>();
    }

    public void send(bool isBackground)
    {

        // This check runs before registration, so an offline request never enters NetManager's
        // lists and m_w stays null.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Log requests fail silently; GetID and Notice also restart the "u_bgm" loop; NewCard
            // also notifies m_failfunc.
            switch (m_NetType)
            {
                case NetType.None:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                    break;
                case NetType.Login:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.GetID:
                    GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.Log:
                    break;
                case NetType.Notice:
                    GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.NewCard:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                    if (m_failfunc != null)
                    {
                        m_failfunc("0");
                    }
                    break;
            }
            // GameObject.Find returns only active objects, so this hides the loading indicator
            // when it is showing and otherwise does nothing.
            GameObject _Loading = GameObject.Find("Loading");
            if (_Loading != null)
            {
                _Loading.SetActive(false);
            }
            return;
        }
        Debug.Log("start!");
        // isBackground selects which NetManager list holds this request.
        if (!isBackground)
        {
            NetManager.getInstance().m_NetMsgList.Add(this);
        }
        else
        {
            NetManager.getInstance().m_NetBackGroundMsgList.Add(this);
        }

        if (m_postdata.Count > 0)
        {
            foreach (KeyValuePair<string, string> data in m_postdata)
            {
                m_form.AddField(data.Key, data.Value);
            }
            m_w = new WWW(m_url, m_form);
        }
        else
        {
            m_w = new WWW(m_url);
        }

        Debug.Log("send!");
    }

    /// <summary>
    /// Must run before send; Dictionary.Add throws on a duplicate key.
    /// </summary>
    public void AddValue(string k, string v)
    {
        m_postdata.Add(k, v);
    }

    /// <summary>
    /// Timeout tracker called by Conduct while the request is pending. Each call adds
    /// Time.deltaTime, so the limit measures seconds only when it is called once per frame; at 60
    /// fps with NetTimeOut 10, that is about 600 calls.
    /// </summary>
    private void DisPose()
    {
        // The check uses the time before this call's delta and a strict greater-than, so it fires
        // on the first call after the limit is exceeded.
        if (_postTime > UiProperties.NetTimeOut)
        {
            Debug.Log("PostTime Timeout!");
            switch (m_NetType)
            {
                case NetType.None:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                    break;
                case NetType.Login:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.GetID:
                    GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.Log:
                    break;
                case NetType.Notice:
                    GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                    break;
                case NetType.NewCard:
                    GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                    break;
            }


            GameObject _Loading = GameObject.Find("Loading");
            if (_Loading != null)
            {
                _Loading.SetActive(false);
            }

            // Both branches end the request; without a fail callback NetError is shown, on top of
            // any panel the switch opened.
            if (m_failfunc != null)
            {
                m_failfunc("0");
                m_isRemoveMe = true;
            }
            else
            {
                m_isRemoveMe = true;
                GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
            }
        }
        _postTime += Time.deltaTime;
    }
    public void Conduct()
    {
        if (m_w.isDone)
        {
            // A non-null error means failure; m_func is not called, and m_failfunc is called only
            // for NewCard.
            if (m_w.error != null)
            {
                Debug.Log(m_w.error);

                switch (m_NetType)
                {
                    case NetType.None:
                        GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                        break;
                    case NetType.Login:
                        GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                        break;
                    case NetType.GetID:
                        GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                        GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                        break;
                    case NetType.Log:
                        break;
                    case NetType.Notice:
                        GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
                        GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
                        break;
                    case NetType.NewCard:
                        GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(true);
                        if (m_failfunc != null)
                        {
                            m_failfunc("0");
                        }
                        break;
                }

                GameObject _Loading = GameObject.Find("Loading");
                if (_Loading != null)
                {
                    _Loading.SetActive(false);
                }

            }
            else
            {
                Debug.Log("loading is finish");
                Debug.Log(m_w.text);
                if (m_func != null)
                {
                    m_func(m_w.text);

                }
            }
            // Reached for success and error alike, but not while pending.
            m_isRemoveMe = true;
        }
        else
        {
            DisPose();
        }
    }

    /// <summary>
    /// Empty default that subclasses may override.
    /// </summary>
    public virtual void Excute()
    {

    }

    public static Dictionary<string, object> ExcuteObj(string jsonstr)
    {
        // The as cast yields null when the parsed value is not a JSON object, for example a
        // top-level array.
        Dictionary<string, object> dict = Json.Deserialize(jsonstr) as Dictionary<string, object>;
        return dict;
    }
    /// <summary>
    /// Treats a leading minus as an error code: "-1" gives true, "12" gives false. A null argument
    /// throws.
    /// </summary>
    public static bool CheckError(string jsonstr)
    {
        if (jsonstr.StartsWith("-"))
        {
            return true;
        }
        return false;
    }


    public static void ExcuteArr(ref List<object> dictList, string jsonstr)
    {
        // Overwrites the caller's variable; it becomes null when the text is not a JSON array.
        dictList = Json.Deserialize(jsonstr) as List<object>;
    }

    /// <summary>
    /// Parses a JSON object into dict, then appends each entry to dictList as a boxed KeyValuePair.
    /// dictList must be non-null and is appended to, not cleared. When parsing does not yield an
    /// object, dict is null and dictList is left unchanged.
    /// </summary>
    public static void ExcuteMap(ref Dictionary<string, object> dict, List<object> dictList, string jsonstr)
    {
        dict = Json.Deserialize(jsonstr) as Dictionary<string, object>;
        if (dict == null)
        {
            return;
        }
        Debug.Log(dict.GetType());
        foreach (KeyValuePair<string, object> _Pair in dict)
        {
            dictList.Add(_Pair);
        }
    }
}
