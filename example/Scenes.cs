/*
 * Builds each scene as a graph of GameObjects carrying the game's own components, registered with
 * Host by index and name so loading an index builds it. Builders set the fields a component needs
 * by hand and then call B.Fill, which fills only fields still null, so hand-made children keep
 * their names and structure and Fill supplies the rest. Boards are mostly root objects whose
 * buttons are child colliders; ExampleGame's click finds the nearest component that handles the
 * message. Common adds the managers the scenes share, in a reduced form for the boot scene.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// The scenes of the Unity project, as object graphs carrying the game's own components.
static class Scenes
{
	public static void Register()
	{
		// Only these four indices have builders; scene 0 is the one ExampleGame.Boot loads.
		Host.RegisterScene(0, "Start", Boot);
		Host.RegisterScene(2, "Main", Menu);
		Host.RegisterScene(3, "Game", Run);
		Host.RegisterScene(4, "MapData_00_01", Map);
	}

	// Shared by every scene: sound, network popups and polling, floating labels, the quit dialog, the pay result.
	static void Common(bool full)
	{
		// Sound and the two network error popups exist in every scene that calls Common, the boot
		// scene included; the rest only when full is true.
		B.Add<SoundController>(null, "SoundManager");
		var net = B.Add<NetOBj>(null, "NetObj");
		net.NetError = Popup(net.gameObject, "NetError", "Network error", "OKbuttonNetError");
		net.NetErrorWithLogin = Popup(net.gameObject, "NetErrorWithLogin", "Network error, login failed", "OKbuttonNetErrorWithLogin");
		if (!full) return;
		B.Add<NetBoard>(null, "NetBoard");
		var fly = B.Add<FlyLabelManager>(null, "FlyLabelManager");
		// The fly label template starts inactive and is filled like any board.
		fly.m_BaseFly = B.Make<FlyLabelObj>(fly.gameObject, "FlyLabel", false).gameObject;
		B.Add<AppQuit>(null, "AppQuit");
		B.Add<PayResult>(null, "PayResult");
	}

	static GameObject Popup(GameObject parent, string name, string text, string button)
	{
		var p = B.Go(name, parent);
		B.Label(p, "Text", text);
		B.Btn<MainGameButton>(p, button);
		return p;
	}

	static void Boot()
	{
		B.Add<ReadXml>(null, "ReadXml");
		B.Add<InitGame>(null, "InitGame");
		B.Add<Login>(null, "Login");
		// The progress bar's fill is a clipped sprite, which Show prints with its clip width.
		var bar = B.Add<ProgressBar>(null, "ProgressBar");
		bar.m_cs = B.Add<tk2dClippedSprite>(bar.gameObject, "Bar");
		bar.m_cs.SetSprite("loading_bar");
		bar.m_superman = B.Sprite(bar.gameObject, "SuperMan", "superman").transform;
		Common(false);
	}

	static void Menu()
	{
		Common(true);
		var loading = B.Go("Loading");
		loading.AddComponent<LoadingBoard>();
		// Two objects each call _invoke at the end of a 2 s clip that plays by itself:
		// LoginAnimation through LoadingAnimationEvent, and the Loading overlay through
		// LoadingBoard.
		B.Anim(B.Add<LoadingAnimationEvent>(null, "LoginAnimation").gameObject, "login", 2f, "_invoke", true);
		B.Anim(loading, "loading", 2f, "_invoke", true);
		B.Label(loading, "Text", "Loading...");

		var res = B.Add<ResourceBoard>(null, "ResourceBoard");
		var mainBoard = MainBoard();
		res.m_HpObjList = new List<GameObject>();
		// Five hp sprites, Hp1 to Hp5, kept in the board's list.
		for (int i = 1; i <= 5; i++) res.m_HpObjList.Add(B.Sprite(res.gameObject, "Hp" + i, "hp").gameObject);
		res.m_LoadingObj = B.Make<IntoGameLoadingBoard>(res.gameObject, "IntoGameLoading").gameObject;
		foreach (var n in new[] { "AddDiamondButton", "AddHpButton", "AddMoneyButton" }) B.Btn<MainGameButton>(res.gameObject, n);
		// PreFight returns the GoFight button object, which becomes the resource board's fight
		// button.
		res.m_FightButton = PreFight();
		// Fill comes after every hand-set field, so it only adds children for the fields still
		// null.
		B.Fill(res);

		Shop();
		Tips<NotEnoughTipsBoard>();
		Tips<PreNotEnoughTipsBoard>();
		Settings();
		Rank();
		Login();
		Vip();
		Secret();
		// Board adds the board and its buttons; Fill then supplies the remaining fields.
		B.Fill(Board<SkipTaskBoard, SkipTaskButton>("OKButton", "CloseButton"));
		var gift = Board<TaskGiftBoard, TaskGiftButton>("CloseButton");
		// Set before Fill so Fill does not make a plain child in its place.
		gift.m_GetButton = B.Btn<TaskGiftButton>(gift.gameObject, "GetButton").gameObject;
		B.Fill(gift);
		B.Fill(Board<NoticeBoard, NoticeBoardButton>("CloseButton"));
		var card = Board<NewPlayerCardBoard, NewPlayerCardButton>("GetButton", "CloseButton");
		// One card item per NewPlayerCardItem node in GameConfigurations, named CardItem1 upwards.
		card.m_ItemList = B.List<NewPlayerCardItem>(card.gameObject, "CardItem", B.Config("GameConfigurations", "NewPlayerCardItem").Count);
		Capsule();
	}

	static MainGameBoard MainBoard()
	{
		var m = B.Add<MainGameBoard>(null, "MainGameBoard");
		var g = m.gameObject;
		// Main board task rows carry their get and skip buttons; the pause board in Run reuses
		// Task without them.
		m.m_TaskItemList = new List<PauseTaskItem> { Task(g, "GoldTask", TASKLEVEL.GOLD, true),
			Task(g, "SilverTask", TASKLEVEL.SILVER, true), Task(g, "BronzeTask", TASKLEVEL.BRONZE, true) };
		m.hao_obj = B.Sprite(g, "VipBadge", "hao").gameObject;
		m.m_MoveObj = B.Go("RoleModel", g);
		foreach (var n in new[] { "RoleButton", "PetButton", "BeginGame", "SetGameButton", "MailButton", "RankButton", "NoticeButton" })
		{
			var b = B.Btn<MainGameButton>(g, n);
			// Each main button gets a Mask sprite child.
			b.m_MaskSprex = B.Sprite(b.gameObject, "Mask", "mask");
		}
		B.Btn<ActivityButton>(g, "ActivityButton");
		m.m_TaskGiftObj = B.Btn<MainGameButton>(g, "GiftButton").gameObject;
		B.Anim(m.m_TaskGiftObj, "taskgift_Animation").AddClip("taskgift_02Animation", 1f);
		m.m_VipButton = B.Btn<MainGameButton>(g, "VipButton").gameObject;
		// The VIP animation plays on the VIP button object itself.
		m.VipAnimation = m.m_VipButton;
		B.Anim(m.VipAnimation, "vip_butterAnimation").AddClip("vip_butter2Animation", 1f);
		m.m_OpenUrlButton = B.Btn<MainGameButton>(g, "UrlButton").gameObject;
		m.m_NewCardButton = B.Btn<MainGameButton>(g, "NewCardButton").gameObject;
		m.unFinishObj = Popup(g, "UnFinishBoard", "Coming soon", "OKbuttonUnFinishBoard");
		return B.Fill(m);
	}

	// A grow-task row (main board and pause board); on the main board it has its get and skip buttons.
	static PauseTaskItem Task(GameObject parent, string name, TASKLEVEL level, bool buttons)
	{
		var t = B.Add<PauseTaskItem>(parent, name);
		t.m_TaskLevel = level;
		t.m_MedalsIcon = B.Sprite(t.gameObject, "Medal", level.ToString().ToLower());
		t.m_Complete = B.Sprite(t.gameObject, "Complete", "complete");
		t.m_Getted = B.Sprite(t.gameObject, "Getted", "getted");
		if (buttons)
		{
			t.m_GetButton = B.Btn(t.gameObject, "GetTaskButton");
			t.m_GetNumLabel = B.Label(t.m_GetButton, "Num", "");
			t.m_SkipButton = B.Btn(t.gameObject, "SkipButton");
		}
		// The three button fields are kept out of Fill so that on rows built without buttons they
		// stay null instead of getting plain, collider-less children named after them.
		return B.Fill(t, "m_GetButton", "m_SkipButton", "m_GetNumLabel");
	}

	static GameObject PreFight()
	{
		var p = B.Add<PreFightBoard>(null, "PreFightBoard");
		var g = p.gameObject;
		// One item per ShopItem node; the callback runs before B.List fills each item, so the
		// collider and the fields set here are kept.
		p.m_PreFightItemObjList = B.List<PreFightItem>(g, "PreFightItem", B.Config("ItemConfigurations", "ShopItem").Count, (it, i) =>
		{
			it.gameObject.AddComponent<BoxCollider>();
			it.m_NumObj = B.Go("Num", it.gameObject);
			it.m_NumLabel = B.Label(it.m_NumObj, "NumLabel", "");
			it.m_SeclectSpr = B.Sprite(it.gameObject, "Selected", "select").gameObject;
		});
		p.m_BuyButton = B.Btn<PreFightButton>(g, "BuyButton").gameObject;
		p.m_LuckObj = B.Go("Luck", g);
		p.m_LuckIconSpr = B.Add<tk2dSprite>(p.m_LuckObj, "LuckIcon");
		p.m_LuckNameLabel = B.Label(p.m_LuckObj, "LuckName", "");
		p.m_ActiveObj = B.Go("ActiveBoard", g);
		B.Label(p.m_ActiveObj, "Text", "Activate the full game to keep playing");
		B.Btn<PreFightButton>(p.m_ActiveObj, "OKActivationbutton");
		B.Btn<PreFightButton>(p.m_ActiveObj, "CancelActivationbutton");
		B.Btn<PreFightButton>(g, "CloseButton");
		var fight = B.Btn<PreFightButton>(g, "GoFight").gameObject;
		B.Fill(p);
		return fight;
	}

	static tk2dUIScrollableArea Area(GameObject parent, string name)
	{
		// Filling a scroll area also fills its content container, as B.Fill does for any scroll
		// area it creates.
		return B.Fill(B.Add<tk2dUIScrollableArea>(parent, name));
	}

	static void Shop()
	{
		var s = B.Add<ShopBoard>(null, "ShopBoard");
		var g = s.gameObject;
		// Templates is inactive, so the base items under it stay out of Show and Find.
		var tpl = B.Go("Templates", g, false);
		s.m_BaseHpItem = HpItem(tpl, "HpItem", SHOP_TYPE.HP);
		s.m_BaseGoldItem = HpItem(tpl, "GoldItem", SHOP_TYPE.GOLD);
		s.m_BaseDiamondItem = HpItem(tpl, "DiamondItem", SHOP_TYPE.DIAMOND);
		s.m_BaseRoleItem = RolePetItem(tpl, "RoleItem", SHOP_TYPE.ROLE);
		s.m_BasePetItem = RolePetItem(tpl, "PetItem", SHOP_TYPE.PET);
		s.m_LastBaseRoleObj = B.Add<tk2dUILayout>(tpl, "MoreRoles");
		B.Label(s.m_LastBaseRoleObj.gameObject, "Text", "More roles coming soon");
		s.m_LastBasePetObj = B.Add<tk2dUILayout>(tpl, "MorePets");
		B.Label(s.m_LastBasePetObj.gameObject, "Text", "More pets coming soon");
		s.m_HpShopObj = B.Go("HpShop", g); s.m_HpShopArea = Area(s.m_HpShopObj, "HpShopArea");
		s.m_RoleShopObj = B.Go("RoleShop", g); s.m_RoleShopArea = Area(s.m_RoleShopObj, "RoleShopArea");
		s.m_PetShopObj = B.Go("PetShop", g); s.m_PetShopArea = Area(s.m_PetShopObj, "PetShopArea");
		s.m_GoldShopObj = B.Go("GoldShop", g); s.m_GoldShopArea = Area(s.m_GoldShopObj, "GoldShopArea");
		s.m_DiamondShopObj = B.Go("DiamondShop", g); s.m_DiamondShopArea = Area(s.m_DiamondShopObj, "DiamondShopArea");
		s.m_BuySucBoard = B.Go("BuySucBoard", g, false);
		B.Label(s.m_BuySucBoard, "Text", "Purchase successful");
		B.Btn<ShopButton>(g, "CloseButton");
		B.Fill(s);
	}

	static tk2dUILayout HpItem(GameObject parent, string name, SHOP_TYPE type)
	{
		var l = B.Add<tk2dUILayout>(parent, name);
		l.gameObject.AddComponent<BoxCollider>();
		// Fill runs on the ShopHpItem first; the goods type is set afterwards and is not a field
		// Fill touches.
		B.Fill(l.gameObject.AddComponent<ShopHpItem>()).m_goodsType = type;
		return l;
	}

	static tk2dUILayout RolePetItem(GameObject parent, string name, SHOP_TYPE type)
	{
		var l = B.Add<tk2dUILayout>(parent, name);
		var g = l.gameObject;
		var it = g.AddComponent<ShopRolePetItem>();
		it.type = type;
		it.m_SeclectSpr = B.Sprite(g, "Selected", "selected").gameObject;
		it.m_FreeUseIcon = B.Sprite(g, "FreeUseIcon", "free");
		it.m_FreeUseSpr = B.Sprite(g, "FreeUseSpr", "free use");
		// These buttons carry no script; a click on BuyItemButton sends OnBuy through
		// ExampleGame's table, and Receiver climbs to the ShopRolePetItem on this object.
		it.m_BuyButtonOBJ = B.Btn(g, "BuyItemButton");
		it.m_SeclectButtonOBJ = B.Btn(g, "SelectButton");
		// Only role items get a skill info button.
		if (type == SHOP_TYPE.ROLE) it.m_SkillButton = B.Btn(g, "SkillInfoButton");
		B.Fill(it);
		return l;
	}

	static void Tips<T>() where T : Component
	{
		// Make fills the tips board first; its OK and Cancel buttons are bare colliders answered
		// through OnOKClick and OnCancelClick.
		var t = B.Make<T>(null, typeof(T).Name);
		B.Btn(t.gameObject, "OKTipsButton");
		B.Btn(t.gameObject, "CancelTipsButton");
	}

	static T Board<T, TButton>(params string[] buttons) where T : Component where TButton : Component
	{
		var b = B.Add<T>(null, typeof(T).Name);
		foreach (var n in buttons) B.Btn<TButton>(b.gameObject, n);
		return b;
	}

	static void Settings()
	{
		var s = B.Add<SetUpGameBoard>(null, "SetUpGameBoard");
		var g = s.gameObject;
		s.m_FeedBackObj = B.Go("FeedBackBoard", g);
		s.m_FeedLabel = B.Label(s.m_FeedBackObj, "FeedLabel", "");
		B.Btn<SetUpGameButton>(s.m_FeedBackObj, "CloseButton");
		B.Btn<SetUpGameButton>(s.m_FeedBackObj, "SendButton");
		s.m_Area = Area(g, "AboutArea");
		s.m_AboutBaseItem = B.Add<tk2dUILayout>(g, "AboutItem");
		s.m_AboutLabel = B.Label(s.m_AboutBaseItem.gameObject, "AboutLabel", "");
		// Each toggle carries its BUTTON_TYPE and an On mark sprite.
		s.m_MuiscClickButton = Toggle(g, "MusicButton", BUTTON_TYPE.muisc);
		s.m_SoundClickButton = Toggle(g, "SoundButton", BUTTON_TYPE.sound);
		s.m_ShockClickButton = Toggle(g, "ShockButton", BUTTON_TYPE.shock);
		B.Btn<SetUpGameButton>(g, "CloseButton");
		B.Btn<SetUpGameButton>(g, "FeedButton");
		B.Fill(s);
	}

	static SetUpClickButton Toggle(GameObject parent, string name, BUTTON_TYPE type)
	{
		var b = B.Btn<SetUpClickButton>(parent, name);
		b.m_Type = type;
		b.m_mark = B.Sprite(b.gameObject, "On", "mark");
		return b;
	}

	static void Rank()
	{
		var c = B.Add<CreatePlayerBoard>(null, "CreatePlayerBoard");
		c.m_NameErrorObj = B.Go("NameErrorBoard", c.gameObject);
		B.Label(c.m_NameErrorObj, "Text", "This name is taken");
		B.Btn<CreatePlayerButton>(c.m_NameErrorObj, "OKbuttonNameError");
		B.Btn<CreatePlayerButton>(c.gameObject, "OKButton");
		B.Btn<CreatePlayerButton>(c.gameObject, "CloseButton");
		B.Fill(c);

		var r = B.Add<RankBoard>(null, "RankBoard");
		var g = r.gameObject;
		r.m_Area = Area(g, "RankArea");
		for (int i = 1; i <= 10; i++)
		{
			// Ten rows go under the scroll area's content container, which Area's Fill created,
			// and each is also listed in layoutItems with a fixed size.
			var row = B.Add<tk2dUILayout>(r.m_Area.ContentLayoutContainer.gameObject, "RankItem" + i);
			var it = row.gameObject.AddComponent<RankItem>();
			it.m_Gold = B.Sprite(row.gameObject, "Gold", "medal_gold").gameObject;
			it.m_Silver = B.Sprite(row.gameObject, "Silver", "medal_silver").gameObject;
			it.m_Copper = B.Sprite(row.gameObject, "Copper", "medal_copper").gameObject;
			B.Fill(it);
			r.m_Area.ContentLayoutContainer.layoutItems.Add(new tk2dUILayoutItem { layout = row, gameObj = row.gameObject, fixedSize = true });
		}
		r.m_RankButtonList = new List<RankButton>();
		foreach (var n in new[] { "ToDayRankButton", "WeekRankButton", "MonthRankButton", "HistoryRankButton", "MyRankButton" })
		{
			var b = B.Btn<RankButton>(g, n);
			b.m_Icon1 = B.Sprite(b.gameObject, "On", "tab_on");
			b.m_Icon2 = B.Sprite(b.gameObject, "Off", "tab_off");
			r.m_RankButtonList.Add(b);
		}
		B.Fill(B.Btn<RankButton>(g, "CloseButton"));
		r.m_MySelfSpr = B.Sprite(g, "MySelf", "myself").gameObject;
		B.Fill(r);
	}

	static void Login()
	{
		var c = B.Add<ContinueLoginBoard>(null, "ContinueLoginBoard");
		// Seven items, Day1 to Day7, with m_Days 1 to 7 matching their names.
		c.m_ItemList = B.List<ContinueLoginItem>(c.gameObject, "Day", 7, (it, i) =>
		{
			it.m_Days = i + 1;
			it.m_Select = B.Sprite(it.gameObject, "Got", "tick").gameObject;
			it.m_Mask = B.Sprite(it.gameObject, "Mask", "mask").gameObject;
		});
		B.Btn<ContinueLoginButton>(c.gameObject, "CloseButton");
	}

	static void Vip()
	{
		// Fill runs before the item list is set; a List is not among the types Fill fills, so this
		// order changes nothing.
		var v = B.Fill(Board<VipBoard, VipButton>("BuyVipButton", "CloseButton"));
		// One VIP item per VipReward node in LoginRewardConfigurations.
		v.m_VipItemList = B.List<VipItem>(v.gameObject, "VipItem", B.Config("LoginRewardConfigurations", "VipReward").Count);
		var r = B.Add<VipGetRewardBoard>(null, "VipGetRewardBoard");
		r.m_GetVipReardButton = B.Btn<VipButton>(r.gameObject, "GetButton");
		// The get button carries a gray Mask child.
		r.m_GetVipReardButton.m_Mask = B.Sprite(r.m_GetVipReardButton.gameObject, "Mask", "gray").gameObject;
		B.Btn<VipButton>(r.gameObject, "CloseButtonGetVipReward");
		B.Fill(r);
	}

	static void Secret()
	{
		var s = Board<SecretShopBoard, SecretShopButton>("CloseButton", "RefreshButton");
		// Three secret items, each with its own SecretBuyButton.
		s.m_SecretShopItemList = B.List<SecretShopItem>(s.gameObject, "SecretItem", 3, (it, i) => it.m_BuyButton = B.Btn(it.gameObject, "SecretBuyButton"));
	}

	static void Capsule()
	{
		var c = B.Add<CapsuleToysBoard>(null, "CapsuleToysBoard");
		var g = c.gameObject;
		// The board keeps the colliders of its four buttons rather than the button scripts.
		c.goldBtnCollider = B.Btn<BuyCapsuleToysBtnManager>(g, "buyGoldBtn").GetComponent<BoxCollider>();
		c.silverBtnCollider = B.Btn<BuyCapsuleToysBtnManager>(g, "buySilverBtn").GetComponent<BoxCollider>();
		c.copperBtnCollider = B.Btn<BuyCapsuleToysBtnManager>(g, "buyCopperBtn").GetComponent<BoxCollider>();
		c.closeBoardBtnCollider = B.Btn<BuyCapsuleToysBtnManager>(g, "CloseBoardBtn").GetComponent<BoxCollider>();
		c.m_Area = Area(g, "EggArea");
		c.baseItemParent = c.m_Area.transform;
		// The egg row template sits under an inactive Templates object: an icon, a title label and
		// eight children gift1 to gift8, each with its own icon.
		var row = B.Add<tk2dUILayout>(B.Go("Templates", g, false), "EggRow").gameObject;
		B.Add<tk2dSprite>(row, "icon");
		B.Label(row, "title", "");
		for (int i = 1; i <= 8; i++) B.Add<tk2dSprite>(B.Go("gift" + i, row), "icon");
		c.baseItem = row;
		B.Fill(c);
	}

	static void Run()
	{
		Common(true);
		// The camera carries the MainCamera tag.
		B.Add<Camera>(null, "Main Camera").tag = "MainCamera";
		B.Add<InitGame>(null, "InitGame");
		var manager = B.Go("Manager", B.Go("Controllers"));
		manager.AddComponent<GameData>();
		manager.AddComponent<Loop>();
		// UpButton sits at y 50 with a 1 by 1 trigger; the tap command finds it by name and sends
		// it finger events.
		var upButton = B.Go("UpButton", null, 0, 50);
		B.Box(upButton, 1, 1, true);
		upButton.AddComponent<up>();
		// The limits are bare positions: the top at y 4.5, the sides at x -8 and 8.
		B.Go("UpLimit", null, 0, 4.5f);
		B.Go("LeftLimit", null, -8, 0);
		B.Go("RightLimit", null, 8, 0);
		var ground = B.Go("Ground", null, 0, -4);
		ground.tag = "Ground";
		// Ground is 40 wide, 1 high, solid and centred at y -4.
		B.Box(ground, 40, 1, false);
		B.Add<BgLoop>(null, "BgLoop");

		var revive = B.Add<ReviveBoard>(null, "ReviveBoard");
		var rg = revive.gameObject;
		revive.m_ReviveButton = B.Btn<ReviveButton>(rg, "ReviveButton").gameObject;
		B.Btn<ReviveButton>(rg, "GiveUpButton");
		revive.m_DiamondsRevive = B.Go("DiamondsRevive", rg);
		revive.m_ReviveLabel = B.Label(revive.m_DiamondsRevive, "ReviveLabel", "");
		revive.m_RevivediamondsLabel = B.Label(revive.m_DiamondsRevive, "DiamondsLabel", "");
		revive.m_RMBRevive = B.Go("RMBRevive", rg);
		revive.m_RMBTipsLabel = B.Label(revive.m_RMBRevive, "RMBTipsLabel", "");
		revive.m_UnRevive = B.Sprite(rg, "UnRevive", "no_revive").gameObject;
		B.Fill(revive);

		var pause = B.Add<PauseBoard>(null, "PauseBoard");
		// Pause board task rows have no buttons.
		pause.m_GoldTaskItem = Task(pause.gameObject, "GoldTask", TASKLEVEL.GOLD, false);
		pause.m_SilverTaskItem = Task(pause.gameObject, "SilverTask", TASKLEVEL.SILVER, false);
		pause.m_BronzeTaskItem = Task(pause.gameObject, "BronzeTask", TASKLEVEL.BRONZE, false);
		B.Btn<PauseButton>(pause.gameObject, "ContinueButton");
		B.Btn<PauseButton>(pause.gameObject, "MainButton");
		pause.m_animation = B.Go("Countdown");
		B.Label(pause.m_animation, "Text", "3 2 1");
		B.Fill(pause);

		var balance = Board<BalanceBoard, BalanceButton>("BackButton", "RankButton");
		// LoadingObj is created at the root, not under the balance board, and is only referenced
		// by it.
		B.Label(balance.m_LoadingObj = B.Go("LoadingObj"), "Text", "Loading...");
		B.Fill(balance);

		var fight = B.Add<FightUiBoard>(null, "FightUiBoard");
		var fg = fight.gameObject;
		fight.m_BeginButton = B.Btn<FightUiButton>(fg, "BeginButton").gameObject;
		B.Label(fight.m_BeginButton, "Text", "Tap to start");
		// Four time bars, ItemTimeBar1 to ItemTimeBar4, plus a separate big one.
		fight.m_BaseItemPosList = B.List<ItemTimeBar>(fg, "ItemTimeBar", 4);
		fight.m_BigTimeBar = B.Make<ItemTimeBar>(fg, "BigTimeBar");
		fight.m_DistanceSign = Sign(fg, "DistanceSign");
		fight.m_SorceSign = Sign(fg, "SorceSign");
		B.Fill(fight);
		B.Label(B.Add<SpeedUpBoard>(null, "SpeedUpBoard").gameObject, "Text", "Speed up!");
		B.Make<SouceBoard>(null, "SouceBoard");
		B.Fill(B.Btn<SkillButton>(null, "SkillButton"));
		var bar = B.Add<SkillBar>(null, "SkillBar");
		bar.m_Mai = B.Sprite(bar.gameObject, "Mai", "mai").gameObject;
		B.Anim(bar.m_Mai, "mai_idle_Animation");
		bar.m_Fire = B.Sprite(bar.gameObject, "Fire", "fire").gameObject;
		B.Anim(bar.m_Fire, "mai_ready_Animation");
		B.Fill(bar);
		var flyButton = B.Add<FlyButton>(null, "FlyButton");
		B.Sprite(flyButton.gameObject, "Icon", "fly");
		B.Fill(flyButton);
		B.Add<LoadMapData>(null, "LoadMapData");
	}

	static SignBoard Sign(GameObject parent, string name)
	{
		var s = B.Add<SignBoard>(parent, name);
		// Each sign has a milestone clip and a half-second milestone2 clip.
		B.Anim(s.gameObject, "milestone").AddClip("milestone2", 0.5f);
		s.m_SprList = new List<tk2dSprite> { B.Add<tk2dSprite>(s.gameObject, "Board") };
		return B.Fill(s);
	}

	// The map-authoring scene: a ruler sweeping right records the sprites placed in it.
	static void Map()
	{
		// Only sound here, none of the Common managers.
		B.Add<SoundController>(null, "SoundManager");
		var ruler = B.Go("MapCreator");
		B.Box(ruler, 0.5f, 20, true);
		ruler.AddComponent<MapCreator>();
		// i counts placed sprites across both loops: goodies stop at four, and enemies continue
		// until six in all. The y term reads i after the increment in x, so with four or more
		// goodies they land at (3,0), (7,1), (11,-1) and (15,0), and two enemies at (19,-1) and
		// (23,1).
		int i = 0;
		foreach (XmlNode n in B.Config("GlobalConfigurations", "Goodie"))
			if (i < 4) Prefabs.Sprite(n, false).transform.position = new Vector3(3 + 4 * i++, i % 3 - 1, 0);
		foreach (XmlNode n in B.Config("GlobalConfigurations", "Enemy"))
			if (i < 6) Prefabs.Sprite(n, true).transform.position = new Vector3(3 + 4 * i++, 1 - i % 3, 0);
	}
}
