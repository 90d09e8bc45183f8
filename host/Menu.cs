// The menu scene "home" and the resources the menu loads.
using UnityEngine;

public static partial class Scenes {
	static void Home() => MenuScene.Home();
	static void Resources() => MenuScene.Resources();
}

public static class MenuScene {
	static page_controller pc;

	// The objects the menu scripts find by name or get from the inspector. Every page's panel starts hidden;
	// page_controller shows the panels of the page it is on.
	public static void Home() {
		Build.Begin();
		// BillingManager waits, switched off, for GameController to switch it on; as its child it goes with a
		// duplicate GameController that a reload of this scene destroys.
		GameObject gc = Build.Obj("GameController");
		GameObject billing = Build.Obj("billingManager", gc);
		Build.Add<BillingManager>(billing);
		billing.active = false;
		Build.Add<GameController>(gc).billingManager = billing;
		Build.Add<MusicPlayer>(Build.Obj("musicplayer")).home = true;
		Build.Add<info>(Build.Text("info").gameObject);
		pc = Build.Add<page_controller>(Build.Obj("page_controller"));

		// The intro: the camera rides an animated rig, then donghua2 plays; the rig's clip plays on load.
		GameObject rig = Build.Obj("intro");
		Animated(rig, "Take 001");
		Build.Add<touchplay>(rig);
		GameObject cam = Build.Obj("Camera", rig);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		pc.myCam = cam;
		rig.animation.Play();
		Animated(Build.Obj("donghua2"), "Take 001").AddClip(Build.Anim("idle0", 1), "idle0");

		HomePage();
		ParkPage();
		BoardPage();
		Popups();
		Achievements();

		pc.uiflycoin = Build.Obj("uiflycoin");
		pc.flycoins = new GameObject[10];
		for (int i = 0; i < 10; i++) pc.flycoins[i] = Hidden(Build.Gui("flycoin", pc.uiflycoin).gameObject);

		Build.Fill(Engine.Objects());
		// Loaded from Resources when first shown.
		pc.skates = new GameObject[19];
		pc.teaches = new GameObject[7];
		pc.pic_teach = null;
		// Found by name once the help page is loaded, so no stand-ins may share their names.
		Object.Destroy(pc.lastteach);
		Object.Destroy(pc.nextteach);
	}

	// Page 1: four buttons slide in one after another, then the top, right and bottom groups.
	static void HomePage() {
		pc.HomePage = Build.Obj("HomePage");
		pc.homedonghua1 = Slide("buttoncentter_play");
		pc.homedonghua2 = Slide("achievement");
		pc.homedonghua3 = Slide("help");
		pc.homedonghua4 = Slide("moregames");

		pc.shang = Panel("shang", pc.HomePage);
		Build.Add<gold_text>(Build.Text("gold_text", pc.shang).gameObject);
		Button("scoinbg1", pc.shang);
		GameObject lv = Build.Obj("level", pc.shang);
		level digits = Build.Add<level>(lv);
		digits.num = new Texture[10];
		digits.level1 = Build.Gui("level1", lv).gameObject;
		digits.level2 = Build.Gui("level2", lv).gameObject;
		digits.level3 = Build.Gui("level3", lv).gameObject;
		foreach (string n in new[] { "levelmark_text", "levelname_text", "exp_text" })
			Build.Add<levelmark_text>(Build.Text(n, pc.shang).gameObject);
		Build.Add<levelmark_text>(Build.Gui("exp_bg", pc.shang).gameObject);
		Build.Add<exp>(Build.Gui("exp", pc.shang).gameObject);
		Build.Add<exp>(Build.Gui("exptop", pc.shang).gameObject);
		Build.Add<chenghao>(Build.Obj("chenghao", pc.shang));
		Build.Add<achievenum>(Build.Text("achievenum", pc.shang).gameObject);
		Build.Add<achievequan>(Build.Gui("achievequan", pc.shang).gameObject);

		pc.you = Panel("you", pc.HomePage);
		GameObject music = Button("music", pc.you);
		pc.musicicon = Build.Gui("musicicon", music).gameObject;
		pc.mfxicon = Build.Gui("mfxicon", music).gameObject;
		pc.qut = Build.Gui("qut", music).gameObject;
		Build.Add<moregamesQuan>(Build.Gui("moregamesQuan", pc.you).gameObject);
		Build.Add<so>(Button("so", pc.you));
		pc.xia = Panel("xia", pc.HomePage);
		Button("rate", pc.xia);
	}

