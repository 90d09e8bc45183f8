/*
 * Turns single-finger touch input into forces, torques and velocity changes on a skateboard
 * rigidbody, and feeds progress into the course and mission scripts. Awake sets static
 * screen-scale factors, and Start caches components and finds the mission controller, music player
 * and playback objects by name. Update sets the time scale while airborne, applies the in-air spin
 * held in rotate_v, and schedules flipping an upside-down board back over. FixedUpdate first
 * handles grinding on a rail; otherwise it limits speed and reads touch 0. On Began, touchArea
 * classifies a raycast hit to pick a Gesture; on Moved or Stationary that gesture acts each step;
 * on release the gesture is reset.
 */
using UnityEngine;


public class skate_driver : MonoBehaviour {

	/// <summary>
	/// Result of touchArea: body for the centre collider, area1 for the body2/body3/border1-6
	/// group, area2 for the body4/body5/border7-12 group, and outside for any other hit.
	/// </summary>
	private enum Area {body, area1, area2, outside};
	/// <summary>
	/// Chosen when a touch begins and read by the Moved/Stationary switch; jump1/jump2 become
	/// up1/up2 once a fast swipe fires the jump, turn can switch to jump1/jump2, and rotate can
	/// drop to none.
	/// </summary>
	private enum Gesture {none, move, turn, jump1, jump2, rotate, push1, push2, up1, up2, slide};

	/// <summary>
	/// Set on Began and again on every rotate step; turn measures its horizontal offset from here,
	/// and move measures its distance from here.
	/// </summary>
	private Vector2 begin_touch_pos; //开始拖动位置

	/// <summary>
	/// Centre of mass used during the jump2 wind-up on the ground; jump1 uses it with z negated,
	/// giving (0, -0.03, 0.3) with the defaults.
	/// </summary>
	public Vector3 riseCenter     = new Vector3(0f, -0.03f, -0.3f);
	                          
	/// <summary>
	/// Default centre of mass, set in Start and restored when no finger is down; it is swapped for
	/// Vector3.zero while airborne or while the board stands on its edge.
	/// </summary>
	private Vector3 centerOfMass  = new Vector3(0f, -0.035f, 0f);
	
	
	private Gesture gesture; //操作模式

	/// <summary>
	/// Turns the scaled horizontal finger offset into yaw in degrees per second; for example, an
	/// offset of 100 with scaleX 1 gives 60 degrees per second.
	/// </summary>
	public float turn_force_r         = 0.6f; //旋转系数
	
	public GameObject head1;
	public GameObject head2;
	public GameObject wheel1;
	public GameObject wheel2;
	
	public GameObject body2;
	public GameObject body3;
	public GameObject body4;
	public GameObject body5;
	
	public HingeJoint hj1;
	public HingeJoint hj2;

	/// <summary>
	/// Overwritten in Start: 1 when the screen is taller than 900 pixels, otherwise 0.8.
	/// </summary>
	private float move_force                = 1f; //移动系数
	private float jump_force_b              = 350f; //起跳力度
	/// <summary>
	/// Compared against the scaled finger speed divided by scaleY; with scaleY 0.5 the swipe must
	/// exceed 2000 to start a jump.
	/// </summary>
	private float jump_finger_v             = 1000f; //跳跃触发上拉滑动速度阈值
	/// <summary>
	/// Written by the rotate gesture from the horizontal finger speed and applied in Update as a
	/// spin about forward while airborne; it is zeroed whenever the board is not airborne.
	/// </summary>
	public float rotate_v;
	/// <summary>
	/// Torque per unit of scaled finger speed in the up and push gestures.
	/// </summary>
	public float jump_force_pull            = 0.0015f; //起跳力度
	public float drag_force                 = 1f;
	public float push_force                 = 10f;
	/// <summary>
	/// Speed cap: above it the velocity is pulled 20% toward this length on each step, and the move
	/// gesture stops adding full force near it.
	/// </summary>
	private float max_v                     = 6.2f;
	
	/// <summary>
	/// Offset of the four extra touch rays; Start multiplies it by 480 / Screen.width and caps it
	/// at 0.15, so a width of 960 gives 0.01.
	/// </summary>
	public float ray_r                      = 0.02f; //触点周围射线半径
	
	private mission_controller script_mc;
	private action script_action; //脚本
	/// <summary>
	/// Counts consecutive physics steps in which touch 0 is Stationary; the in-air hold in rotate
	/// needs at least 2.
	/// </summary>
	private int lateframe;

	/// <summary>
	/// Set by the in-air hold action; it raises swing_pr from 0.0028 to 0.007, skips the rotate_v
	/// path, and is cleared only when no finger is down.
	/// </summary>
	private bool combo;

	private Ray ray;
	private Ray ray1;
	private Ray ray2;
	private Ray ray3;
	private Ray ray4;
	
	private string name_lge_lg_p993 = "lge LG-P993";

	private bool r_flag;
	
	/// <summary>
	/// True from a move touch's Began until its first Moved sample, which therefore applies no
	/// force; Stationary samples do not clear it.
	/// </summary>
	private bool first_move;
	
	/// <summary>
	/// Sign of the previous swipe scaled to +2 or -2; the product with the current sign is 4 in the
	/// same direction and -4 when reversed, and 0 at the start so the first sample passes.
	/// </summary>
	private float last_finger_v_y;

	private mark_counter script_mark_counter;
	
	/// <summary>
	/// Velocity along the rail, computed when a grind starts.
	/// </summary>
	private Vector3 strip_v;
	
	/// <summary>
	/// Angular velocity captured when rotate begins; later, its component about up versus about
	/// right chooses between a spin and a flip.
	/// </summary>
	private Vector3 av;

	private RaycastHit hitInfo;
	private RaycastHit hitInfo1;
	private RaycastHit hitInfo2;
	private RaycastHit hitInfo3;
	private RaycastHit hitInfo4;

	/// <summary>
	/// Y position when a jump fires; the JUMP1 and JUMP2 course steps complete once the board rises
	/// more than 0.8 above it, and the starting value of 100 keeps that false before any jump.
	/// </summary>
	private float height_before_jump = 100;

	/// <summary>
	/// Post-decremented on each move release in COURSE_MOVE, so 3, 2 and 1 fail the test and the
	/// fourth release, at 0, completes the course.
	/// </summary>
	private int move_times                  = 3;
	/// <summary>
	/// Budget for COURSE_TURN, reduced by the unscaled turn amount; Update advances the course once
	/// it drops below 0 and the camera is not turning.
	/// </summary>
	private float turn_angle                = 135f;


	private MusicPlayer player;

	private playback playback_script;

	/// <summary>
	/// Static screen-scale factors set in Awake and used to normalise finger speeds and offsets.
	/// </summary>
	public static float scaleX;
	public static float scaleY;

