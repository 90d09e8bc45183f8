/*
 * Holds the mission names of every park as one table of strings and wraps them in place for
 * display. format walks every park and mission, splits each name at spaces, and rebuilds it with a
 * newline wherever the next word would push the current line past WIDTH. The table is static and
 * rewritten, so readers see the one-line names before the first format call and the wrapped ones
 * after it.
 */
using UnityEngine;

/// <summary>
/// Mission names for the pause list, level[park-1][mission-1]: 15 for park 1 and 20 for the others.
/// Each says what mission_controller checks for that mission.
/// </summary>
public class mission_name {
	/// <summary>
	/// Eight rows, one per park. The rows differ in length, so a loop over a park's missions has to
	/// stop at level[p].Length, as format does. Every name is words joined by single spaces, and a
	/// single space is all format splits on.
	/// </summary>
	public static string[][] level = new string[][]{
		new string[]{"Do a kickflip","Do 3 heelflips in a row","Do a flip trick in the swimming pool","Jump once","Get 2400 pts in one line",
			"Hold a grind for 3s","Do a 360 flip to get 150 pts","Do a 50-50 grind","Do 2 nollies in 20s","Do a hard flip",
			"Do a kickflip right after a grind","Push the ring into the swimming pool","Do a kickflip across the sphere","Do trick once to get 200 pts on the grass","Collect 10 coins"},
		new string[]{"Do a flip trick with any board but the first","Do a late heelflip","Do a 50-50, 5-0 or nose grind","Do a combo of 360 pop shove-it and kickflip","Do a nightmare flip",
			"Do 5 kickflips in 30s, nothing between","Do a kickflip on the container","Do any combo tricks once","Do a combo of heelflip and late heelflip","Do 3 pop shove-its in a row",
			"Get 20000 pts in total","Do a pop shove-it on a rail","Do a varial heelflip and a varial kickflip","Do trick once to get only 1 point","Do a 540 pop shove-it",
			"Collect 10 coins","Do a nose slide","Do a late kickflip","Do 5 FS pop shove-its","Get 3600 pts in one line"},
		new string[]{"Hold a grind or slide for 6s","Do a grind to get 400 pts","Do a 50-50 grind on the cap","Do 3 360 hard flips in a row","Do a smith grind",
			"Do 10 360 pop shove-its in a row","Hold a crooked grind for 3s","Do 3 nollie pop shove-its in a row","Do a pop shove-it down a drop","Do 5 360-tricks in 30s",
			"Do a double flip on wood","Collect 10 coins","Do a nollie varial heelflip","Get 800 to 2399 pts in one line","Do a combo of pop shove-it and grind",
			"Do an impossible","Do any combo tricks once to get 300 pts","Do a trick with a fish board","Buy something in the shop","Reach level 3"},
		new string[]{"Pass the 3 waypoints","Do trick once to get 150 pts on the glow floor","Do a non-grind trick to get 200 pts","Grind the bent rail","Do a nollie to get 30 pts",
			"Do a kickflip on the container","Collect 20 coins","Do a tail slide to get 300 pts","Do a combo of nollie pop shove-it and flip trick","Get 3200 pts in one line",
			"Ride 2000 meters with a mountain board","Do 2 540 pop shove-its in 10s","Hold a grind for 4s","Do 5 flip tricks","Ride 150 meters without slowing down",
			"Do a 360 hard flip","Do trick once to get 200 pts on the second floor","Do a kickflip from the second floor to the ground","Do a triple flip","Fly over 1s and land on the glow floor"},
		new string[]{"Do a 540 pop shove-it","Do any combo tricks once to get 300 pts","Do a 360 pop shove-it up high","Grind the yellow rail","Do a nollie on the blue floor",
			"Do a combo of heelflip and grind","Do a pop shove-it on wood or the blue floor","Hold a slide for 3s","Do 10 360-tricks in 45s, nothing between","Do a triple flip",
			"Do a nollie hard flip","Do trick once to get 400 pts","Do a kickflip on the blue floor","Do trick once to get only 1 point 5 times","Collect 20 coins",
			"Do a combo of pop shove-it and rail slide","Do a triple flip up high","Do 5 360 flips","Do any combo tricks once to get 450 pts","Do a nollie FS 360 pop shove-it"},
		new string[]{"Climb from the bottom to the top in 5s","Hold a grind for 7s","Do a combo of kickflip and late kickflip","Do a combo of heelflip and late heelflip","Do 3 kickflips and 3 pop shove-its",
			"Do a smith grind to get 200 pts","Do 5 360-tricks in 30s, nothing between","Do a nightmare flip down low","Do 5 impossibles","Do a kickflip at the far end",
			"Get 5000 pts in one line","Do a crooked grind to get 200 pts","Get 50000 pts in total","Collect 20 coins","Do 10 360 flips",
			"Do 5 late heelflips","Do a double flip to get 100 pts","Do 5 FS 540 pop shove-its","Do a combo of pop shove-it and kickflip","Do 5 nollie tricks down low"},
		new string[]{"Do a nollie 360 hard flip","Do a 360 hard flip on wood","Do 3 late flips in a row","Do trick once to get 200 pts on wood","Do a kickflip on the grass",
			"Collect 12 coins","Hold a grind for 3s","Get 2000 pts in one line","Do 3 triple flips","Do trick once to get 300 pts",
			"Do trick once to get only 1 point on wood","Do a combo with a nollie trick","Do a combo of FS pop shove-it and kickflip","Do 3 grinds in a row","Do 3 50-50 grinds",
			"Do 3 360 flips in a row","Do trick once to get 200 pts on wood","Do 2 nollie inward heelflips in a row","Hold a grind for 5s","Do 2 triple flips in 10s"},
		new string[]{"Do a 360 varial heelflip","Collect 14 coins","Do a 540 pop shove-it","Do a nollie varial kickflip on wood","Stay in the air over 1.2s",
			"Do 10 kickflips in a row","Get over 2000 pts in one line","Do 3 360 flips","Do 3 hard flips in a row","Do trick once to get only 1 point",
			"Do a combo with a 540 pop shove-it","Do 3 double flips in a row","Do a combo of pop shove-it and kickflip","Do 2 nollie tricks in 10s","Do a 720 pop shove-it",
			"Do 5 impossibles in a row","Do 3 FS 540 pop shove-its","Do any combo tricks once to get 250 pts","Do 3 nightmare flips in a row","Do 3 360 pop shove-its"}
	};
	/// <summary>
	/// The limit counts the letters and joining spaces of one line; the newline itself is not
	/// counted.
	/// </summary>
	private const int WIDTH = 24;
	/// <summary>
	/// This flag is static and never set back to false, so after the first call format returns at
	/// once for the rest of the run.
	/// </summary>
	private static bool init = false;

