/*
 * Keeps game-wide state in static fields: gold, owned parks and skates as bitmasks, titles and
 * claimed title rewards as bitmasks, and the player level derived from finished missions. Every
 * change is written to PlayerPrefs at once, and gold changes are also sent to the Android activity
 * when one exists. Adding a park or skate checks whether a collection is complete and grants
 * titles through addTitile.
 */
using UnityEngine;

public class Global
{
	public const int LEVEL_NONE 		= 1;
	public const int LEVEL_ROOKIE 		= 2;
	public const int LEVEL_SKATER 		= 3;
	public const int LEVEL_PROSKATER 	= 4;
	public const int LEVEL_SUPERSTAR 	= 5;
	public const int LEVEL_LEGEND 		= 6;

	public static string load_name = "home";
	public static int gold = 0;
	public static int current_mark_count;
	public static int current_score;
	public static string last_action_name;
	public static int multiple;
	public static int sound = 6;
	public static bool music = true;
	public static bool mfx = true;
	public static int days = 0;
	public static int done;
	public static bool luckyday = false;
	
	public static int skate_gotten;
	public static int park_gotten;
	private static int skate_count = 0;
	
	public static int sence_no;


	public static int mission_done;
	public static int level;
	public static string expstr;
	public static int exp;
	
	public static int titles;
	public static int titleRewards; 		//二进制型，称号领取标记
	public static int total_pts;
	public static int nice_combo;
	public static float total_fly;
	public static int grind_inch;
	public static int achieve_unsee;
	
	public static bool firstGame;

	public static int[] skateLockRank = new int[19]{1,1,2,3,3,4,5,1,3,4,5,6,4,5,6,3,4,5,6};
	public static int[] parkPrices = new int[9]{0,0,0,0,50,70,70,150,200};
	/// <summary>
	/// Indexed by scene 1-8; actionCount never fills slot 0.
	/// </summary>
	public static int[] missions_passed = new int[9];
	public static bool buyThisTime = false;
	
	public static int [] titleCoin = new int[20]{20,50,20,5,5,2,2,2,2,2,2,2,5,5,5,5,10,10,5,1};
	public static int timeleft = 0;
	
	public static bool neverPause = true;
	public static int rate = 0;

	public static bool net = false;

	//加载scene资源，并运行场景
	public static void LoadLevel(string levelname){
		myCamera.follow_behind = true;
		load_name = levelname;
		Application.LoadLevel("loading");
	}	
	
	//根据玩家任务情况，获得当前等级称号
	public static void initEXP(){
		// Levels 1-5 begin at 0, 30, 54, 85 and 125 missions. exp is the percent of progress
		// toward the next threshold, and expstr reads "count/next". From 160 missions, each 40
		// missions is one more level: 245 gives (85/40)+6 = 8 and exp (85%40)*2.5 = 12, capped at
		// level 99 with exp 100. Reaching level 5 or higher grants title 1.
		if(mission_done >= 160)
		{
			level = (mission_done - 160)/40 + 6;
			if(level <= 99)
			{
				exp = ((int)((mission_done - 160)%40*2.5f));
			}
			else
			{
				level = 99;
				exp = 100;
			}
		}
		else if(mission_done >= 125){
			level = 5;
			expstr = mission_done.ToString() + '/' + 160;
			exp = ((int)((mission_done - 125)/35f*100));
		}else if(mission_done >= 85){
			level = 4;
			expstr = mission_done.ToString() + '/' + 125;
			exp = ((int)((mission_done - 85)/40f*100));
		}else if(mission_done >= 54){
			level = 3;
			expstr = mission_done.ToString() + '/' + 85;
			exp = ((int)((mission_done - 54)/31f*100));
		}
		else if(mission_done >= 30){
			level = 2;
			expstr = mission_done.ToString() + '/' + 54;
			exp = ((int)((mission_done - 30)/24f*100));
		}
		else{
			level = 1;
			expstr = mission_done.ToString() + '/' + 30;
			exp = ((int)(mission_done/30f*100));
		}
		
		if(level >= 5){
			addTitile(1);
		}
	}
	
	/// <summary>
	/// The balance is saved under "scoin" and also pushed to the activity.
	/// </summary>
	public static void addGold(int num){
		gold += num;
		PlayerPrefs.SetInt("scoin",gold);
		PlayerPrefs.Save();
        if (GameController.currentActivity != null)
            GameController.currentActivity.Call("setGem", gold);
	}
	/// <summary>
	/// The balance is not checked before subtracting, so callers must make sure the player can
	/// afford the cost; buyThisTime marks that a purchase happened.
	/// </summary>
	public static void spendGold(int cost){
		gold -= cost;
		PlayerPrefs.SetInt("scoin",gold);
		PlayerPrefs.Save();
		buyThisTime = true;
        if (GameController.currentActivity != null)
            GameController.currentActivity.Call("setGem", gold);
    }
	