	public static float scaleManitude;

	private const int DM_NORMAL = 0, DM_P993 = 1;
	
	private Transform _transform;
	private Rigidbody _rigidbody;

	public static skate_driver instance;

	public static int dm;
	
	/// <summary>
	/// Cleared when a move swipe reverses direction, which stops further pushes until the next move
	/// touch begins.
	/// </summary>
	private bool can_move                        = true;
	private float grind_time;
	
	private string name_body                = "body";
	private string name_body2               = "body2";
	private string name_body3               = "body3";
	private string name_body4               = "body4";
	private string name_body5               = "body5";
	private string name_border1             = "border1";
	private string name_border2             = "border2";
	private string name_border3             = "border3";
	private string name_border4             = "border4";
	private string name_border5             = "border5";
	private string name_border6             = "border6";
	private string name_border7             = "border7";
	private string name_border8             = "border8";
	private string name_border9             = "border9";
	private string name_border10            = "border10";
	private string name_border11            = "border11";
	private string name_border12            = "border12";
	private string name_head1               = "head1";
	private string name_head2               = "head2";
	private string name_wheel1              = "wheel1";
	private string name_wheel2              = "wheel2";
	private string name_side1               = "side1";
	private string name_side2               = "side2";
	
	/// <summary>
	/// Method name passed to Invoke and CancelInvoke in Update.
	/// </summary>
	private static string name_turnover     = "turnover";
	
	/// <summary>
	/// Records strip_check.on only on the non-grind path, so after any step that passes through
	/// with the rail still under the board, grinding stays blocked until a step with the rail off.
	/// </summary>
	private static bool last_strip_on;
	
	/// <summary>
	/// Countdown started at 10 when a grind ends and decremented each step; while it is 0 or more,
	/// a new grind does not call setAction(6).
	/// </summary>
	private int another_strip_action        = -1; /////////冲撞脚本
	
	private void Awake () {
		instance = this;
		
		// Screens up to 480x800 scale fully, so a width of 320 gives scaleX 1.5; on larger screens
		// only a quarter of the excess counts, so a width of 1080 gives 480 / 630, about 0.76.
		if (Screen.width <= 480 && Screen.height <= 800) {
			scaleX = 480f / Screen.width;
			scaleY = 800f / Screen.height;
		} else {
			scaleX = 480f / ((Screen.width - 480f) * 0.25f + 480f);
			scaleY = 800f / ((Screen.height - 800f) * 0.25f + 800f);
		}
		// At 480x800 both factors are 1, so this is about 1.414.
		scaleManitude = Mathf.Sqrt(scaleX * scaleX + scaleY * scaleY);

		// dm is set to DM_P993 only when the reported device model equals name_lge_lg_p993;
		// otherwise it keeps its value.
		if (SystemInfo.deviceModel == name_lge_lg_p993) {
			dm = DM_P993;
		}


	}

	
	// Use this for initialization
	void Start () {

		_transform = transform;
		_rigidbody = rigidbody;
		
		rigidbody.centerOfMass = centerOfMass;

		// Physics timing does not depend on this, because Update sets fixedDeltaTime from the time
		// scale.
		Application.targetFrameRate = 48;
		
		ray1 = new Ray();
		ray2 = new Ray();
		ray3 = new Ray();
		ray4 = new Ray();

		script_action = GetComponent<action>();
		// GameObject.Find returns null when no object has the name, so a missing
		// mission_controller, musicplayer or playback object throws here.
		script_mc = GameObject.Find("mission_controller").GetComponent<mission_controller>();
		
		script_mark_counter = Camera.main.GetComponent<mark_counter>();
		
		player = GameObject.Find("musicplayer").GetComponent<MusicPlayer>();

		playback_script = GameObject.Find("playback").GetComponent<playback>();

		if (Screen.height > 900) {
			move_force = 1f;
		} else {
			move_force = 0.8f;
		}
		// Keeps the ray offset roughly the same fraction of the screen width across resolutions.
		ray_r *= 480f / Screen.width;
		if (ray_r > 0.15f) {
			ray_r = 0.15f;
		}
	}

	/// <summary>
	/// Flips the board 180 degrees about its own forward axis; it runs only through the Invoke
	/// scheduled in Update.
	/// </summary>
	private void turnover() {
		_transform.Rotate(Vector3.forward * 180);
	}
	