	/// <summary>
	/// Breaks each name into lines of at most WIDTH characters, at spaces; guarded so names are
	/// never broken twice.
	/// </summary>
	public static void format(){
		if(init)return;
		init = true;
		for(int p = 0;p < level.Length;p ++){
			for(int m = 0;m < level[p].Length;m ++){
				string[] words = level[p][m].Split(' ');
				// The first word opens the first line as it is. A word longer than WIDTH is never
				// cut, so a line holding one simply runs over.
				string s = words[0];
				int line = s.Length;
				for(int i = 1;i < words.Length;i ++){
					// The 1 is the space that would join the word. Example, "Do a flip trick in
					// the swimming pool": after "Do a flip trick in the", line is 22. Since
					// 22+1+8=31 is over 24, "swimming" starts a new line. Then 8+1+4=13 keeps
					// "pool" beside it.
					if(line + 1 + words[i].Length > WIDTH){
						s += "\n";
						// A broken line gets no joining space, so no line starts with one, and the
						// count starts again from zero.
						line = 0;
					}else{
						s += " ";
						line ++;
					}
					s += words[i];
					// Counts the word just added on whichever line it landed.
					line += words[i].Length;
				}
				// Replaces the entry in the shared table, so the wrapped name is what every later
				// reader gets.
				level[p][m] = s;
			}
		}
	}
}
