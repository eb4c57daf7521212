/*
 * Sweeps this object rightward from ZeroV3 and adds one MapNode element for every trigger collider
 * it enters. The elements go under a MapNodes element that is appended to a loaded XML template.
 * Start must run first, since it loads the template and creates the parent that CreateMapNode and
 * SaveXmlFile write into. Once the sweep passes MapLength, summary attributes are set and the
 * document is saved once.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// 关卡地图产生器
/// </summary>
public class MapCreator : MonoBehaviour {

	//序号（主键）
	private int ID;
	//水平尺子
	public GameObject Ruler;
	/// <summary>
	/// Guards the save so it runs only on the first frame past the end, not on every later frame.
	/// </summary>
	private bool RunOnce;

	private XmlDocument xmlDoc;
	private string Xmlpath;
	private string XmlSavePath;
	private XmlNode root;
	private XmlElement NodeRoot;
	public int WaveID=1;
	public int MapLevel=1;
	public Vector3 ZeroV3=Vector3.zero;
	//地图长度
	public float MapLength=100f;
	/*地图文件名称*/
	public string MapFileName="MapData_01_01";
	/*地图版本号*/
	public string MapVersion="1.0.0";
	/*地图创建日期*/
	public string MapDate="2014-07-08";

	public string RootNode="Configurations";
	public string MapNodes="MapNodes";
	public string MapNode="MapNode";

	public int NodeCount=100;

	public float CalculateSpeed=5f;

	/*模板文件名称*/
	public string XmlTemplateFileName="Map_Template";


	// Use this for initialization
	void Start () {
		Ruler=gameObject;
		Ruler.transform.position=ZeroV3;
		//加载xml
		xmlDoc=new XmlDocument();
		// A null resolver keeps Load from fetching external resources that the template refers to.
		xmlDoc.XmlResolver=null;
		//读取文件
		Xmlpath=Application.dataPath+"/StreamingAssets/"+XmlTemplateFileName+".xml";
		xmlDoc.Load(Xmlpath);
		//读取节点
		root=xmlDoc.SelectSingleNode("Configurations");
		NodeRoot=xmlDoc.CreateElement (MapNodes);
		root.AppendChild(NodeRoot);
		ID=0;
		// Overrides the inspector value, so the output file always takes the loaded scene's name.
		MapFileName=Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
	// Example: starting at the origin with MapLength 100 and CalculateSpeed 5, the end is passed
	// after about 20 seconds.
	if(Ruler.transform.position.x>ZeroV3.x+MapLength)
	{
		if(!RunOnce)
		{
			RunOnce=true;
			XmlSavePath=Application.dataPath+"/StreamingAssets/"+MapFileName+".xml";
			SaveXmlFile();

		}
	}else
	{
	    Ruler.transform.position+=Vector3.right*CalculateSpeed*Time.deltaTime;
	}
	}

	/// <summary>
	/// 保存xml文件.
	/// </summary>
	void SaveXmlFile()
	{
		// ID equals the number of nodes created, because each trigger increments it before adding
		// its node.
		NodeRoot.SetAttribute("TotalCount",ID+"");
		NodeRoot.SetAttribute("WaveID",WaveID+"");
		NodeRoot.SetAttribute("MapLevel",MapLevel+"");
		NodeRoot.SetAttribute ("MapLength",MapLength+"");
		NodeRoot.SetAttribute ("MapVersion",MapVersion);
		NodeRoot.SetAttribute ("MapDate",MapDate);
		xmlDoc.Save(XmlSavePath);
	}

	/// <summary>
	/// 根据参数创建节点.
	/// </summary>
	void CreateMapNode(int tID,int ActorID,string ActorType,float ActorXPos,float ActorYPos)
	{
		XmlElement xe1= xmlDoc.CreateElement(MapNode);
		//加入属性
		xe1.SetAttribute("ID",tID+"");
		xe1.SetAttribute("ActorType",ActorType);
		xe1.SetAttribute("ActorID",ActorID+"");
		xe1.SetAttribute("ActorXPos",ActorXPos+"");
		xe1.SetAttribute("ActorYPos",ActorYPos+"");
		NodeRoot.AppendChild(xe1);
	}
	/// <summary>
	/// 当触碰到原材料的时候，创建一个节点
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{
		ID+=1;
		int tActorID=other.gameObject.GetComponent<GameSprite>().ID;
		string tType=other.gameObject.GetComponent<GameSprite>().ActorType;

		// Positions are stored relative to ZeroV3, where the sweep starts.
		float tXpos=other.transform.position.x-ZeroV3.x;
		float tYpos=other.transform.position.y-ZeroV3.y;

		CreateMapNode(ID,tActorID,tType,tXpos,tYpos);

	}

}