	// Page 3: the park carousel with its name, price, locks, missions and daily-task button.
	static void ParkPage() {
		pc.shangpark = Panel("shangpark");
		GameObject names = Build.Obj("parkname", pc.shangpark);
		parkname shown = Build.Add<parkname>(names);
		shown.parknames = new GameObject[8];
		for (int i = 0; i < 8; i++) shown.parknames[i] = Build.Text("parkname" + (i + 1), names, "PARK " + (i + 1)).gameObject;
		Build.Add<missiondone>(Build.Gui("missiondone", pc.shangpark).gameObject);
		Button("scoinbg2", pc.shangpark);

		pc.xiapark = Panel("xiapark");
		GameObject change = Button("changepark", pc.xiapark);
		logic carousel = change.GetComponent<logic>();
		pc.changepark_logic = carousel;
		// The park models, which changepark, nextpark and lastpark each slide with their "topbot" clip.
		GameObject[] models = new GameObject[8];
		for (int i = 0; i < 8; i++) Animated(models[i] = Build.Obj("park" + (i + 1)), "topbot");
		carousel.parks = models;
		Button("nextpark", pc.xiapark).GetComponent<logic>().parks = models;
		Button("lastpark", pc.xiapark).GetComponent<logic>().parks = models;
		GameObject daily = Button("todailytask", pc.xiapark);
		Build.Add<toDTBtn>(daily);
		Build.Add<dtquan>(Build.Gui("dtquan", daily).gameObject);
		dots marks = Build.Add<dots>(Build.Obj("dots", pc.xiapark));
		marks.dot = new GUITexture[5];
		for (int i = 0; i < 5; i++) marks.dot[i] = Build.Gui("dot", marks.gameObject);
		Button("nextmission", pc.xiapark);
		Button("lastmission", pc.xiapark);
		carousel.open = Build.Obj("open", pc.xiapark);
		Button("toselectboard", carousel.open);
		carousel.close = Build.Obj("close", pc.xiapark);
		Build.Add<locktext>(Build.Text("locktext2", carousel.close, "PASS 15 MISSIONS IN PARK 1 TO OPEN").gameObject).no = 2;
		Build.Add<locktext>(Build.Text("locktext3", carousel.close, "PASS 20 MISSIONS IN PARK 2 TO OPEN").gameObject).no = 3;
		carousel.unlock = Build.Obj("unlock", pc.xiapark);
		Button("buypark", carousel.unlock);
		Build.Add<parkprice_text>(Build.Text("parkprice_text", carousel.unlock).gameObject);

		pc.zuopark = Panel("zuopark");
		Button("home", pc.zuopark);
		Build.Add<locked>(Build.Gui("locked", pc.zuopark).gameObject);
		pc.youpark = Panel("youpark");
	}

	// Page 2: the boards with their counter and price; a locked board shows buyboard, an owned one gobg.
	static void BoardPage() {
		pc.zuo_skateboard = Panel("zuo_skateboard");
		pc.lastskate = Button("arrowL", pc.zuo_skateboard);
		Build.Add<skateno_text>(Build.Text("skateno_text", pc.zuo_skateboard).gameObject);
		Button("toshop", pc.zuo_skateboard);
		pc.myboard = Build.Gui("myboard", pc.zuo_skateboard).gameObject;
		pc.allboard = Build.Gui("allboard", pc.zuo_skateboard).gameObject;
		Button("topark", pc.zuo_skateboard);
		Build.Add<gold_text>(Build.Text("gold_text", pc.zuo_skateboard).gameObject);

		pc.you_skateboard = Panel("you_skateboard");
		pc.nextskate = Button("arrowR", pc.you_skateboard);
		pc.lockboard = Build.Obj("lockboard", pc.you_skateboard);
		Button("buyboard", pc.lockboard);
		Build.Add<skateprice_text>(Build.Text("skateprice_text", pc.lockboard).gameObject);
		pc.unlockedboard = Build.Obj("unlockedboard", pc.you_skateboard);
		Button("gobg", pc.unlockedboard);

		// The shop (pages 4 and 5), which no button opens.
		pc.zuoshop = Panel("zuoshop");
		foreach (string n in new[] { "shopL", "shopR", "turnover", "changedir" }) Button(n, pc.zuoshop);
		pc.youshop = Panel("youshop");
		Button("buyskate", pc.youshop);
	}