	// Update is called once per frame
	void Update () {
		// Slows time to 0.7 while falling and 0.8 while rising in the air; otherwise time runs at
		// 1.
		if (collision_check.air) {
			if (_rigidbody.velocity.y < 0) {
				Time.timeScale = 0.7f;
			} else if (_rigidbody.velocity.y > 0) {
				Time.timeScale = 0.8f;
			} else {
				Time.timeScale = 1;
			}
		} else {
			Time.timeScale = 1;
		}

		// Keeps fixedDeltaTime proportional to the time scale, so physics runs the same number of
		// steps per real second; at 0.7 the step becomes 0.014.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		
		//Manual Rotation
		if (!playback.playbacking) {
			if (collision_check.air) {
				// Applies the spin that the rotate gesture stored in rotate_v, scaled by 0.0035
				// per second of game time.
				_transform.RotateAroundLocal (_transform.forward, rotate_v * Time.deltaTime * 0.0035f);
			} else {
				rotate_v = 0;
			}
		}
		

		// turn_angle is reduced in the turn gesture; the course advances only after the camera has
		// finished turning.
		if (CourseGlobal.course_no == CourseGlobal.COURSE_TURN) {
			if (turn_angle < 0 && !myCamera.turning) {
				CourseGlobal.course_no++;
				MusicPlayer.Play(player.mission, player.re_mission_complete);
				UIcontroller.setPage(UIcontroller.PAGE_CONTINUE);
			}
		}


		// Each frame with both wheel flags set adds 1, so MoveDone is called in the first such
		// frame if comp_value was 0 or more.
		if (CourseManager.step == CourseManager.STEP_OLLIE ) {
			if (collision_check.w1 && collision_check.w2) {
				CourseManager.comp_value++;
				if (CourseManager.comp_value >= 1f) {
					CourseManager.instance.MoveDone();
				}
			}
		
		}

		if (CourseManager.step == CourseManager.STEP_KICKFLIP ) {
			if (collision_check.w1 && collision_check.w2) {
				CourseManager.comp_value++;
				if (CourseManager.comp_value >= 1f) {
					CourseManager.instance.MoveDone();
				}
			}
		
		}
		
		
		/* 
		 * 颠板滑翻（直接倒翻、倒立触地），2秒后台落到轮子，不过背板
		 */
		if (BoardManager.boardtype == UIGlobal.SKATE_CLASS_MONTAIN || CourseGlobal.course) {
			// An upside-down board on the ground that moves slower than 0.5 gets turnover
			// scheduled 2 seconds ahead; any other state cancels pending calls, so moving or being
			// upright stops the flip.
			if (_transform.up.y < -0.5f && !collision_check.air) {
				if (_rigidbody.velocity.magnitude < 0.5f) {
					Invoke(name_turnover, 2f);
				} else {
					CancelInvoke(name_turnover);
				}
			} else {
				CancelInvoke(name_turnover);
			}
		} else {
			CancelInvoke(name_turnover);
		}

	}


	
	void FixedUpdate () {
		
		
		// During a pause or playback no input or physics adjustments run; in the ollie step the
		// gesture is held at rotate.
		if (playback_script.pausing || playback.playbacking) {
			if (CourseManager.step == CourseManager.STEP_OLLIE) {
				gesture = Gesture.rotate;
			}
			return;
		}
		
		////////////////冲撞后
		if (another_strip_action >= 0) {
			// Counts down toward -1 and then stays there.
			another_strip_action--;
		}
		
		// A grind needs the rail flag, a rotate or slide gesture, a finger down, an upright board,
		// and a rail flag that was off on the last non-grind step.
		if (strip_check.on) {
			if (gesture == Gesture.rotate || gesture == Gesture.slide) {
				if (Input.touchCount > 0) {
					if (_transform.up.y > 0) {
						if (!last_strip_on) {

							// Sound pitch follows speed, so 3 gives pitch 1.5; after 2 seconds of
							// grinding the long grind clip takes over.
							grind_time += Time.fixedDeltaTime;
							player.board.pitch = _rigidbody.velocity.magnitude / 2;
							// Before 2 seconds, the board or wheel clip is chosen by
							// strip_check.body and is started only if nothing is playing.
							if (grind_time > 2f) {
								if (!player.board.isPlaying || player.board.clip != player.rs_grind_long) {
									MusicPlayer.Play(player.board, player.rs_grind_long);
								}
							} else if (strip_check.body) {
								if (!player.board.isPlaying) {
									MusicPlayer.Play(player.board, player.rs_board_grind);
								}
							} else {
								if (!player.board.isPlaying) {
									MusicPlayer.Play(player.board, player.rs_wheel_grind);
								}
							}
							
							// In this file gravity is turned back on only on the exit path below,
							// so this block runs on the first grind step and later steps keep the
							// velocity set here.
							if (_rigidbody.useGravity) {

								gesture = Gesture.slide;
								
								// Between 30 and 150 degrees only the along-rail part of the
								// velocity is kept (4 at 60 degrees becomes 2); nearer to
								// parallel, the full speed is turned along the rail (4 at 20
								// degrees stays 4).
								float angle = Vector3.Angle(_rigidbody.velocity,strip_check.strip.transform.forward);
								
								if (angle > 30 && angle < 150) {
									strip_v = Vector3.Project(_rigidbody.velocity, strip_check.strip.transform.forward);
								} else {
									strip_v = Vector3.Project(_rigidbody.velocity, strip_check.strip.transform.forward).normalized * _rigidbody.velocity.magnitude;
								}
								
								// Along-rail speed below 1 stops; below 2.5 it decays by 2% each
								// step.
								if (strip_v.magnitude < 1) {
									strip_v = Vector3.zero;
								} else if (strip_v.magnitude < 2.5f) {
									strip_v *= 0.98f;
								}
								
								_rigidbody.velocity = strip_v;
								
								// High angular drag and no gravity, on the body and on both
								// wheels, keep the board riding the rail.
								_rigidbody.angularDrag = 10f;
								_rigidbody.useGravity = false;
								
								wheel1.rigidbody.useGravity = false;
								wheel2.rigidbody.useGravity = false;
								
								// setAction(6) waits until at least 11 steps after the previous
								// grind ended.
								if (another_strip_action < 0) {
									script_action.setAction(6);
								}
							
							}

							// Spin is zeroed on every grind step, and the return skips the speed
							// limits and all touch handling.
							_rigidbody.angularVelocity = Vector3.zero;
							wheel1.rigidbody.angularVelocity = Vector3.zero;
							wheel2.rigidbody.angularVelocity = Vector3.zero;

							return;
						}
					}
				}
			}
		}
		// Reached on every step that is not grinding: it resets the grind timer and stops the
		// board sound.
		grind_time = 0f;
		if (player.board.isPlaying) {
			player.board.Stop();
		}
		
		// Leaving a grind restores gravity on the body and the wheels, sets angular drag to 0 in
		// the air or 0.4 on the ground, and starts the strip-action countdown.
		if (!_rigidbody.useGravity) {
			
			
			_rigidbody.useGravity = true;
			
			wheel1.rigidbody.useGravity = true;
			wheel2.rigidbody.useGravity = true;
			
			if (collision_check.air) {
				_rigidbody.angularDrag = 0;
			} else {
				_rigidbody.angularDrag = 0.4f;
			}
			
			another_strip_action = 10;
		}
		
		// Must run after the grind check so the next step compares against this step's rail flag.
		last_strip_on = strip_check.on;
		
		_rigidbody.constraints = RigidbodyConstraints.None;

		
		// Board forward flattened onto the horizontal plane and normalised; it is used below for
		// braking and for choosing spin directions.
		Vector3 projection = Vector3.Project(_transform.forward, Vector3.forward) + 
			Vector3.Project(_transform.forward, Vector3.right);
		projection /= projection.magnitude;
		
		// For the tiddler class, an upright board on both wheels loses 10% of its forward
		// horizontal speed each step; backward motion is not braked.
		if (UIGlobal.skate_class == UIGlobal.SKATE_CLASS_TIDDLER) {
			if (collision_check.w1 && collision_check.w2) {
				if (_transform.up.y > 0.1f) {
					Vector3 f = Vector3.Project(_rigidbody.velocity, projection);
					if (Vector3.Dot(f, projection) > 0) {
						_rigidbody.velocity -= f * 0.1f;
					}
				}
			}
		}
		
		//限界角度倍数磨擦
		if (_transform.up.y < -0.8f && !collision_check.air) {
			_rigidbody.velocity *= 0.98f;
			_rigidbody.angularVelocity *= 0.98f;
		}
		
		// Force of 0.8 times the mass, an upward acceleration of 0.8 that offsets part of gravity
		// while airborne.
		if (collision_check.air) {
			_rigidbody.AddForce(Vector3.up * 0.8f * _rigidbody.mass);
		}

		//速度（制限）
		if (_rigidbody.velocity.magnitude > max_v) {
			// For example, a speed of 8 becomes 8 + (6.2 - 8) * 0.2 = 7.64.
			_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, _rigidbody.velocity.normalized * max_v, 0.2f);
		} else {
			// A near stop on the ground ends a running score: the multiplier goes back to 1 and
			// the counter is told to finish.
			if (_rigidbody.velocity.magnitude < 0.1f && !collision_check.air) {
				if (script_mark_counter.IsInvoking()) {
					Global.multiple = 1;
					script_mark_counter.finish();
				}
			}
		}

