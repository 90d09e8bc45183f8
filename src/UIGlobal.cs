using UnityEngine;

public class UIGlobal {
	public static GameObject skatetobuy;
	public static int skatetobuy_id=0;
	public static Vector3 skatetobuyOldpos;
	public static Quaternion skatetobuyOldrot;

	public const int PAGE_NONE=0;//the game has not started
	public const int PAGE_HOME=1;
	public const int PAGE_SKATEBOARD=2;
	public const int PAGE_PARK=3;
	public const int PAGE_SHOP=4;
	public const int PAGE_BUY=5;
	public const int PAGE_SOUND=6;
	public const int PAGE_DAILYGOLD=7;
	public const int PAGE_COINSHOP=8;
	public const int PAGE_DAILYTASK=9;
	public const int PAGE_EXIT=10;
	public const int PAGE_ACHIEVEMENT=11;
	public const int PAGE_TEACH=12;
	public const int PAGE_TEAM=13;
	public const int PAGE_DISCOUNT=14;
	public const int PAGE_RATE=15;
	/// <summary>
	/// Indexed by the PAGE_ constants, so entries must stay in that order, with one per page from 0
	/// to 15.
	/// </summary>
	public static Vector3[] campos=new Vector3[]{
		Vector3.zero,
		new Vector3(-10.032f, 0.632f, -3.01f),
		new Vector3(-1.226522f, 2.878583f, -9.149809f),
		new Vector3(-1.547f, 6.812f, -10.438f),
		new Vector3(5.168f, 2.428f, -24.458f),
		new Vector3(5.168f, 2.428f, -24.458f),
		new Vector3(-10.032f, 0.632f, -3.01f),
		new Vector3(-10.032f, 0.632f, -3.01f),
		Vector3.zero,
		new Vector3(-10.032f, 0.632f, -3.01f),
		new Vector3(-10.032f, 0.632f, -3.01f),
		Vector3.zero,
		Vector3.zero,
		Vector3.zero,
		Vector3.zero,
		Vector3.zero
	};//the position foe camera to go
	public static Quaternion[] camrot=new Quaternion[]{// the camrea's rotation to go
		new Quaternion(0, 0, 0, 0),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(0.597f, -0.211f, -0.113f,  0.766f),
		new Quaternion(0.707f,     0f,      0f,  0.707f),
		new Quaternion(    0f,     0f,     0f,       1f),
		new Quaternion(    0f,     0f,     0f,       1f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(0, 0, 0, 0),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f),
		new Quaternion(-0.074f,  0.349f, -0.022f,  0.934f)
	};
	
	public static int page = PAGE_NONE;// the page that we are going to 
	public static int lastpage=PAGE_NONE;//the last page we just came
	public static int last_teach_no=2;// last teach page
	public static int teach_no=1;// current teach page1
	public static bool still=false,//if camera has reached the target position
	upwards=true;// the direction of camera's rotating on x axis
	
	
	public static string[] skatenames=new string[]{
		"INDOOR SKATE A",
		"INDOOR SKATE B",
		"INDOOR SKATE C",
		"INDOOR SKATE D",
		"INDOOR SKATE E",
		"INDOOR SKATE F",
		"INDOOR SKATE G",
		
		"FISH SKATE A",
		"FISH SKATE B",
		"FISH SKATE C",
		"FISH SKATE D",
		"FISH SKATE E",
		
		"SPECIAL SKATE A",
		"SPECIAL SKATE B",
		"SPECIAL SKATE C",
		
		"MONTAIN A",
		"MONTAIN B",
		"MONTAIN C",
		"MONTAIN D",
	};//the name of the skateboard created in the scne

	public const int SKATE_CLASS_INDOOR=0;
	public const int SKATE_CLASS_TIDDLER=1;
	public const int SKATE_CLASS_SPECIAL=2;
	public const int SKATE_CLASS_MONTAIN=3;

	//the board we are now using
	public static int skate_no=0;//the board we want to buy in game
	public static int skate_class=SKATE_CLASS_INDOOR;//skateboard's class
							//0 INDOOR
							//1 FISH
							//2 SPECIAL
							//3 MONTAIN
	public static int last_skate_no=1;//last board we use
	public static int lastlast_skate_no=1;
	
	public static bool hasCurrentSkate=true;//if this board is unlocked
	public static bool skate_move_left;//if we want to go left
	public static int skates_size;//total size of skateboards
	
	public static void setPage(int new_page){
		// Setting the current page again does nothing: camera state and lastpage stay as they are.
		if(new_page==page){return;}
		// Leaving the shop puts the displayed board back where setSkatetobuy found it.
		if(page==PAGE_SHOP&&skatetobuy!=null){
			skatetobuy.transform.localPosition=skatetobuyOldpos;
			skatetobuy.transform.localRotation=skatetobuyOldrot;
		}
		// Leaving the buy page needs skatetobuy to be set; if it is null this throws.
		if(page==PAGE_BUY){skatetobuy.layer=0;}
		if(page==PAGE_HOME){page_controller.lachu=false;}
		// Clearing still makes the camera move again toward the new page's campos and camrot.
		still=false;
		lastpage=page;
		page=new_page;
	}
	
	/* ----------% SKATEBOARD% ---------- */
	
