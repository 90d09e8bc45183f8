/*
 * Turns skateboard motion into trick names with a small state machine: setAction receives numbered
 * input events and picks a starting state, and Update advances that state every frame. Each frame
 * compares the board's current right and forward axes with reference copies taken on the ground,
 * and reads the static air flag, the accumulated angles in angle_counter and the rail contact
 * flags in strip_check. On landing, the chosen name goes to show_script.putstring. When combo is
 * set mid-air, the name is parked in show_script.first_action instead and printed later from the
 * none state. Start must have run before any event arrives, because every state writes through
 * show_script.
 */
using UnityEngine;

public class action : MonoBehaviour {
	/// <summary>
	/// Static rather than const. In this class it is read only by setAction, which sends it to the
	/// mission controller instead of the display when a rail is hit during a pop shove-it.
	/// </summary>
	public static string name_false_pop_shove_it = "FALSE POP SHOVE-IT";
	public const string name_ollie = "OLLIE";
	public const string name_nollie = "NOLLIE";
	public const string name_pop_shove_it = "POP SHOVE-IT";
	public const string name_fs_pop_shove_it = "FS POP SHOVE-IT";
	public const string name_nollie_pop_shove_it = "NOLLIE POP SHOVE-IT";
	public const string name_nollie_fs_pop_shove_it = "NOLLIE FS POP SHOVE-IT";
	public const string name_360_pop_shove_it = "360 POP SHOVE-IT";
	public const string name_fs_360_pop_shove_it = "FS 360 POP SHOVE-IT";
	public const string name_nollie_360_pop_shove_it = "NOLLIE 360 POP SHOVE-IT";
	public const string name_nollie_fs_360_pop_shove_it = "NOLLIE FS 360 POP SHOVE-IT";
	public const string name_540_pop_shove_it = "540 POP SHOVE-IT";
	public const string name_fs_540_pop_shove_it = "FS 540 POP SHOVE-IT";
	public const string name_nollie_540_pop_shove_it = "NOLLIE 540 POP SHOVE-IT";
	public const string name_nollie_fs_540_pop_shove_it = "NOLLIE FS 540 POP SHOVE-IT";
	public const string name_720_pop_shove_it = "720 POP SHOVE-IT";
	public const string name_fs_720_pop_shove_it = "FS 720 POP SHOVE-IT";
	public const string name_nollie_720_pop_shove_it = "NOLLIE 720 POP SHOVE-IT";
	public const string name_nollie_fs_720_pop_shove_it = "NOLLIE FS 720 POP SHOVE-IT";
	public const string name_heelflip = "HEELFLIP";
	public const string name_late_heelflip = "LATE HEELFLIP";
	public const string name_kickflip = "KICKFLIP";
	public const string name_late_kickflip = "LATE KICKFLIP";
	public const string name_double_heelflip = "DOUBLE HEELFLIP";
	public const string name_double_kickflip = "DOUBLE KICKFLIP";
	public const string name_triple_heelflip = "TRIPLE HEELFLIP";
	public const string name_triple_kickflip = "TRIPLE KICKFLIP";
	public const string name_50_50_grind = "50 50 GRIND";
	public const string name_rail_slide = "RAIL SLIDE";
	public const string name_board_slide = "BOARD SLIDE";
	public const string name_nose_grind = "NOSE GRIND";
	public const string name_5_0_grind = "5 0 GRIND";
	public const string name_nose_slide = "NOSE SLIDE";
	public const string name_tail_slide = "TAIL SLIDE";
	public const string name_normal_slide = "NORMAL SLIDE";
	public const string name_hard_flip = "HARD FLIP";
	public const string name_inward_heelflip = "INWARD HEELFLIP";
	public const string name_varial_heelflip = "VARIAL HEELFLIP";
	public const string name_varial_kickflip = "VARIAL KICKFLIP";
	public const string name_nollie_hard_flip = "NOLLIE HARD FLIP";
	public const string name_nollie_inward_heelflip = "NOLLIE INWARD HEELFLIP";
	public const string name_nollie_varial_heelflip = "NOLLIE VARIAL HEELFLIP";
	public const string name_nollie_varial_kickflip = "NOLLIE VARIAL KICKFLIP";
	public const string name_360_hard_flip = "360 HARD FLIP";
	public const string name_360_inward_heelflip = "360 INWARD HEELFLIP";
	public const string name_360_varial_heelflip = "360 VARIAL HEELFLIP";
	public const string name_nollie_360_hard_flip = "NOLLIE 360 HARD FLIP";
	public const string name_nollie_360_inward_heelflip = "NOLLIE 360 INWARD HEELFLIP";
	public const string name_nollie_360_varial_heelflip = "NOLLIE 360 VARIAL HEELFLIP";
	public const string name_nollie_360_flip = "NOLLIE 360 FLIP";
	public const string name_nightmare_flip = "NIGHTMARE FLIP";
	public const string name_360_flip = "360 FLIP";
	public const string name_smith_grind = "SMITH GRIND";
	public const string name_crooked_grind = "CROOKED GRIND";
	public const string name_impossible = "IMPOSSIBLE";
	public const string name_nollie_impossible = "NOLLIE IMPOSSIBLE";