		// Zero centre of mass while airborne or on edge (|up.y| < 0.1), otherwise the lowered
		// default.
		if (collision_check.air || Mathf.Abs(_transform.up.y) < 0.1f) {
			_rigidbody.centerOfMass = Vector3.zero;
		} else {
			_rigidbody.centerOfMass = centerOfMass;
		}
		
		
		// A lateframe value of 0 means the finger moved, lifted or is absent on this step.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary) {
			lateframe ++;
		} else {
			lateframe = 0;
		}
		
		//按下手指（模式切换）
		if (Input.touchCount > 0) {
			// Five parallel rays, at the touch point and offset by ray_r up, down, right and left
			// in camera space, make small targets easier to hit; an offset ray that hits nothing
			// reuses the centre hit.
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				
				ray1.origin = ray.origin + ray_r * Camera.main.transform.up;
				ray2.origin = ray.origin - ray_r * Camera.main.transform.up;
				ray3.origin = ray.origin + ray_r * Camera.main.transform.right;
				ray4.origin = ray.origin - ray_r * Camera.main.transform.right;
				
				ray4.direction = ray.direction;
				ray3.direction = ray.direction;
				ray2.direction = ray.direction;
				ray1.direction = ray.direction;

				if (Physics.Raycast(ray, out hitInfo)) {
					GameObject hitObj = hitInfo.collider.gameObject;

					GameObject hitObj1;
					GameObject hitObj2;
					GameObject hitObj3; 
					GameObject hitObj4;	

					// Each offset ray either names its own collider or falls back to hitObj, so
					// touchArea always receives five objects.
					if (Physics.Raycast(ray1, out hitInfo1)) {
						hitObj1 = hitInfo1.collider.gameObject;
					} else {
						hitObj1 = hitObj;
					}
					if (Physics.Raycast(ray2, out hitInfo2)) {
						hitObj2 = hitInfo2.collider.gameObject;
					} else {
						hitObj2 = hitObj;
					}	
					if (Physics.Raycast(ray3, out hitInfo3)) {
						hitObj3 = hitInfo3.collider.gameObject;
					} else {
						hitObj3 = hitObj;
					}
					if (Physics.Raycast(ray4, out hitInfo4)) {
						hitObj4 = hitInfo4.collider.gameObject;
					} else {
						hitObj4 = hitObj;
					}

					
					begin_touch_pos = Input.GetTouch(0).position;
					
					// Touching the deck: upright on both wheels turns; upside down or not fully
					// grounded starts rotate with the current spin captured in av.
					if (touchArea(hitObj, hitObj1, hitObj2, hitObj3, hitObj4) == Area.body) {
						if (collision_check.w1 && collision_check.w2) {
							if (_transform.up.y > 0) {
								gesture = Gesture.turn;
							} else {
								av = _rigidbody.angularVelocity;
								gesture = Gesture.rotate;
							}
						} else {
							av = _rigidbody.angularVelocity;
							gesture = Gesture.rotate;
						}
					} else if (touchArea(hitObj, hitObj1, hitObj2, hitObj3, hitObj4) == Area.area2) {
						if (collision_check.w1 && collision_check.w2) {
							if (!myCamera.follow_behind) {
								if (_rigidbody.velocity.magnitude > 0.5f) {
									gesture = Gesture.turn;
								} else {
									gesture = Gesture.jump2;
								}
							} else {
								gesture = Gesture.jump2;
							}
						} else {
							gesture = Gesture.push2;
						}
					} else if (touchArea(hitObj, hitObj1, hitObj2, hitObj3, hitObj4) == Area.area1) {
						if (collision_check.w1 && collision_check.w2) {
							if (myCamera.follow_behind) {
								if (_rigidbody.velocity.magnitude > 0.5f) {
									gesture = Gesture.turn;
								} else {
									gesture = Gesture.jump1;
								}
							} else {
								gesture = Gesture.jump1;
							}
						} else {
							gesture = Gesture.push1;
						}
					} else {
						// A touch beside the board plays a footstep sound for the surface name and
						// starts a fresh move gesture.
						if (!collision_check.air) {
							if (MusicPlayer.isWood(hitObj.name)) {
								MusicPlayer.Play(player.footsteps, player.rs_footsteps_wood);
							} else if (MusicPlayer.isGrass(hitObj.name)) {
								MusicPlayer.Play(player.footsteps, player.rs_footsteps_grass);
							} else {
								MusicPlayer.Play(player.footsteps, player.rs_footsteps_concrete);
							}
						}

						// Resets the reversal tracking so the new swipe starts with no direction
						// and pushing allowed.
						gesture = Gesture.move;
						
						//reset
						info.instance.guiText.text = string.Empty;
						can_move = true;

						first_move = true;
						last_finger_v_y = 0f;
					}
					
				} else {
					// Nothing hit: on the ground this still plays a footstep, and the gesture is
					// left unchanged.
					if (!collision_check.air) {
						MusicPlayer.Play(player.footsteps, player.rs_footsteps_concrete);
					}
				}
			}
		}
		
		//手指移动（输入手势）
		if (Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved
			   || Input.GetTouch(0).phase == TouchPhase.Stationary) {
				
				//滑动速度
				Vector2 finger_v  = Input.GetTouch(0).deltaPosition;

				Vector2 finger_pos = Input.GetTouch(0).position;
				
				float deltaTime = Input.GetTouch(0).deltaTime;

				Vector2 finger_v2;
				if (deltaTime < 0.00001f) {
					finger_v2 = Vector2.zero;
				} else {
					finger_v2 = Input.GetTouch(0).deltaPosition / deltaTime;
				}
				
				if (Screen.width <= 480) {
					finger_v2 = new Vector2(finger_v2.x * scaleX, finger_v2.y * scaleY);
				} else {
					finger_v2 = new Vector2(finger_v2.x * scaleX, finger_v2.y * scaleY);
				}
				
				switch (gesture) {
				case Gesture.move:
					if (!collision_check.air) {

						// Holding the finger still on the ground brakes by 3% each step.
						if(Input.GetTouch(0).phase == TouchPhase.Stationary){
							_rigidbody.velocity *= 0.97f;
							break;
						}


						// A sample with zero vertical speed is skipped, since it has no sign.
						if (!first_move && finger_v2.y != 0) {
							
							// Reduces the vertical swipe speed to its sign times 2, so it is +2 or
							// -2; a sample with no vertical speed is skipped, as it has no sign.
							float finger_v_y = finger_v2.y * 2f / Mathf.Abs(finger_v2.y);

							if (can_move) {

								// Allowed when the swipe keeps its direction, or on screens taller
								// than 800 while the finger is within 50 pixels of where it
								// started; otherwise pushing is disabled until the next move
								// touch.
								if (finger_v_y * last_finger_v_y > -1f || 
									  (Screen.height > 800 &&
								       Vector2.Distance(begin_touch_pos, finger_pos) < 50f)) {

									if (myCamera.follow_behind) {

										// The camera side flips the sign, so the same screen
										// direction pushes the board away from or toward the view.
										Vector3 force = -move_force * _transform.forward * finger_v.y * scaleY;
										// A push against the current motion first stops the board
										// dead.
										if (!first_move && Vector3.Dot(force, _rigidbody.velocity) < 0) {
											_rigidbody.velocity = Vector3.zero;
										}
										if (Mathf.Abs(_transform.up.y) > 0.1f) {
											// Full force while under max_v if the swipe's y delta
											// is positive or speed is below 5.7; otherwise half
											// force; the fixedDeltaTime / 0.02 factor equals the
											// time scale.
											if (finger_v.y > 0 || _rigidbody.velocity.magnitude < max_v - 0.5f) {
												if (_rigidbody.velocity.magnitude < max_v) {
													_rigidbody.AddForce(force * Time.fixedDeltaTime / 0.02f);
												}
											} else {
												_rigidbody.AddForce(force * 0.5f * Time.fixedDeltaTime / 0.02f);
											}
										} else {
											// On edge, pushes get half force.
											_rigidbody.AddForce(force * 0.5f * Time.fixedDeltaTime / 0.02f);
										}
										
									} else {

										Vector3 force = move_force * _transform.forward * finger_v.y * scaleY;
										if (!first_move && Vector3.Dot(force, _rigidbody.velocity) < 0) {
												_rigidbody.velocity = Vector3.zero;
											}
										
										if (Mathf.Abs(_transform.up.y) > 0.1f) {
											if (finger_v.y > 0 || _rigidbody.velocity.magnitude < max_v - 0.5f) {
												if (_rigidbody.velocity.magnitude < max_v) {
													_rigidbody.AddForce(force * Time.fixedDeltaTime / 0.02f);
												}
											} else {
												_rigidbody.AddForce(force * 0.5f * Time.fixedDeltaTime / 0.02f);
											}
										} else {
											_rigidbody.AddForce(force * 0.5f * Time.fixedDeltaTime / 0.02f);
										}
									}
									
									// Stored only after a push, so a rejected reversal resets the
									// history to 0.
									last_finger_v_y = finger_v_y;
								} else {
									// Disabling persists until a new move Began sets can_move
									// again.
									can_move = false;
									last_finger_v_y = 0f;
								}
							}
							
						}

						first_move = false;
					}
					break;
				case Gesture.turn:
					//回转
					// The turn rate is capped at 150 either way.
					if (Mathf.Abs((finger_pos.x - begin_touch_pos.x) * scaleX) < 150) {
						// Scaled offsets of 150 or more count as 150 in their direction, so at
						// most 90 degrees per second with the default turn_force_r.
						_transform.Rotate(turn_force_r * Vector3.up * Time.deltaTime * (finger_pos.x - begin_touch_pos.x) * scaleX);
						if (CourseManager.step == CourseManager.STEP_TURN) {
							// The turn course step gains half the degrees turned.
							CourseManager.comp_value += Mathf.Abs(turn_force_r * Time.deltaTime * (finger_pos.x - begin_touch_pos.x) * scaleX) * 0.5f;
						}
					} else {
						_transform.Rotate(turn_force_r * Vector3.up * Time.deltaTime * (finger_pos.x > begin_touch_pos.x ? 150 : -150));
						if (CourseManager.step == CourseManager.STEP_TURN) {
							CourseManager.comp_value += Mathf.Abs(turn_force_r * Time.deltaTime * 150 * 0.5f);
						}
					}

					//翻轉角度
					if (CourseGlobal.course_no == CourseGlobal.COURSE_TURN) {
						// Uses the unscaled offset, so this budget drains at a rate independent of
						// scaleX.
						turn_angle -=  Mathf.Abs(turn_force_r * Time.deltaTime * (finger_pos.x - begin_touch_pos.x));
					}

					// Wheels are put to sleep and angled 95 degrees when the finger side and the
					// forward motion share a sign, otherwise 85; release or a jump switch sets
					// them back to 90.
					if (Vector3.Dot(_transform.forward , _rigidbody.velocity) * (finger_pos.x - begin_touch_pos.x) > 0) {
						wheel1.rigidbody.Sleep();
						wheel2.rigidbody.Sleep();
						
						wheel1.transform.localEulerAngles = Vector3.forward * 95;
						wheel2.transform.localEulerAngles = Vector3.forward * 95;
					} else {
						wheel1.rigidbody.Sleep();
						wheel2.rigidbody.Sleep();
						
						wheel1.transform.localEulerAngles = Vector3.forward * 85;
						wheel2.transform.localEulerAngles = Vector3.forward * 85;
					}
					
					ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);

					// Sliding the finger onto an end during a turn switches to that end's jump
					// wind-up, with the wheels restored.
					if (Physics.Raycast(ray, out hitInfo)) {
						
						GameObject hitObj = hitInfo.collider.gameObject;
						if (hitObj.name == name_body4 || 
						    hitObj.name == name_body5 || 
						    hitObj.name == name_border7 || 
						    hitObj.name == name_border8 || 
						    hitObj.name == name_border9 || 
						    hitObj.name == name_border10 || 
						    hitObj.name == name_border11 || 
						    hitObj.name == name_border12 || 
						    hitObj.name == name_head2 ||
						    hitObj.name == name_side2) {
							gesture = Gesture.jump2;
							
							wheel1.rigidbody.WakeUp();
							wheel2.rigidbody.WakeUp();
							
							wheel1.transform.localEulerAngles = Vector3.forward * 90;
							wheel2.transform.localEulerAngles = Vector3.forward * 90;
							
						} else if (hitObj.name == name_body2 ||
						           hitObj.name == name_body3 ||
						           hitObj.name == name_border1 ||
							       hitObj.name == name_border2 ||
						           hitObj.name == name_border3 ||
						           hitObj.name == name_border4 ||
						           hitObj.name == name_border5 ||
						           hitObj.name == name_border6 ||
						           hitObj.name == name_head1 ||
						           hitObj.name == name_side1) {
							gesture = Gesture.jump1;
							
							wheel1.rigidbody.WakeUp();
							wheel2.rigidbody.WakeUp();
							
							wheel1.transform.localEulerAngles = Vector3.forward * 90;
							wheel2.transform.localEulerAngles = Vector3.forward * 90;
						}
					}
					break;
				case Gesture.jump1:
					// A fast enough swipe fires the jump: it records the height, applies
					// jump_force_b upward as a force for this step, and plays an action chosen by
					// camera side.
					if(finger_v2.magnitude > jump_finger_v/scaleY){ 
						gesture = Gesture.up1;
						
						height_before_jump = _transform.position.y;
						
						_rigidbody.AddForce(jump_force_b * Vector3.up);
						
						if (myCamera.follow_behind) {
							script_action.setAction(5);
						} else {
							script_action.setAction(1);
						}
						
						script_mc.response_jump();
						
						// A mostly vertical swipe also plays action 4 when the camera is behind.
						if (Mathf.Abs(finger_v2.y) > Mathf.Abs(finger_v2.x)) {
							if (myCamera.follow_behind) {
								script_action.setAction(4);
							}
						}
					} else {
						if (collision_check.air) {
							_rigidbody.centerOfMass = centerOfMass;
						} else {
							// On the ground a slow swipe shifts the centre of mass toward this end
							// and twists the board about its up axis by the horizontal speed.
							_rigidbody.centerOfMass = new Vector3(riseCenter.x, riseCenter.y, -riseCenter.z);
							if (myCamera.follow_behind) {
								_rigidbody.AddTorque(drag_force * finger_v2.x * Time.deltaTime * _transform.up);
							} else {
								_rigidbody.AddTorque(-drag_force * finger_v2.x * Time.deltaTime * _transform.up);
							}
						}
					}
					break;
				case Gesture.jump2:
					if(finger_v2.magnitude > jump_finger_v / scaleY) {
						gesture = Gesture.up2;
						
						height_before_jump = _transform.position.y;
						
						_rigidbody.AddForce(jump_force_b * Vector3.up);
						
						if (myCamera.follow_behind) {
							script_action.setAction(1);
						} else {
							script_action.setAction(5);
						}
						
						script_mc.response_jump();
						
						if (Mathf.Abs(finger_v2.y) > Mathf.Abs(finger_v2.x)) {

							if (!myCamera.follow_behind) {
								script_action.setAction(4);
							}
						}


					} else if (collision_check.air) {
							_rigidbody.centerOfMass = centerOfMass;
					} else {
						// jump2 uses riseCenter unmirrored, and its torque signs are the reverse
						// of jump1.
						_rigidbody.centerOfMass = riseCenter;
						if (myCamera.follow_behind) {
							_rigidbody.AddTorque(-drag_force * finger_v2.x * Time.deltaTime * _transform.up);
						} else {
							_rigidbody.AddTorque(drag_force * finger_v2.x * Time.deltaTime * _transform.up);
						}
					}
					break;
				case Gesture.up1:
					// In the air, horizontal swipe speed yaws about up and vertical speed pitches
					// about right, with signs set by the end and the camera side.
					_rigidbody.centerOfMass = centerOfMass;
					if (myCamera.follow_behind) {
						_rigidbody.AddTorque(jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(jump_force_pull * finger_v2.y * _transform.right);
					} else {
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.y * _transform.right);
					}
                    break;
				case Gesture.up2:
					_rigidbody.centerOfMass = centerOfMass;
					if (myCamera.follow_behind) {
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(jump_force_pull * finger_v2.y * _transform.right);
					} else {
						_rigidbody.AddTorque(jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.y * _transform.right);
					}
                    break;
				case Gesture.rotate:
					// Rotate ends once the board is upright with either wheel touching.
					if (collision_check.w1 || collision_check.w2) {
						if (_transform.up.y > 0) {
							gesture = Gesture.none;
							break;
						}
					}
					
					// Re-raycasts every step at the current finger position and moves
					// begin_touch_pos to it, so each step reclassifies the touch.
					ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					
					ray1.origin = ray.origin + ray_r * Camera.main.transform.up;
					ray2.origin = ray.origin - ray_r * Camera.main.transform.up;
					ray3.origin = ray.origin + ray_r * Camera.main.transform.right;
					ray4.origin = ray.origin - ray_r * Camera.main.transform.right;
					
					ray4.direction = ray.direction;
					ray3.direction = ray.direction;
					ray2.direction = ray.direction;
					ray1.direction = ray.direction;

					if (Physics.Raycast(ray, out hitInfo)) {
						GameObject hitObj = hitInfo.collider.gameObject;

						GameObject hitObj1;
						GameObject hitObj2;
						GameObject hitObj3; 
						GameObject hitObj4;	

						if (Physics.Raycast(ray1, out hitInfo1)) {
							hitObj1 = hitInfo1.collider.gameObject;
						} else {
							hitObj1 = hitObj;
						}
						if (Physics.Raycast(ray2, out hitInfo2)) {
							hitObj2 = hitInfo2.collider.gameObject;
						} else {
							hitObj2 = hitObj;
						}	
						if (Physics.Raycast(ray3, out hitInfo3)) {
							hitObj3 = hitInfo3.collider.gameObject;
						} else {
							hitObj3 = hitObj;
						}
						if (Physics.Raycast(ray4, out hitInfo4)) {
							hitObj4 = hitInfo4.collider.gameObject;
						} else {
							hitObj4 = hitObj;
						}
						
						// Still on the deck with a horizontal swipe speed below jump_finger_v
						// counts as holding the board.
						hitObj = hitInfo.collider.gameObject;
						begin_touch_pos = Input.GetTouch(0).position;
						if (touchArea(hitObj, hitObj1, hitObj2, hitObj3, hitObj4) == Area.body && 
							Mathf.Abs(finger_v2.x) < jump_finger_v) {
							
							
							if (collision_check.air) {
								// Holding still for 2 or more steps in the air plays action 8,
								// stops all spin and sets combo.
								if(Input.GetTouch(0).phase == TouchPhase.Stationary && lateframe >= 2){
									script_action.setAction(8);
									_rigidbody.angularVelocity = Vector3.zero;
									
									combo = true;
								}
								
								// When the view ray points against the board's up, vertical speed
								// is pulled 30% toward zero if rising, and then the pitch is
								// levelled.
								if (Vector3.Dot(ray.direction , _transform.up) < 0) {
									if (_rigidbody.velocity.y > 0) {
										_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity,
										                                   Vector3.Project(_rigidbody.velocity, Vector3.forward) +
										                                   Vector3.Project(_rigidbody.velocity, Vector3.right),
										                                   0.3f);
									}
									// Forward nearly flat stops the spin; tilted up to 0.3 damps
									// it 5%; steeper sets a spin of push_force (10) about right,
									// its sign set by camera side.
									if (Mathf.Abs(_transform.forward.y) < 0.01f) {
										_rigidbody.angularVelocity = Vector3.zero;
									} else if (Mathf.Abs(_transform.forward.y) < 0.3f) {
										_rigidbody.angularVelocity *= 0.95f;
									} else if (myCamera.follow_behind) {
										_rigidbody.angularVelocity = push_force * _transform.right;
									} else {
										_rigidbody.angularVelocity = -push_force * _transform.right;
									}
									script_action.setAction(0);
								} else {
									_rigidbody.angularVelocity *= 0.7f;
								}
							}
						} else {
							
							// Upright: without combo and with the captured spin mostly about up,
							// the horizontal speed goes to rotate_v for Update; otherwise it sets
							// spin about forward, e.g. 1000 * 0.0028 = 2.8.
							if (_transform.up.y > 0) {
								if (!combo && Mathf.Abs(Vector3.Dot(av, _transform.up))
								    > Mathf.Abs(Vector3.Dot(av, _transform.right))) {
									if (Vector3.Dot(projection , ray.direction) > 0) {
										if (Vector3.Dot(_transform.up, ray.direction) < 0) {
											rotate_v = -finger_v2.x;
										} else {
											rotate_v = finger_v2.x;
										}
									} else {
										if (Vector3.Dot(_transform.up, ray.direction) < 0) {
											rotate_v = finger_v2.x;
										} else {
											rotate_v = -finger_v2.x;
										}
									}
								} else {
									float swing_pr;
									if (combo) {
										swing_pr = 0.007f;
									} else {
										swing_pr = 0.0028f;
									}
									if (Vector3.Dot(projection , ray.direction) > 0) {
										_rigidbody.angularVelocity = -_transform.forward * swing_pr * finger_v2.x;
									} else {
										_rigidbody.angularVelocity = _transform.forward * swing_pr * finger_v2.x;
									}
								}
								
								// A flick ends the gesture after one step, and its direction picks
								// action 2 or 3.
								gesture = Gesture.none;
								if (finger_v2.x > 0) {
									script_action.setAction(2);
								} else {
									script_action.setAction(3);
								}
							} else{
								// Not upright, a small torque about forward follows the swipe:
								// 0.002 per unit for the mountain class, otherwise 0.001.
								if (UIGlobal.skate_class == UIGlobal.SKATE_CLASS_MONTAIN) {
									if (myCamera.follow_behind) {
										_rigidbody.AddTorque(-0.002f * _transform.forward * finger_v2.x);
									} else {
										_rigidbody.AddTorque(0.002f * _transform.forward * finger_v2.x);
									}
								} else if (myCamera.follow_behind) {
									_rigidbody.AddTorque(-0.001f * _transform.forward * finger_v2.x);
								} else {
									_rigidbody.AddTorque(0.001f * _transform.forward * finger_v2.x);
								}
							}
						}
					}
                    break;
				case Gesture.push1:
					if (myCamera.follow_behind) {
						_rigidbody.AddTorque(jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(jump_force_pull * finger_v2.y * _transform.right);
					} else {
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.y * _transform.right);
					}
                    break;
				case Gesture.push2:
					if (myCamera.follow_behind) {
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(jump_force_pull * finger_v2.y * _transform.right);
					} else {
						_rigidbody.AddTorque(jump_force_pull * finger_v2.x * _transform.up);
						_rigidbody.AddTorque(-jump_force_pull * finger_v2.y * _transform.right);
					}
                    break;
				}
			}
		}
		
		//抬起手指
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended 
				|| Input.GetTouch(0).phase == TouchPhase.Canceled) {
				
				// Lifting the finger: move counts toward the move course, turn restores the
				// wheels, and every gesture is reset to none.
				switch (gesture) {
				case Gesture.move:
					if (CourseGlobal.course_no == CourseGlobal.COURSE_MOVE) {
						// Post-decrement: the test sees the value before it drops.
						if (move_times-- == 0) {
							CourseGlobal.course_no++;
							MusicPlayer.Play(player.mission, player.re_mission_complete);
							UIcontroller.setPage(UIcontroller.PAGE_CONTINUE);
						}
					}
					break;
				case Gesture.turn:
					wheel1.rigidbody.WakeUp();
					wheel2.rigidbody.WakeUp();
					
					wheel1.transform.localEulerAngles = Vector3.forward * 90;
					wheel2.transform.localEulerAngles = Vector3.forward * 90;
					break;
				case Gesture.jump1:
					break;
				case Gesture.jump2:
					break;
				case Gesture.up2:
					break;
				case Gesture.rotate:
					break;
				}
				// Any release clears the gesture; combo survives until a step with no finger down.
				gesture = Gesture.none;
			}
		} else {
			// With no finger down the default centre of mass comes back and combo is cleared.
			_rigidbody.centerOfMass = centerOfMass;
            
			gesture = Gesture.none;
			combo = false;
		}
		
		
		// Either jump course step completes once the board is more than 0.8 above its take-off
		// height.
		if (CourseManager.step == CourseManager.STEP_JUMP1) {
			if (_transform.position.y - height_before_jump > 0.8f) {
				CourseManager.instance.MoveDone();
			}
		} else if (CourseManager.step == CourseManager.STEP_JUMP2) {
			if (_transform.position.y - height_before_jump > 0.8f) {
				CourseManager.instance.MoveDone();
			}
		}
		
	}

	
	/// <summary>
	/// Reads .name on all five objects, so none may be null; the order of tests gives priority:
	/// centre deck first, then the area1 group, then area2, then offset-ray deck hits.
	/// </summary>
	private Area touchArea(GameObject obj, GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4) {
		string name = obj.name;
		string name1 = obj1.name;
		string name2 = obj2.name;
		string name3 = obj3.name;
		string name4 = obj4.name;
		
		// For the mountain class the centre ray on a wheel picks that wheel's end before any other
		// test.
		if (UIGlobal.skate_class == UIGlobal.SKATE_CLASS_MONTAIN) {
			if (name == name_wheel1) {
				return Area.area1;
			}
			if (name == name_wheel2) {
				return Area.area2;
			}
		}

		// Screens shorter than 700 treat side1 and side2 as deck; taller screens add side1 to
		// area1 and side2 to area2.
		if (Screen.height < 700) {
			if (name == name_body ||
			    name == name_side1 ||
			    name == name_side2) {
				return Area.body;
			} else if (name == name_body2 ||
				          name == name_body3 ||
					      name == name_border1 ||
					      name == name_border2 ||
					      name == name_border3 ||
					      name == name_border4 ||
					      name == name_border5 ||
					      name == name_border6 ||
					      name1 == name_body2 ||
					      name1 == name_body3 ||
				          name1 == name_border1 ||
				          name1 == name_border2 ||
				          name1 == name_border3 ||
				          name1 == name_border4 ||
				          name1 == name_border5 ||
				          name1 == name_border6||
				          name2 == name_body2 ||
				          name2 == name_body3 ||
				          name2 == name_border1 ||
				          name2 == name_border2 ||
				          name2 == name_border3 ||
				          name2 == name_border4 ||
				          name2 == name_border5 ||
				          name2 == name_border6||
				          name3 == name_body2 ||
				          name3 == name_body3 ||
				          name3 == name_border1 ||
				          name3 == name_border2 ||
				          name3 == name_border3 ||
				          name3 == name_border4 ||
				          name3 == name_border5 ||
				          name3 == name_border6||
				          name4 == name_body2 ||
				          name4 == name_body3 ||
				          name4 == name_border1 ||
				          name4 == name_border2 ||
				          name4 == name_border3 ||
				          name4 == name_border4 ||
				          name4 == name_border5 ||
				          name4 == name_border6
				          ) {
				return Area.area1;
			} else if (name == name_body4 ||
				          name == name_body5 ||
					      name == name_border7 ||
					      name == name_border8 ||
					      name == name_border9 ||
					      name == name_border10 ||
					      name == name_border11 ||
					      name == name_border12 ||
					      name1 == name_body4 ||
					      name1 == name_body5 ||
				          name1 == name_border7 ||
				          name1 == name_border8 ||
				          name1 == name_border9 ||
				          name1 == name_border10 ||
				          name1 == name_border11 ||
				          name1 == name_border12||
				          name2 == name_body4 ||
				          name2 == name_body5 ||
				          name2 == name_border7 ||
				          name2 == name_border8 ||
				          name2 == name_border9 ||
				          name2 == name_border10 ||
				          name2 == name_border11 ||
				          name2 == name_border12||
				          name3 == name_body4 ||
				          name3 == name_body5 ||
				          name3 == name_border7 ||
				          name3 == name_border8 ||
				          name3 == name_border9 ||
				          name3 == name_border10 ||
				          name3 == name_border11 ||
				          name3 == name_border12||
				          name4 == name_body4 ||
				          name4 == name_body5 ||
				          name4 == name_border7 ||
				          name4 == name_border8 ||
				          name4 == name_border9 ||
				          name4 == name_border10 ||
				          name4 == name_border11 ||
				          name4 == name_border12
				          ) {
				return Area.area2;
			} else if (name1 == name_body ||
				          name2 == name_body ||
				          name3 == name_body ||
				          name4 == name_body ||
					      name == name_side1 ||
				          name1 == name_side1 ||
				          name2 == name_side1 ||
				          name3 == name_side1 ||
				          name4 == name_side1 ||
					      name == name_side2 ||
				          name1 == name_side2 ||
				          name2 == name_side2 ||
				          name3 == name_side2 ||
				          name4 == name_side2
				          ) {
				// Offset rays on the deck or sides count only when no ray reached an end group.
				return Area.body;
			} else {
				return Area.outside;
			}
		} else {
			// On tall screens only the centre ray on the deck wins outright.
			if (name == name_body) {
				return Area.body;
			} else if (name == name_body2 ||
				          name == name_body3 ||
					      name == name_border1 ||
					      name == name_border2 ||
					      name == name_border3 ||
					      name == name_border4 ||
					      name == name_border5 ||
					      name == name_border6 ||
					      name1 == name_body2 ||
					      name1 == name_body3 ||
				          name1 == name_border1 ||
				          name1 == name_border2 ||
				          name1 == name_border3 ||
				          name1 == name_border4 ||
				          name1 == name_border5 ||
				          name1 == name_border6||
				          name2 == name_body2 ||
				          name2 == name_body3 ||
				          name2 == name_border1 ||
				          name2 == name_border2 ||
				          name2 == name_border3 ||
				          name2 == name_border4 ||
				          name2 == name_border5 ||
				          name2 == name_border6||
				          name3 == name_body2 ||
				          name3 == name_body3 ||
				          name3 == name_border1 ||
				          name3 == name_border2 ||
				          name3 == name_border3 ||
				          name3 == name_border4 ||
				          name3 == name_border5 ||
				          name3 == name_border6||
				          name4 == name_body2 ||
				          name4 == name_body3 ||
				          name4 == name_border1 ||
				          name4 == name_border2 ||
				          name4 == name_border3 ||
				          name4 == name_border4 ||
				          name4 == name_border5 ||
				          name4 == name_border6 ||
					      name == name_side1 ||
				          name1 == name_side1 ||
				          name2 == name_side1 ||
				          name3 == name_side1 ||
				          name4 == name_side1
				          ) {
				return Area.area1;
			} else if (name == name_body4 ||
				          name == name_body5 ||
					      name == name_border7 ||
					      name == name_border8 ||
					      name == name_border9 ||
					      name == name_border10 ||
					      name == name_border11 ||
					      name == name_border12 ||
					      name1 == name_body4 ||
					      name1 == name_body5 ||
				          name1 == name_border7 ||
				          name1 == name_border8 ||
				          name1 == name_border9 ||
				          name1 == name_border10 ||
				          name1 == name_border11 ||
				          name1 == name_border12||
				          name2 == name_body4 ||
				          name2 == name_body5 ||
				          name2 == name_border7 ||
				          name2 == name_border8 ||
				          name2 == name_border9 ||
				          name2 == name_border10 ||
				          name2 == name_border11 ||
				          name2 == name_border12||
				          name3 == name_body4 ||
				          name3 == name_body5 ||
				          name3 == name_border7 ||
				          name3 == name_border8 ||
				          name3 == name_border9 ||
				          name3 == name_border10 ||
				          name3 == name_border11 ||
				          name3 == name_border12||
				          name4 == name_body4 ||
				          name4 == name_body5 ||
				          name4 == name_border7 ||
				          name4 == name_border8 ||
				          name4 == name_border9 ||
				          name4 == name_border10 ||
				          name4 == name_border11 ||
				          name4 == name_border12 ||
					      name == name_side2 ||
				          name1 == name_side2 ||
				          name2 == name_side2 ||
				          name3 == name_side2 ||
				          name4 == name_side2 
				          ) {
				// The deck counts here only through the offset rays, since a centre hit on it
				// already returned above.
				return Area.area2;
			} else if (name1 == name_body ||
				          name2 == name_body ||
				          name3 == name_body ||
				          name4 == name_body 
				          ) {
				return Area.body;
			} else {
				return Area.outside;
			}
		}
	}
	
}
