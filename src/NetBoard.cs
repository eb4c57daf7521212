using UnityEngine;
using MiniJSON;

public class NetBoard : MonoBehaviour
{
    private void Awake()
    {
        NetManager.getInstance().m_Board = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        NetManager.getInstance().Conduct();
    }
}