	/// <summary>
	/// The numbered flip states follow the board's right axis: _1 after the event, _2 once right
	/// has turned away from the reference, _3 once it points back again. other waits for a landing
	/// without naming anything.
	/// </summary>
	enum Action{none, jump, njump, ollie_ready, nollie_ready, pop_shove_it_ready, nollie_pop_shove_it_ready,
		heelflip_1, heelflip_2, heelflip_3, double_heelflip, kickflip_1, kickflip_2, kickflip_3, double_kickflip,
		on_strip, hard_flip, inward_heelflip, varial_heelflip, varial_kickflip, other};
	/// <summary>
	/// Defaults to none, the first enum member, so a fresh component starts idle.
	/// </summary>
	Action act;
	
	GUIText text1;
	show show_script;
	mission_controller mc;
	GameObject skateboard;
	/// <summary>
	/// Only the two pop shove-it ready states write this, while airborne. Its sign later picks the
	/// FS names and the varial, inward or hard branches, so other states read whatever value those
	/// states left.
	/// </summary>
	float last_av_y;
	/// <summary>
	/// Counts frames spent in on_strip with no nose, tail, body or both-wheel contact. Event 6
	/// resets it.
	/// </summary>
	int strip_frame;

	/// <summary>
	/// late and combo are set by event 8 and cleared in none and other. nollie is set by events 2
	/// and 3 and cleared only in none, so it lasts until the board is idle on the ground.
	/// </summary>
	bool late;
	bool combo;
	bool nollie;
	/// <summary>
	/// Reference axes. Transform axes are unit vectors, so a dot product below 0 means the current
	/// axis has turned more than 90 from its reference.
	/// </summary>
	Vector3 right = Vector3.zero;
	Vector3 forward = Vector3.zero;
	/// <summary>
	/// Used with the null check so that neither null nor an empty first_action is printed.
	/// </summary>
	string name_blank = string.Empty;
	
	/// <summary>
	/// Looks objects up by name, so mission_controller, skateboard and text1 must exist in the
	/// scene. If one is missing, GameObject.Find returns null and the next member access throws.
	/// </summary>
	void Start () {
		mc = GameObject.Find("mission_controller").GetComponent<mission_controller>();
		skateboard = GameObject.Find("skateboard");
		text1 = GameObject.Find("text1").guiText;
		show_script = text1.gameObject.GetComponent<show>();	
	}

