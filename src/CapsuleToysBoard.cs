/*
 * Drives the capsule-toy board. On start it registers itself with CapsuleToysManager, copies the
 * three egg costs from PlayerData and hides itself. Show builds a scrolling list once, with one
 * row per egg tier holding up to eight prize icons, then scales the board open. ShowGift plays the
 * prize effect, and DestroyGift runs 3.8 seconds later to clear it and release the button lock
 * that BuyCapsuleToysBtnManager checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class CapsuleToysBoard : MonoBehaviour {

	public Transform eggLightParent;
	GameObject particle;

	FlyLabelManager flyText;

	public tk2dTextMesh goldCostText;
	public tk2dTextMesh silverCostText;
	public tk2dTextMesh bronzeCostText;
	public tk2dTextMesh coinNumText;
	public tk2dTextMesh diamondNumText;

	public BoxCollider goldBtnCollider;
	public BoxCollider silverBtnCollider;
	public BoxCollider copperBtnCollider;
	public BoxCollider closeBoardBtnCollider;


	public tk2dUIScrollableArea m_Area;
	public GameObject baseItem;
	public Transform baseItemParent;

	/// <summary>
	/// Maps an egg sprite name to the distinct prize icon names of that tier; it is rebuilt only
	/// while the list area is empty.
	/// </summary>
	Dictionary<string,List<string>> mDic;

	List<string> goldIconNameList;
	List<string> silverIconNameList;
	List<string> bronzeIconNameList;

	void Awake(){
	}

	// Use this for initialization
	void Start () {
		flyText = GameObject.Find("FlyLabelManager").GetComponent<FlyLabelManager>();

		// Start runs only while the object is active, so the board has to be active at scene load
		// to register; it then hides itself until Show.
		this.gameObject.SetActive(false);
		CapsuleToysManager.getInstance().m_Board = this;

		CapsuleToysManager.getInstance().goldEggCost = PlayerData.getInstance().m_GoldEggCost;
		CapsuleToysManager.getInstance().silverEggCost = PlayerData.getInstance().m_SilverEggCost;
		CapsuleToysManager.getInstance().bronzeEggCost = PlayerData.getInstance().m_BronzeEggCost;

		CapsuleToysManager.getInstance().ShowAllText();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowGift(){

		particle = CapsuleToysManager.getInstance().InstantePrefab("Prefabs/UI/egg_lizi");

		// The tip label starts 1.6 left of and 1.8 below the egg light sprite's local position and
		// is drawn at 1.7 scale.
		flyText.ShowFly(CapsuleToysManager.getInstance().giftTip,CapsuleToysManager.getInstance().eggLishtSprite.transform.localPosition - new Vector3(1.6f,1.8f,0f),new Vector3(1.7f,1.7f,1f));
		 
		Invoke("DestroyGift",3.8f);


	
	}

	void DestroyGift(){
		GameObject.Destroy(CapsuleToysManager.getInstance().eggLight);
		GameObject.Destroy(particle);
		// Clearing the lock and re-enabling the colliders lets the buy buttons respond again once
		// the effect is gone.
		CapsuleToysManager.getInstance().isLockBtn = false;

		CapsuleToysManager.getInstance().EnableAllBtnCollider (true);

	}



	//显示出boad
	
	public void Show(bool b){
		if(!b){
			this.gameObject.SetActive(false);
		}else{
			
			// Rows are built only on the first opening, while the scroll container holds no items;
			// later openings reuse them.
			if(m_Area.ContentLayoutContainer.ItemCount <= 0)
			{
				mDic = new Dictionary<string, List<string>> ();
				

				goldIconNameList = new List<string> ();
				silverIconNameList = new List<string> ();
				bronzeIconNameList = new List<string> ();

				goldIconNameList.Clear ();
				silverIconNameList.Clear ();
				bronzeIconNameList.Clear ();


				AddListToDic ();
				ShowBaseItem ();

			}

			ShopManager.getInstance ().m_FromBoard = FROMBOARD.MAINGAME;

			this.gameObject.SetActive(true);
			this.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1f),
			                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f);


		}

	}

	void AddListToDic(){
		// Each tier's list is walked from the end and keeps only the first copy of each icon name,
		// so an icon listed three times appears once, in reverse data order.
		for(int i = CapsuleToys.bronzeEggList.Count - 1; i >= 0;i--){
			
			CapsuleToysData cData = CapsuleToys.bronzeEggList[i];
			
			if(!bronzeIconNameList.Contains(cData.IconName)){
				bronzeIconNameList.Add(cData.IconName);
			}
		}
		

		for(int i = CapsuleToys.silverEggHardList.Count - 1; i >= 0 ;i--){
			
			CapsuleToysData sData = CapsuleToys.silverEggHardList[i];
			
			if(!silverIconNameList.Contains(sData.IconName)){
				silverIconNameList.Add(sData.IconName);
			}
		}
		
		for(int i = CapsuleToys.goldEggList.Count - 1; i >= 0 ;i-- ){
			
			CapsuleToysData gData = CapsuleToys.goldEggList[i];
			
			if(!goldIconNameList.Contains(gData.IconName)){
				goldIconNameList.Add(gData.IconName);
			}
		}



		// The keys double as the sprite names for each row's icon: egg1 is bronze, egg2 silver and
		// egg3 gold.
		mDic.Add("egg1", bronzeIconNameList);
		mDic.Add("egg2", silverIconNameList);
		mDic.Add("egg3", goldIconNameList);
		
	}

	void ShowBaseItem(){
		
		foreach(string key in mDic.Keys){
			
			tk2dUILayout ui = ((GameObject)(GameObject.Instantiate(baseItem))).GetComponent<tk2dUILayout>();
			
			
			ui.transform.parent = baseItemParent;
			
			// All eight prize slots start hidden, so only the filled slots show.
			ui.transform.FindChild("gift1").gameObject.SetActive(false);
			ui.transform.FindChild("gift2").gameObject.SetActive(false);
			ui.transform.FindChild("gift3").gameObject.SetActive(false);
			ui.transform.FindChild("gift4").gameObject.SetActive(false);
			ui.transform.FindChild("gift5").gameObject.SetActive(false);
			ui.transform.FindChild("gift6").gameObject.SetActive(false);
			ui.transform.FindChild("gift7").gameObject.SetActive(false);
			ui.transform.FindChild("gift8").gameObject.SetActive(false);
			
			m_Area.ContentLayoutContainer.AddLayoutAtIndex(ui, tk2dUILayoutItem.FixedSizeLayoutItem(), m_Area.ContentLayoutContainer.ItemCount);
			
			ui.transform.FindChild("icon").gameObject.GetComponent<tk2dSprite>().SetSprite(key);

			if(key == "egg1"){
				ui.transform.FindChild("title").gameObject.GetComponent<tk2dTextMesh>().text = "魁拔普通蛋";
			}else if(key == "egg2"){
				ui.transform.FindChild("title").gameObject.GetComponent<tk2dTextMesh>().text = "魁拔高级蛋";
			}else{
				ui.transform.FindChild("title").gameObject.GetComponent<tk2dTextMesh>().text = "魁拔稀有蛋";
			}
			
			
			// i numbers the slots from 1 to 8. With ten icons, gift1 to gift8 are filled and the
			// last two icons are dropped; with three icons, gift4 to gift8 stay hidden.
			int i = 1;
			for(int j = 0;j<mDic[key].Count;j++){
				if(i > 8){
					break;
				}
				ui.transform.FindChild("gift"+i).gameObject.transform.FindChild("icon").GetComponent<tk2dSprite>().SetSprite(mDic[key][j]);
				ui.transform.FindChild("gift"+i).gameObject.SetActive(true);
				i++;
			}
		}

		// The content length is measured after every row is added, so the scroll range covers all
		// of them.
		m_Area.ContentLength = m_Area.MeasureContentLength();

	}
}