	/// <summary>
	/// Sets bit no, masked to 0-31; e.g. no = 4 adds 16. Owning all parks 1-8 grants title 2, and
	/// parks 2-8 each grant their own title, 5 through 11.
	/// </summary>
	public static void addNewPark(int no){
		if(!hasPark(no)){
			park_gotten += 1 << (no & 0x1f);
			PlayerPrefs.SetInt("park_gotten",park_gotten);
			PlayerPrefs.Save();
			
			bool f = false;
			for(int r = 1;r <= 8;r ++)if(!hasPark(r)){
				f = true;
				break;
			}
			if(!f)addTitile(2);
			if(no == 2)addTitile(5);
			if(no == 3)addTitile(6);
			if(no == 4)addTitile(7);
			if(no == 5)addTitile(8);
			if(no == 6)addTitile(9);
			if(no == 7)addTitile(10);
			if(no == 8)addTitile(11);
		}
	}
	public static bool hasPark(int no){
		// Moves bit no to position 0 and tests it; hasSkate, hasTitile and IsTitleRewared use the
		// same test on their own masks.
		return (park_gotten >> no)%2 == 1;
	}
	
	/// <summary>
	/// Once the count has been cached (nonzero), it is raised here too, and 18 or more skates
	/// grants title 0. Complete groups 0-6, 7-11, 15-18 and 12-14 grant titles 12, 13, 14 and 15.
	/// </summary>
	public static void addNewSkate(int no){
		if(!hasSkate(no)){
			skate_gotten += 1 << (no & 0x1f);
			PlayerPrefs.SetInt("skate_gotten",skate_gotten);
			PlayerPrefs.Save();
			if(skate_count != 0)skate_count ++;
			if(getSkateCount() >= 18)addTitile(0);
			
			bool f = false;
			for(int r = 0;r <= 6;r ++)if(!hasSkate(r)){
				f = true;
				break;
			}
			if(!f)addTitile(12);
			
			f = false;
			for(int r = 7;r <= 11;r ++)if(!hasSkate(r)){
				f = true;
				break;
			}
			if(!f)addTitile(13);
			
			f = false;
			for(int r = 15;r <= 18;r ++)if(!hasSkate(r)){
				f = true;
				break;
			}
			if(!f)addTitile(14);
			
			f = false;
			for(int r = 12;r <= 14;r ++)if(!hasSkate(r)){
				f = true;
				break;
			}
			if(!f)addTitile(15);
		}
	}
	
	public static bool hasSkate(int no){
		return (skate_gotten >> no)%2 == 1;
	}
	
	/// <summary>
	/// Caches the number of owned skates below UIGlobal.skates_size; a cached 0 counts as not
	/// cached, so it is counted again.
	/// </summary>
	public static int getSkateCount(){
		if(skate_count != 0)return skate_count;
		int count = 0;
		for(int i = 0;i < UIGlobal.skates_size;++i)
			if(hasSkate(i))count ++;
		skate_count = count;
		return count;
	}

	public static bool isMissionComplete(int sence_no,int mission_no){
		return PlayerPrefs.HasKey("mission_"+sence_no+"_"+mission_no) && 
				(PlayerPrefs.GetInt("mission_"+sence_no+"_"+mission_no) == 1);
	}
	
	/// <summary>
	/// A title counts as held if it has been earned or its reward has been claimed.
	/// </summary>
	public static bool hasTitile(int no){
		return (titles >> no)%2 == 1 || (titleRewards >> no)%2 == 1;
	}
	
	/// <summary>
	/// Reloads the saved mask first, so achieve_unsee rises only for a title not already stored.
	/// </summary>
	public static void addTitile(int no){
		titles  = PlayerPrefs.GetInt("title_gotten", 0);
		if((titles & (1 << no)) == 0)achieve_unsee ++;
		titles |= 1 << (no & 0x1f);
		PlayerPrefs.SetInt("achieve_unsee",achieve_unsee);
		PlayerPrefs.SetInt("title_gotten",titles);
		PlayerPrefs.Save();
	}
	
	public static bool IsTitleRewared(int no){
		return (titleRewards >> no)%2 == 1;
	}
	
	/// <summary>
	/// Reward claims go into their own mask, merged with the saved value before writing.
	/// </summary>
	public static void rewardTitle(int no){
		titleRewards = PlayerPrefs.GetInt("titleRewards",0);
		titleRewards |= 1 << (no&0x1f);
		PlayerPrefs.SetInt("titleRewards",titleRewards);
		PlayerPrefs.Save();
	}
}