	/// <summary>
	/// Each frame runs exactly one state's branch. Most transitions wait for collision_check.air to
	/// be false, and the takeoff states also wait for this body's vertical velocity to be negative.
	/// </summary>
	void Update () {
		Vector3 j;
		switch(act){
		case Action.none:
			// References are refreshed only while grounded, so every airborne trick is measured
			// from the board's pose at takeoff.
			if(!collision_check.air) {
				right = transform.right;
				forward = transform.forward;
				// A trick parked by a combo is printed once the board is grounded in this state.
				// It is set to null before putstring, so it is printed only once.
				if (show_script.first_action != null && show_script.first_action != name_blank) {
					string a = show_script.first_action;
					show_script.first_action = null;
					show_script.putstring(a);
				}

			}
			// These reset on every frame in none, so a late event only counts if it arrives after
			// an action state has started.
			late = false;
			combo = false;
			nollie = false;
			break;
		case Action.jump:
			// Requires downward velocity too, so the grounded frames right after takeoff do not
			// end the jump.
			if(!collision_check.air && rigidbody.velocity.y < 0) {
				// Both counters must reach 270. For example, Y 300 and Z 280 give IMPOSSIBLE,
				// while Y 300 and Z 100 fall to other and name nothing.
				if (angle_counter.Y_angle >= 270 && angle_counter.Z_angle >= 270){
					act = Action.none;
					show_script.putstring(name_impossible);
				} else {
					act = Action.other;
				}
			} else {
				// Example: if the board has yawed 120 from takeoff, the dot product is cos 120 =
				// -0.5, so the jump becomes a pop shove-it.
				j = transform.right;
				if(Vector3.Dot(right, j) < 0) act = Action.pop_shove_it_ready;
			}
			break;
		case Action.njump:
			if(!collision_check.air && rigidbody.velocity.y < 0) {
				if (angle_counter.Y_angle >= 270 && angle_counter.Z_angle >= 270){
					act = Action.none;
					show_script.putstring(name_nollie_impossible);
				} else {
					act = Action.other;
				}
			} else if (transform.up.y < 0) {
				act = Action.none;
			} else {
				j = transform.right;
				if(Vector3.Dot(right, j) < 0) act = Action.nollie_pop_shove_it_ready;
			}
			break;
		case Action.pop_shove_it_ready:
			// A flipped board cannot be a clean shove-it, so the state gives up and waits in
			// other.
			if(transform.up.y < 0) act = Action.other;
			else if(combo) {
				act = Action.none;
				// A negative recorded spin gives the FS names. The Y bands are below 270, below
				// 450, below 630, then the rest. Example: last_av_y -1.2 with Y_angle 500 gives FS
				// 540 POP SHOVE-IT.
				if (last_av_y < 0){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_fs_pop_shove_it;
					} else if (angle_counter.Y_angle < 450) {
						show_script.first_action = name_fs_360_pop_shove_it;
					} else if (angle_counter.Y_angle < 630) {
						show_script.first_action = name_fs_540_pop_shove_it;
					} else {
						show_script.first_action = name_fs_720_pop_shove_it;
					}
				} else {
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_pop_shove_it;
					} else if (angle_counter.Y_angle < 450) {
						show_script.first_action = name_360_pop_shove_it;
					} else if (angle_counter.Y_angle < 630) {
						show_script.first_action = name_540_pop_shove_it;
					} else {
						show_script.first_action = name_720_pop_shove_it;
					}
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (last_av_y < 0){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_fs_pop_shove_it);
					} else if (angle_counter.Y_angle < 450) {
						show_script.putstring(name_fs_360_pop_shove_it);
					} else if (angle_counter.Y_angle < 630) {
						show_script.putstring(name_fs_540_pop_shove_it);
					} else {
						show_script.putstring(name_fs_720_pop_shove_it);
					}
				} else {
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_pop_shove_it);
					} else if (angle_counter.Y_angle < 450) {
						show_script.putstring(name_360_pop_shove_it);
					} else if (angle_counter.Y_angle < 630) {
						show_script.putstring(name_540_pop_shove_it);
					} else {
						show_script.putstring(name_720_pop_shove_it);
					}
				}
			} else {
				// Sampled every airborne frame, so at landing it holds the spin from the last
				// airborne frame.
				last_av_y = skateboard.rigidbody.angularVelocity.y;
			}
			break;
		case Action.nollie_pop_shove_it_ready:
			// Mirrors pop_shove_it_ready, using the NOLLIE names.
			if(transform.up.y < 0) act = Action.other;
			else if(combo) {
				act = Action.none;
				if (last_av_y < 0){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_nollie_fs_pop_shove_it;
					} else if (angle_counter.Y_angle < 450) {
						show_script.first_action = name_nollie_fs_360_pop_shove_it;
					} else if (angle_counter.Y_angle < 630) {
						show_script.first_action = name_nollie_fs_540_pop_shove_it;
					} else {
						show_script.first_action = name_nollie_fs_720_pop_shove_it;
					}
				} else {
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_nollie_pop_shove_it;
					} else if (angle_counter.Y_angle < 450) {
						show_script.first_action = name_nollie_360_pop_shove_it;
					} else if (angle_counter.Y_angle < 630) {
						show_script.first_action = name_nollie_540_pop_shove_it;
					} else {
						show_script.first_action = name_nollie_720_pop_shove_it;
					}
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (last_av_y < 0){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_nollie_fs_pop_shove_it);
					} else if (angle_counter.Y_angle < 450) {
						show_script.putstring(name_nollie_fs_360_pop_shove_it);
					} else if (angle_counter.Y_angle < 630) {
						show_script.putstring(name_nollie_fs_540_pop_shove_it);
					} else {
						show_script.putstring(name_nollie_fs_720_pop_shove_it);
					}
				} else {
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_nollie_pop_shove_it);
					} else if (angle_counter.Y_angle < 450) {
						show_script.putstring(name_nollie_360_pop_shove_it);
					} else if (angle_counter.Y_angle < 630) {
						show_script.putstring(name_nollie_540_pop_shove_it);
					} else {
						show_script.putstring(name_nollie_720_pop_shove_it);
					}
				}
			} else {
				last_av_y = skateboard.rigidbody.angularVelocity.y;
			}
			break;
		case Action.ollie_ready:
			j = transform.right;
			// An ollie stops counting if the board flips over or yaws more than 90. Unlike jump,
			// landing here does not check vertical velocity.
			if(transform.up.y < 0 || Vector3.Dot(right, j) < 0) act = Action.other;
			else if(!collision_check.air) {
				act = Action.none;
				show_script.putstring(name_ollie);
			}
			break;
		case Action.nollie_ready:
			// The nollie only names the trick on a downward landing, with the same impossible test
			// as jump.
			if(!collision_check.air && rigidbody.velocity.y < 0) {
				act = Action.none;
				if (angle_counter.Y_angle >= 270 && angle_counter.Z_angle >= 270){
					show_script.putstring(name_nollie_impossible);
				} else {
					show_script.putstring(name_nollie);
				}
			}
			break;
		case Action.heelflip_1:
			j = transform.forward;
			// A reversed forward axis means the board also spun about its vertical, so the flip is
			// reclassified. The spin sign comes from last_av_y as left by the last pop shove-it
			// state.
			if(Vector3.Dot(forward, j) < 0) {
				if (last_av_y > 0){
					act = Action.varial_heelflip;
				} else {
					act = Action.inward_heelflip;
				}
			} else if(!collision_check.air) {
				act = Action.none;
				show_script.putstring(name_ollie);
			} else {
				j = transform.right;
				if(Vector3.Dot(right, j) < 0) act = Action.heelflip_2;
			}
			break;
		case Action.kickflip_1:
			j = transform.forward;
			if(Vector3.Dot(forward, j) < 0) {
				if (last_av_y > 0){
					act = Action.hard_flip;
				} else {
					act = Action.varial_kickflip;
				}
			} else if(!collision_check.air) {
				act = Action.none;
				show_script.putstring(name_ollie);
			} else {
				j = transform.right;
				if(Vector3.Dot(right, j) < 0) act = Action.kickflip_2;
			}
			break;
		case Action.heelflip_2:
			j = transform.right;
			// C# switch sections share one scope, so k is declared here and the kickflip_2 section
			// reuses it without a declaration.
			Vector3 k = transform.forward;
			if(Vector3.Dot(forward, k) < 0) {
				if (last_av_y > 0){
					act = Action.varial_heelflip;
				} else {
					act = Action.inward_heelflip;
				}
			} else if(Vector3.Dot(right, j) > 0) act = Action.heelflip_3;
			else if(!collision_check.air) act = Action.none;
			break;
		case Action.kickflip_2:
			j = transform.right;
			k = transform.forward;
			if(Vector3.Dot(forward, k) < 0) {
				if (last_av_y > 0){
					act = Action.hard_flip;
				} else {
					act = Action.varial_kickflip;
				}
			} else if(Vector3.Dot(right, j) > 0) act = Action.kickflip_3;
			else if(!collision_check.air) act = Action.none;
			break;
		case Action.heelflip_3:
			j = transform.forward;
			if(Vector3.Dot(forward, j) < 0) {
				if (last_av_y > 0){
					act = Action.varial_heelflip;
				} else {
					act = Action.inward_heelflip;
				}
			} else {
				j = transform.right;
				// A further reversal starts a second roll. From then on, the roll count comes from
				// Z_angle, not from state changes.
				if(Vector3.Dot(right, j) < 0) act = Action.double_heelflip;
				else if(!collision_check.air) {
					act = Action.none;
					// The late flag, or a flip name already parked by an earlier combo, turns this
					// into the LATE name.
					if(late || show_script.first_action == name_kickflip || show_script.first_action == name_double_kickflip
					   || show_script.first_action == name_heelflip || show_script.first_action == name_double_heelflip) {
						show_script.putstring(name_late_heelflip);
					} else {
						// Example: Z_angle 700 is below 990 but at least 630, so DOUBLE HEELFLIP.
						// Below 270, nothing is printed.
						if (angle_counter.Z_angle >= 990){
							show_script.putstring(name_triple_heelflip);
						} else if (angle_counter.Z_angle >= 630){
							show_script.putstring(name_double_heelflip);
						} else if (angle_counter.Z_angle >= 270){
							show_script.putstring(name_heelflip);
						}
					}
				} else if(combo) {
					act = Action.none;
					show_script.first_action = name_heelflip;
				}
			}
			break;
		case Action.kickflip_3:
			j = transform.forward;
			if(Vector3.Dot(forward, j) < 0) {
				if (last_av_y > 0){
					act = Action.hard_flip;
				} else {
					act = Action.varial_kickflip;
				}
			} else {
				j = transform.right;
				if(Vector3.Dot(right, j) < 0) act = Action.double_kickflip;
				else if(!collision_check.air) {
					act = Action.none;
					if(late || show_script.first_action == name_kickflip || show_script.first_action == name_double_kickflip
					   || show_script.first_action == name_heelflip || show_script.first_action == name_double_heelflip) {
						show_script.putstring(name_late_kickflip);
					} else {
						if (angle_counter.Z_angle >= 990){
							show_script.putstring(name_triple_kickflip);
						} else if (angle_counter.Z_angle >= 630){
							show_script.putstring(name_double_kickflip);
						} else {
							show_script.putstring(name_kickflip);
						}
					}
				} else if(combo) {
					act = Action.none;
					show_script.first_action = name_kickflip;
				}
			}
			break;
		case Action.double_heelflip:
			j = transform.forward;
			if(Vector3.Dot(forward, j) < 0) {
				// Here the live angular velocity of the skateboard decides the branch, not
				// last_av_y.
				if (skateboard.rigidbody.angularVelocity.y > 0){
					act = Action.varial_heelflip;
				} else {
					act = Action.inward_heelflip;
				}
			} else if(!collision_check.air) {
				act = Action.none;
				// Leaving this state only by landing means extra roll states are never needed.
				// Z_angle alone sets the count.
				if (angle_counter.Z_angle >= 990){
					show_script.putstring(name_triple_heelflip);
				} else if (angle_counter.Z_angle >= 630){
					show_script.putstring(name_double_heelflip);
				} else if (angle_counter.Z_angle >= 270){
					show_script.putstring(name_heelflip);
				}
			}
			break;
		case Action.double_kickflip:
			j = transform.forward;
			if(Vector3.Dot(forward, j) < 0) {
				if (skateboard.rigidbody.angularVelocity.y > 0){
					act = Action.hard_flip;
				} else {
					act = Action.varial_kickflip;
				}
			} else if(!collision_check.air) {
				act = Action.none;
				if (angle_counter.Z_angle >= 990){
					show_script.putstring(name_triple_kickflip);
				} else if (angle_counter.Z_angle >= 630){
					show_script.putstring(name_double_kickflip);
				} else {
					show_script.putstring(name_kickflip);
				}
			}
			break;
		case Action.on_strip:
			// Set to none first so every named case ends the check. The fallback below sets
			// on_strip again while it is still waiting.
			act = Action.none;
			// Both wheel flags together are read as a 50 50 grind, whatever the other contact
			// flags say.
			if(strip_check.w1 && strip_check.w2) {
				show_script.putstring(name_50_50_grind);
			} else if(strip_check.nose) {
				if(strip_check.w1 || strip_check.w2) {
					// Vector3.Angle returns 0 to 180. Example: 30 or 160 means the board is
					// roughly parallel to the strip's right axis, giving NOSE GRIND. 90 gives
					// CROOKED GRIND.
					float rot = Vector3.Angle(skateboard.transform.right, strip_check.strip.transform.right);
					if(rot < 45 || rot > 135) {
						show_script.putstring(name_nose_grind);
					} else {
						show_script.putstring(name_crooked_grind);
					}
				} else {
					show_script.putstring(name_nose_slide);
				}
			} else if(strip_check.tail) {
				if(strip_check.w1 || strip_check.w2) {
					float rot = Vector3.Angle(skateboard.transform.right, strip_check.strip.transform.right);
					if(rot < 45 || rot > 135) {
						show_script.putstring(name_5_0_grind);
					} else {
						show_script.putstring(name_smith_grind);
					}
				} else {
					show_script.putstring(name_tail_slide);
				}
			} else if(strip_check.body) {
				if(strip_check.w1 || strip_check.w2) {
					show_script.putstring(name_rail_slide);
				} else {
					show_script.putstring(name_board_slide);
				}
			} else {
				// With no decisive contact, it waits more than 10 frames (the 11th frame names it)
				// and then decides from one wheel flag alone.
				strip_frame++;
				if(strip_frame > 10) {
					// && binds tighter than ||. Which wheel flag counts as the nose side swaps
					// with myCamera.follow_behind.
					if(myCamera.follow_behind && strip_check.w1 || !myCamera.follow_behind && strip_check.w2) {
						float rot = Vector3.Angle(skateboard.transform.right, strip_check.strip.transform.right);
						if(rot < 45 || rot > 135) {
							show_script.putstring(name_nose_grind);
						} else {
							show_script.putstring(name_crooked_grind);
						}
					} else if(myCamera.follow_behind && strip_check.w2 || !myCamera.follow_behind && strip_check.w1) {
						float rot = Vector3.Angle(skateboard.transform.right, strip_check.strip.transform.right);
						if(rot < 45 || rot > 135) {
							show_script.putstring(name_5_0_grind);
						} else {
							show_script.putstring(name_smith_grind);
						}
					} else {
						show_script.putstring(name_normal_slide);
					}
				} else act = Action.on_strip;
			}
			break;
		case Action.hard_flip:
			if(combo) {
				act = Action.none;
				// A Z_angle below 270 means no real flip happened, so the trick is named as a
				// shove-it by Y_angle.
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_fs_pop_shove_it;
					} else {
						show_script.first_action = name_fs_360_pop_shove_it;
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle < 630){
						show_script.first_action = name_kickflip;
					} else {
						show_script.first_action = name_double_kickflip;
					}
				} else if (angle_counter.Y_angle < 270){
					show_script.first_action = name_hard_flip;
				} else {
					show_script.first_action = name_360_hard_flip;
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_fs_pop_shove_it);
					} else {
						show_script.putstring(name_fs_360_pop_shove_it);
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle >= 990){
						show_script.putstring(name_triple_kickflip);
					} else if (angle_counter.Z_angle >= 630){
						show_script.putstring(name_double_kickflip);
					} else {
						show_script.putstring(name_kickflip);
					}
				} else if (nollie){
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_nollie_hard_flip);
					} else {
						show_script.putstring(name_nollie_360_hard_flip);
					}
				} else {
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_hard_flip);
					} else {
						show_script.putstring(name_360_hard_flip);
					}
				}
			}
			break;
		case Action.inward_heelflip:
			if(combo) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_pop_shove_it;
					} else {
						show_script.first_action = name_360_pop_shove_it;
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle < 630){
						show_script.first_action = name_heelflip;
					} else {
						show_script.first_action = name_double_heelflip;
					}
				} else if (angle_counter.Y_angle < 270){
					show_script.first_action = name_inward_heelflip;
				} else {
					show_script.first_action = name_360_inward_heelflip;
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_pop_shove_it);
					} else {
						show_script.putstring(name_360_pop_shove_it);
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle >= 990){
						show_script.putstring(name_triple_heelflip);
					} else if (angle_counter.Z_angle >= 630){
						show_script.putstring(name_double_heelflip);
					} else if (angle_counter.Z_angle >= 270){
						show_script.putstring(name_heelflip);
					}
				} else if (nollie){
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_nollie_inward_heelflip);
					} else {
						show_script.putstring(name_nollie_360_inward_heelflip);
					}
				} else {
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_inward_heelflip);
					} else {
						show_script.putstring(name_360_inward_heelflip);
					}
				}
			}
			break;
		case Action.varial_kickflip:
			if(combo) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_pop_shove_it;
					} else {
						show_script.first_action = name_360_pop_shove_it;
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle < 630){
						show_script.first_action = name_kickflip;
					} else {
						show_script.first_action = name_double_kickflip;
					}
				} else if (angle_counter.Z_angle < 630){
					if (angle_counter.Y_angle < 270){
						show_script.first_action = name_varial_kickflip;
					} else {
						show_script.first_action = name_360_flip;
					}
				} else {
					show_script.first_action = name_nightmare_flip;
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_pop_shove_it);
					} else {
						show_script.putstring(name_360_pop_shove_it);
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle >= 990){
						show_script.putstring(name_triple_kickflip);
					} else if (angle_counter.Z_angle >= 630){
						show_script.putstring(name_double_kickflip);
					} else {
						show_script.putstring(name_kickflip);
					}
				} else if (angle_counter.Z_angle < 630){
					if (angle_counter.Y_angle < 270){
						if (nollie) {
							show_script.putstring(name_nollie_varial_kickflip);
						} else {
							show_script.putstring(name_varial_kickflip);
						}
					} else {
						if (nollie) {
							show_script.putstring(name_nollie_360_flip);
						} else {
							show_script.putstring(name_360_flip);
						}
					}
				} else {
					show_script.putstring(name_nightmare_flip);
				}
			}
			break;
		case Action.varial_heelflip:
			if(combo) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.first_action = name_fs_pop_shove_it;
					} else {
						show_script.first_action = name_fs_360_pop_shove_it;
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle < 630){
						show_script.first_action = name_heelflip;
					} else {
						show_script.first_action = name_double_heelflip;
					}
				} else if (angle_counter.Y_angle < 270){
					show_script.first_action = name_varial_heelflip;
				} else {
					show_script.first_action = name_360_varial_heelflip;
				}
				right = transform.right;
				forward = transform.forward;
			} else if(!collision_check.air) {
				act = Action.none;
				if (angle_counter.Z_angle < 270){
					if (angle_counter.Y_angle < 270) {
						show_script.putstring(name_fs_pop_shove_it);
					} else {
						show_script.putstring(name_fs_360_pop_shove_it);
					}
				} else if (angle_counter.Y_angle < 270/3){
					if (angle_counter.Z_angle >= 990){
						show_script.putstring(name_triple_heelflip);
					} else if (angle_counter.Z_angle >= 630){
						show_script.putstring(name_double_heelflip);
					} else if (angle_counter.Z_angle >= 270){
						show_script.putstring(name_heelflip);
					}
				} else if (nollie){
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_nollie_varial_heelflip);
					} else {
						show_script.putstring(name_nollie_360_varial_heelflip);
					}
				} else {
					if (angle_counter.Y_angle < 270){
						show_script.putstring(name_varial_heelflip);
					} else {
						show_script.putstring(name_360_varial_heelflip);
					}
				}
			}
			break;
		case Action.other:
			// Waits for a downward landing and then returns to none, where the references are
			// re-taken.
			if(!collision_check.air && rigidbody.velocity.y < 0) {
				act = Action.none;
			}
			// nollie is deliberately left alone here and is cleared once the state reaches none.
			late = false;
			combo = false;
			break;
		}
	}
	
	/// <summary>
	/// True when angle lies in the half-open range stand-90 to stand+90. Example: closeTo(300, 360)
	/// checks 270 &lt;= 300 &lt; 450, so it is true.
	/// </summary>
	bool closeTo(int angle, int stand) {
		return angle >= stand - 270/3 && angle < stand + 270/3;
	}

	/// <summary>
	/// Events 0 to 8 as labelled below. Most overwrite act outright, which ends any trick in
	/// progress without naming it.
	/// </summary>
	public void setAction(int no) {
		switch(no) {
		case 0:	// event_ollie
			// An ollie event only counts while in jump. In any other state it is ignored.
			if(act == Action.jump) {
				act = Action.ollie_ready;
			} 
			break;
		case 1: // event_jump
			act = Action.jump;
			break;
		case 2:	// event_heelflip
			// A flip during a pop shove-it becomes a combined trick right away. The sign test here
			// is the reverse of the one in heelflip_1: negative spin gives varial heelflip.
			if(act == Action.pop_shove_it_ready || act == Action.nollie_pop_shove_it_ready) {
				nollie = (act == Action.nollie_pop_shove_it_ready);
				if (last_av_y < 0){
					act = Action.varial_heelflip;
				} else {
					act = Action.inward_heelflip;
				}
			} else act = Action.heelflip_1;
			break;
		case 3:	// event_kickflip
			if(act == Action.pop_shove_it_ready || act == Action.nollie_pop_shove_it_ready) {
				nollie = (act == Action.nollie_pop_shove_it_ready);
				if (last_av_y < 0){
					act = Action.hard_flip;
				} else {
					act = Action.varial_kickflip;
				}
			} else act = Action.kickflip_1;
			break;
		case 4:	// event_nollie
			act = Action.nollie_ready;
			break;
		case 5: // event_pop_shove_it
			act = Action.njump;
			break;
		case 6:	// event_on_strip
			// Hitting a rail mid pop shove-it is reported to the mission controller with argument
			// 0, not shown on screen.
			if(act == Action.pop_shove_it_ready) {
				mc.response_action(name_false_pop_shove_it, 0);
			}
			// Restarts the wait so the fallback in on_strip counts fresh frames for this contact.
			strip_frame = 0;
			act = Action.on_strip;
			break;
		case 7:	// event_off_the_board
			act = Action.other;
			break;
		case 8:	// event_late
			late = true;
			// Only these states can take a combo. In the others, late just marks the next flip
			// name as LATE.
			if(act == Action.heelflip_3 || act == Action.kickflip_3 
			   || act == Action.nollie_pop_shove_it_ready || act == Action.pop_shove_it_ready 
			   || act == Action.hard_flip || act == Action.varial_heelflip || act == Action.varial_kickflip 
			   || act == Action.inward_heelflip) {
				combo = true;
			}
			break;
		}
	}
}