	public static int getNextSkateNo(){
		// Walks forward from skate_no and wraps past the end; e.g. 19 boards, skate_no 18 checks
		// 0,1,... first. If nothing qualifies, it stays on skate_no.
		for(int a=1;a<skates_size;a++){
			if(skate_no+a<skates_size)
			{if(Global.hasSkate(skate_no+a)||page_controller.allBoard){return skate_no+a;}}
			else
			{if(Global.hasSkate(skate_no+a-skates_size)||page_controller.allBoard){return skate_no+a-skates_size;}}
		}
		return skate_no;
	}
	//return the next skateboard that unlocked
	public static int getLsatSkateNo(){
		// Walks backward and wraps to the end; e.g. skate_no 0 checks 18 first when 19 boards
		// exist.
		for(int a=1;a<skates_size;a++){
			if(skate_no-a>=0)
			{if(Global.hasSkate(skate_no-a)||page_controller.allBoard){return skate_no-a;}}
			else
			{if(Global.hasSkate(skate_no-a+skates_size)||page_controller.allBoard){return skate_no-a+skates_size;}}
		}
		return skate_no;
	}
	//return the last skateboard that unlocked
	
	public static int getNextLockedSkateNo(){
		for(int a=1;a<skates_size;a++){
			if(skate_no+a<skates_size)
			{if(!Global.hasSkate(skate_no+a)){return skate_no+a;}}
			else
			{if(!Global.hasSkate(skate_no+a-skates_size)){return skate_no+a-skates_size;}}
		}
		return skate_no;
	}
	//return the next skateboard that locked
	public static int getLsatLockedSkateNo(){
		for(int a=1;a<skates_size;a++){
			if(skate_no-a>=0)
			{if(!Global.hasSkate(skate_no-a)){return skate_no-a;}}
			else
			{if(!Global.hasSkate(skate_no-a+skates_size)){return skate_no-a+skates_size;}}
		}
		return skate_no;
	}
	//return the last skateboard that locked
	
	public static void nextSkate(){nextSkate(false);}//swap to the next skateboard, if a new skateboard has been unlocked, it will be swapped automatically
	public static void nextSkate(bool locked){
		lastlast_skate_no=last_skate_no;
		last_skate_no=skate_no;
		
		if(locked){
			skate_no=getNextLockedSkateNo();
		}else{
			skate_no=getNextSkateNo();
		}
		
		skate_move_left=true;
		hasCurrentSkate=Global.hasSkate(skate_no);
		
		// Class limits follow skatenames: 0-6 indoor, 7-11 fish, 12-14 special, the rest mountain.
		if(skate_no<=6){
			skate_class=SKATE_CLASS_INDOOR;
		}else if(skate_no<=11){
			skate_class=SKATE_CLASS_TIDDLER;
		}else if(skate_no<=14){
			skate_class=SKATE_CLASS_SPECIAL;
		}else{
			skate_class=SKATE_CLASS_MONTAIN;
		}
	}
	//swap to the last skateboard
	public static void lastSkate(){lastSkate(false);}
	public static void lastSkate(bool locked){
		lastlast_skate_no=last_skate_no;
		last_skate_no=skate_no;
		
		if(locked){
			skate_no=getLsatLockedSkateNo();
		}else{
			skate_no=getLsatSkateNo();
		}
		skate_move_left=false;
		hasCurrentSkate=Global.hasSkate(skate_no);

		if(skate_no<=6){
			skate_class=SKATE_CLASS_INDOOR;
		}else if(skate_no<=11){
			skate_class=SKATE_CLASS_TIDDLER;
		}else if(skate_no<=14){
			skate_class=SKATE_CLASS_SPECIAL;
		}else{
			skate_class=SKATE_CLASS_MONTAIN;
		}
	}
	
	/* ----------% PARK UI % ---------- */
	
	public static int park_no=1;// the park we are now
	
	public static void nextPark(){// go to the next park
		// Parks are numbered 1 to 8 and wrap around at both ends.
		if(park_no<8){
			++park_no;
		}else{
			park_no=1;
		}
	}
	public static void lastPark(){// go to the last park
		if(park_no>1){
			--park_no;
		}else{
			park_no=8;
		}
	}
	public static int getNextParkNo(){// get the next park
		if(park_no<8){
			return park_no+1;
		}else{
			return 1;
		}
	}
	
	/* ----------% SHOP UI % ---------- */
	
	public static int shopdir;// the direction of shop UI, what its looking for now
	
	/// <summary>
	/// shopdir cycles through 0 to 3, which match the Forward, RIGHT, BACK and LEFT constants.
	/// </summary>
	public static void shopTrunRight(){// turned right
		if(shopdir>0){
			--shopdir;
		}else{
			shopdir=3;
		}
	}
	public static void shopTrunLeft(){// turned left
		if(shopdir<3){
			++shopdir;
		}else{
			shopdir=0;
		}
	}
	
	public const int Forward=0;
	public const int RIGHT=1;
	public const int BACK=2;
	public const int LEFT=3;
	
	private static string name_product="product";
	/// <summary>
	/// Restores the previous board before saving the new one's pose, so only one board is out of
	/// place at a time.
	/// </summary>
	public static void setSkatetobuy(GameObject obj){
		if(skatetobuy!=null){
			skatetobuy.transform.localPosition=skatetobuyOldpos;
			skatetobuy.transform.localRotation=skatetobuyOldrot;
		}
		obj.layer=LayerMask.NameToLayer(name_product);
		skatetobuy=obj;
		// obj must carry a shop_id component; without it this throws after the layer has already
		// been changed.
		skatetobuy_id=obj.GetComponent<shop_id>().no;
		skatetobuyOldpos=obj.transform.localPosition;
		skatetobuyOldrot=obj.transform.localRotation;
	}
}