	// The pages that open over the others, behind the dimming light2.
	static void Popups() {
		pc.light2 = Hidden(Build.Gui("light2").gameObject);

		pc.pic_dailygold = Panel("pic_dailygold");
		Button("daybg", pc.pic_dailygold);
		Build.Add<scoin_text>(Build.Text("scoin_text", pc.pic_dailygold).gameObject);
		for (int day = 1; day <= 9; day++) {
			Build.Add<done>(Build.Gui("done" + day, pc.pic_dailygold).gameObject).no = day;
			foreach (bool golden in new[] { false, true }) {
				donebg bg = Build.Add<donebg>(Build.Gui("donebg" + day, pc.pic_dailygold).gameObject);
				bg.no = day;
				bg.golden = golden;
			}
		}

		pc.pic_coinshop = Panel("pic_coinshop");
		for (int i = 1; i <= 6; i++) Button("coinbg" + i, pc.pic_coinshop);
		Button("lastpage", pc.pic_coinshop);
		Build.Add<gold_text>(Build.Text("gold_text", pc.pic_coinshop).gameObject);

		// Four task rows; goldflash collects a finished task, dealmission accepts or plays one.
		pc.pic_dailytask = Panel("pic_dailytask");
		pc.dtdones = new GameObject[4]; pc.golds = new GameObject[4]; pc.goldflashs = new GameObject[4];
		pc.greenbgs = new GameObject[4]; pc.task_texts = new GameObject[4]; pc.coins = new GameObject[4];
		pc.stars = new GameObject[4]; pc.reward_texts = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject row = Build.Obj("dtrow" + i, pc.pic_dailytask);
			pc.greenbgs[i] = Build.Gui("greenbg", row).gameObject;
			pc.task_texts[i] = Build.Text("task_text", row).gameObject;
			pc.reward_texts[i] = Build.Text("reward_text", row).gameObject;
			pc.coins[i] = Build.Gui("dtcoin", row).gameObject;
			pc.stars[i] = Build.Gui("dtstar", row).gameObject;
			pc.golds[i] = Build.Gui("dtgold", row).gameObject;
			pc.dtdones[i] = Build.Gui("dtdone", row).gameObject;
			pc.goldflashs[i] = Button("goldflash", row);
			pc.goldflashs[i].GetComponent<logic>().dealmission_no = i;
			Button("dealmission", row).GetComponent<logic>().dealmission_no = i;
		}

		pc.pic_exit = Panel("pic_exit");
		Button("exit", pc.pic_exit);
		pc.exit_ad = Build.Gui("exit_ad", pc.pic_exit).gameObject;
		pc.exit_noad = Build.Gui("exit_noad", pc.pic_exit).gameObject;

		pc.pic_team = Panel("pic_team");
		pc.pic_discount = Panel("pic_discount");
		Button("buy", pc.pic_discount);
		Build.Add<timeLeft>(Build.Text("timeLeft", pc.pic_discount).gameObject);
		pc.pic_rate = Panel("pic_rate");
		Button("torate", pc.pic_rate);
	}

	// Page 11: the title list, seen through uicamera. logic tests a tap on a title 45,155 pixels (scaled) down and
	// left of it in uicamera's view, so that view is set off by as much. GUITextureScaler sets that scale.
	static void Achievements() {
		pc.pic_achievement = Panel("pic_achievement");
		pc.uicamera = Panel("uicamera");
		pc.uicamera.AddComponent<Camera>().pixelRect =
			new Rect(-45 * Screen.width / 480f, -155 * Screen.height / 800f, Screen.width, Screen.height);
		for (int no = 1; no <= 20; no++) {
			GameObject row = Build.Obj("title" + no, pc.uicamera);
			GameObject icon = Button("achieve", row);
			icon.GetComponent<logic>().achieve_no = no;
			Build.Add<achieve>(icon).no = no;
			Build.Add<GUITextureScaler>(icon);
			if (no == 4 || no == 5 || no == 17 || no == 18) Build.Add<achieveCount>(Build.Text("achieveCount", row).gameObject).no = no;
		}
	}

	// A button: an object of that name with logic and its own cell.
	static GameObject Button(string name, GameObject parent) {
		GUITexture t = Build.Gui(name, parent);
		Build.Add<logic>(t.gameObject).pc2 = pc;
		return t.gameObject;
	}

	static GameObject Hidden(GameObject g) { g.active = false; return g; }
	static GameObject Panel(string name, GameObject parent = null) => Hidden(Build.Obj(name, parent));
	static homedonghua Slide(string name) => Build.Add<homedonghua>(Hidden(Button(name, pc.HomePage)));

	static Animation Animated(GameObject g, string clip) {
		Animation a = g.AddComponent<Animation>();
		a.clip = Build.Anim(clip, 0.5f);
		a.AddClip(a.clip, clip);
		return a;
	}

	// The boards "s0".."s18" and their textures, the help page with its buttons, and the teach pages.
	public static void Resources() {
		for (int n = 0; n < 19; n++) {
			GameObject board = Build.Obj("s" + n);
			shop_id id = Build.Add<shop_id>(board);
			id.no = n;
			id.skateclass = n <= 6 ? 0 : n <= 11 ? 1 : n <= 14 ? 2 : 3;
			board.AddComponent<Renderer>();
			Engine.RegisterResource("s" + n, board);
			Engine.RegisterResource("skate" + n, Build.Tex("skate" + n));
		}
		// The help page's buttons take the top row, clear of the home scene's cells.
		GameObject help = Build.Obj("pic_help");
		string[] buttons = { "lastteach", "nextteach", "toteam" };
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], help).guiTexture.pixelInset = new Rect(8 * i, Screen.height - 8, 8, 8);
		Engine.RegisterResource("pic_help", help);
		for (int n = 1; n <= 7; n++) {
			GameObject page = Build.Obj("teach" + n);
			Build.Add<teach>(page).no = n;
			Engine.RegisterResource("teach" + n, page);
		}
	}
}
