/*
 * Drives the player body of a side-scrolling run in one of five movement modes picked by typejump
 * (0 to 4), each with its own gravity, mass, colliders, sprites, jump force and a camera speed
 * matched to the player's. Awake and the mode portals in OnTriggerEnter2D set a mode up, while
 * Update reads the held button and FixedUpdate applies a buffered tap. The trigger callbacks keep
 * ground, jump-zone and airborne flags that both update loops read. Touching an enemy or the win
 * trigger sets game_manager.char_is_destroy and starts waitsecound, which raises
 * time_to_pub_load_scene 1.1 s later; Update then runs the loss or win handling once. When test is
 * true, game_manager data is skipped and fixed sprites and collider sizes are used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
public class controleur : MonoBehaviour
{
	/// <summary>
	/// Random.Range with int arguments excludes the maximum, so this is 1 to 5; change_sprite
	/// appends it to "textures/char/ship" for the mode 4 sprite.
	/// </summary>
	[HideInInspector]
	public int index_zigzag;
	/// <summary>
	/// Camera component whose speed change_mode and change_mode_camera keep equal to the player's
	/// horizontal speed for the current mode.
	/// </summary>
	cameramovement cam_velocity;
	/// <summary>
	/// While its is_vacuum is true, Update stops copying this body's velocity to the parent body.
	/// </summary>
	vacuum_char final_vacum;
	[HideInInspector]
	public GameObject cam;
	/// <summary>
	/// reg is this object's body; reg_parent is the parent's body, which Update sets to reg's
	/// velocity each frame so the parent moves with it.
	/// </summary>
	[HideInInspector]
	public Rigidbody2D reg ,reg_parent;
	/// <summary>
	/// Platform objects shown or hidden per mode by active_platforme_up_or_down and
	/// desactive_platforme_up_or_down.
	/// </summary>
	[HideInInspector]
	public GameObject platformeup, platformedown;
	int index_level;
	/// <summary>
	/// Set to 1 once the loss or win handling in Update has run, so it runs a single time per scene
	/// load; Start resets it to 0.
	/// </summary>
	int one_wait;
	levels_manager levelmeneger;
	[HideInInspector]
	public bool ismodejumpminor , ismodesimplejump ;
	/// <summary>
	/// Raised by waitsecound 1.1 s after a death or win and cleared when Update consumes it.
	/// </summary>
	bool time_to_pub_load_scene;
	/// <summary>
	/// True while inside a jumplikeflyup or jumplikeflydown trigger; blocks the normal jump
	/// branches in Update and FixedUpdate until OnTriggerExit2D clears it.
	/// </summary>
	bool is_jumplikeflyup_and_down = false;
	[HideInInspector]
	public bool play;
	/// <summary>
	/// Force copied from the entered trigger's jumplikeflyupanddown component and passed to
	/// jump_force_up or jump_force_down.
	/// </summary>
	[HideInInspector]
	public int valeur_jump_fly_like;
	/// <summary>
	/// Vertical force factor set per mode: jump applies twice it and jump_force 2.6 times it, so
	/// mode 0 (900) pushes up and mode 2 (-900) pushes down.
	/// </summary>
	[HideInInspector]
	public float force;
	/// <summary>
	/// Speed and force read only for mode 3 in change_mode and change_mode_camera.
	/// </summary>
	[HideInInspector]
	public float speedmode3;
	[HideInInspector]
	public float forcemode3;
	/// <summary>
	/// Contact with a lower-side trigger (tags platformetag or platformetagdown); set on enter and
	/// stay, cleared on exit and by jumps.
	/// </summary>
	[HideInInspector]
	public bool isground;
	/// <summary>
	/// Contact with an upper-side trigger (tags platformetag2 or platformetagup), the ground that
	/// mode 2 stands on.
	/// </summary>
	[HideInInspector]
	public bool isground2;
	/// <summary>
	/// True while inside a "jumpinworld" trigger; lets a tap in FixedUpdate call jump_force for
	/// modes 0, 2 and 3.
	/// </summary>
	bool istouchjumpingworld;
	/// <summary>
	/// Set by Update on a button press and cleared at the end of every FixedUpdate that runs at
	/// normal time scale.
	/// </summary>
	bool tap_down;
	[HideInInspector]
	public bool iszigzag;
	[HideInInspector]
	public bool iswin;
	/// <summary>
	/// Current mode; Awake reads the inspector value, and portals and checkpoints overwrite it.
	/// </summary>
	[Range(0, 4)]
	public int typejump;
	/// <summary>
	/// Blocks jump and jump_force from firing again until a landing or a jump trigger clears it.
	/// </summary>
	[HideInInspector]
	public bool jumped;
	/// <summary>
	/// Set true on jumps, jump triggers and leaving a jump zone, false on platform contact.
	/// </summary>
	[HideInInspector]
	public bool rounded;
	[HideInInspector]
	public bool isfly;
	/// <summary>
	/// Z rotation in degrees used by modes 1 and 4; every change also copies the value into
	/// minangle, so the two stay equal.
	/// </summary>
	[HideInInspector]
	public float maxangle;
	[HideInInspector]
	public float minangle;
	[HideInInspector]
	public GameObject particle_flymode;
	[HideInInspector]
	public GameObject particlechar0;
	[HideInInspector]
	public GameObject particlechar1;
	[HideInInspector]
	public GameObject particlechar2;
	[HideInInspector]
	public GameObject particlecharjump0;
	[HideInInspector]
	public GameObject ps_flam_fly;
	/// <summary>
	/// Pickup counts handed to levels_manager as coins and stars by iswin_function.
	/// </summary>
	public int coinvar;
	public int coinstars;
	/// <summary>
	/// Copied from test_mode_scenes in Awake; when true, game_manager lookups, ads and saved stats
	/// are skipped.
	/// </summary>
	bool test;
	/// <summary>
	/// Horizontal speed of the body; change_mode sets it per mode, and grounded frames and jumps
	/// reset velocity to it.
	/// </summary>
	float speed = 8.5f;
	void Awake()
	{
		index_zigzag = UnityEngine.Random.Range(1,6);
		reg = GetComponent<Rigidbody2D>();
		final_vacum = GameObject.Find("final_vacuum").GetComponent<vacuum_char>();
		force = 900f;
		reg_parent = transform.parent.GetComponent<Rigidbody2D> ();
		cam_velocity = GameObject.Find ("Main Camera").GetComponent<cameramovement> ();
		test = GameObject.Find ("main").GetComponent<test_mode_scenes> ().testmode;
	
		// Each mode is set up in the same order: change_mode sets speed and force, the mode method
		// sets physics, colliders and particles, then the matching platforms are shown.
		if (typejump == 0) {
			change_mode (typejump);
			modejump_simple ();
			active_platforme_up_or_down ();

		} else if (typejump == 1) {
			change_mode (typejump);
			modefly ();
			active_platforme_up_or_down ();
	
		} else if (typejump == 2) {
			change_mode (typejump);	
			modejump_minor ();
			active_platforme_up_or_down ();

		}else if (typejump == 3 ) {
			change_mode (typejump);
			// modejump_simple writes typejump = 0, so after this branch the object runs as mode 0,
			// with mode 3's speed and force already set by change_mode.
			modejump_simple ();
			active_platforme_up_or_down ();
	
		} else if (typejump == 4) {
			change_mode (typejump);	
			modezigzag ();
			active_platforme_up_or_down ();
			
		}

		if (!test) {
			is_jumplikeflyup_and_down = false;
			// On a checkpoint restart outside test mode, the mode comes from the last saved
			// checkpoint; the Count check keeps the index at or above 0. Only gravity and mass are
			// set for it here, and a saved mode 3 keeps whatever values the setup above gave.
			if (game_manager.is_checkpoint && game_manager.checkpoint_level.Count>=1) {
				typejump = game_manager.checkpoint_level [game_manager.checkpoint_level.Count - 1].type_char;
				reg.velocity = Vector2.zero;
				reg_parent.velocity = reg.velocity;
				// Snaps the parent onto this body so both start the restart together with zero
				// velocity.
				reg_parent.transform.position = reg.transform.position;
				if (typejump == 1) {
					reg.gravityScale = 2.65f;
					reg.mass = 4.85f;
				} else if (typejump == 4) {
					reg.gravityScale = 0.0f;
					reg.mass = 5.29f;
				} else if (typejump == 0) {
					reg.gravityScale = 6f;
					reg.mass = 2.51f;
				} else if (typejump == 2) {
					reg.gravityScale = -6f;
					reg.mass = 2.51f;
				}
			}
		} else {
			// Test mode ends as mode 0 even though the setup above ran for the inspector value.
			typejump = 0;
		}
		time_to_pub_load_scene = false;
		iswin = false;
		coinvar = 0;
		coinstars = 0;
		// Kept for loadscene, which reloads this scene, and for progress storage at
		// all_levels[index_level - 4]; for example build index 5 writes entry 1.
		index_level = SceneManager.GetActiveScene().buildIndex;
		if(play){
		// Vector3.right * speed has y = 0, so the run starts with horizontal motion only.
		reg.velocity = Vector3.right * speed;
		}
		// Runs after the checkpoint override so the sprite matches the final mode.
		change_sprite ();
	}

	void Start()
	{
		int nombre_char_fly;
		if (!test) {
			nombre_char_fly = game_manager.all_paremetres.index_char_fly;
		} else {
			nombre_char_fly = 0;
		}
		// Row nombre_char_fly of local_position_char_info supplies x (column 0) and y (column 1)
		// for the sprite's first child; test mode uses row 0.
		transform.FindChild ("sprite").transform.GetChild(0).localPosition = new Vector2 (game_manager.local_position_char_info [nombre_char_fly,0], game_manager.local_position_char_info [nombre_char_fly,1]);
		one_wait = 0;
	}
	void Update()
	{
		// All input and movement handling is skipped at any time scale other than exactly 1.
		if (Time.timeScale == 1.0f) {
			// A tap lasts one frame, which may hold no physics step, so it is kept for the next
			// FixedUpdate.
			if (Input.GetMouseButtonDown (0)) {
				tap_down = true;
			}
			bool is_destruct;
			if (!test) {
				is_destruct = game_manager.char_is_destroy;
			} else {
				is_destruct = false;
			}
			// Movement runs only while the character is alive and play has been set.
			if (!is_destruct && play) {
				if (!final_vacum.is_vacuum) {
					reg_parent.velocity = reg.velocity;
				}
				// Re-applied every frame so the camera speed follows the current mode even if
				// something else changed it.
				change_mode_camera (typejump);
				if (isground || isground2) {
					// Also zeroes vertical velocity while grounded, since the vector has y = 0.
					reg.velocity = Vector3.right * speed;
				}
			// Held button, ignored while a UI element is selected. Modes 0 and 3 jump from lower
			// ground, mode 2 from upper ground, mode 1 thrusts every frame and mode 4 turns its
			// path upward; jump() fires once until jumped is cleared by a landing.
			if (Input.GetMouseButton (0) && EventSystem.current.currentSelectedGameObject == null) {
				if (isground && (typejump == 0 || typejump == 3) && !is_jumplikeflyup_and_down) {
					jump ();
					if (game_manager.is_checkpoint) {
						GameObject.Find ("main").GetComponent<checkpoint_every_level> ().jumped_check1 = true;
					}
				} else if (typejump == 1) {
					isfly = true;
					fly ();
				} else if (isground2 && typejump == 2 && !is_jumplikeflyup_and_down) {
					jump ();
					if (game_manager.is_checkpoint) {
						GameObject.Find ("main").GetComponent<checkpoint_every_level> ().jumped_check1 = true;
					}
				} else if (typejump == 4) {
					iszigzag = true;
					zigzag ();
				}
			} else if (!Input.GetMouseButton (0) && EventSystem.current.currentSelectedGameObject == null) {
					isfly = false;
					var em = ps_flam_fly.GetComponent<ParticleSystem> ().emission;
					em.enabled = false;
					if (typejump == 1 || typejump == 4) {
						particlechar0.SetActive (false);
					}
					if (typejump == 4) {
						iszigzag = false;
						zigzag ();
					}

			}
			
			if (!isground) {
				if (typejump == 1) {
					// Mode 1 resting on the ceiling without thrust: vertical speed is divided by
					// 2.5 every frame, e.g. 10, then 4, then 1.6.
					if (isground2 && !isfly) {
						reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.y / 2.5f);
					} else if (isfly && !isground2) {
						// Nose-up while thrusting: below 0 the angle rises by 145·dt, then by
						// 150·dt until it reaches 35. At 60 fps that is about 2.5° per frame, so
						// from 0 it takes roughly 14 frames. Both checks run in one frame, so the
						// step that crosses 0 can add twice.
						if (maxangle < 0) {
							maxangle += Time.smoothDeltaTime * 50 * (2.9f);
							minangle = maxangle;
						}

						if (maxangle >= 0 && maxangle < 35) {
							maxangle += Time.smoothDeltaTime * 50 * (3f);
							minangle = maxangle;
						}
						Quaternion angletr = this.transform.rotation;
						angletr.eulerAngles = new Vector3 (0, 0, maxangle);
						this.transform.rotation = angletr;
					} else if (isfly && isground2) {
						// Thrusting against the ceiling levels the nose fast, 1400·dt (about 23°
						// at 60 fps), and clamps it to 0.
						if (maxangle > 0) {
							maxangle -= Time.smoothDeltaTime * 80 * (17.5f);
							minangle = maxangle;

						}
						if (maxangle <= 0) {
							maxangle = 0;
							minangle = maxangle;
						}
						Quaternion angletr = this.transform.rotation;
						angletr.eulerAngles = new Vector3 (0, 0, maxangle);
						this.transform.rotation = angletr;
					} else if (!isfly) {
						// Without thrust the nose drops, faster above 0 (110·dt) than below
						// (80·dt), and stops once it is at or below -35.
						if (minangle > 0) {
							minangle -= Time.smoothDeltaTime * 50 * (2.2f);
							maxangle = minangle;
						} else if (minangle > -35 && minangle <= 0) {
							minangle -= Time.smoothDeltaTime * 50 * (1.6f);
							maxangle = minangle;
						}
						Quaternion angletr = this.transform.rotation;
						angletr.eulerAngles = new Vector3 (0, 0, minangle);
						this.transform.rotation = angletr;
					}
				} else if (typejump == 4) {
					// Mode 4 tilt is a fixed ±45° that matches the diagonal set by zigzag.
					if (iszigzag) {
						maxangle = 45f;
						Quaternion angletr = this.transform.rotation;
						angletr.eulerAngles = new Vector3 (0, 0, maxangle);
						this.transform.rotation = angletr;
					} else {
						maxangle = -45f;
						Quaternion angletr = this.transform.rotation;
						angletr.eulerAngles = new Vector3 (0, 0, maxangle);
						this.transform.rotation = angletr;
					}
				}
				if (!isground2) {
					// Mode 1 fall speed is capped at -12; on frames where the cap applies, the
					// particle shutdown in the next branch is skipped.
					if (typejump == 1 && reg.velocity.y < -12) {
						reg.velocity = new Vector2 (reg.velocity.x, -12.0f);
					} else if (typejump == 4 || typejump == 1) {
						var em2 = particlechar2.GetComponent<ParticleSystem> ().emission;
						var em1 = particlechar1.GetComponent<ParticleSystem> ().emission;
						em1.enabled = false;
						em2.enabled = false;
						particlechar1.GetComponent<Animator> ().enabled = false;
						particlechar2.GetComponent<Animator> ().enabled = false;
						particlechar0.SetActive (false);
					} else if (typejump == 2 || typejump == 0) {
						particlechar1.GetComponent<Animator> ().enabled = true;
						particlechar2.GetComponent<Animator> ().enabled = true;
						// Animator key moves from 0 to 1 once per jump in the air; FixedUpdate
						// puts it back to 0 on landing.
						if (particlechar1.GetComponent<Animator> ().GetInteger ("key") == 0 && jumped) {
							particlechar1.GetComponent<Animator> ().SetInteger ("key", 1);
							particlechar2.GetComponent<Animator> ().SetInteger ("key", 1);
						}
					}
				}

			}
			}
		}
		if (!test) {
			// After waitsecound has fired, this runs either the loss path or the win path exactly
			// once, chosen by iswin.
			if (game_manager.char_is_destroy && !iswin && one_wait == 0 && time_to_pub_load_scene) {
				destroy_char_loadscene ();
				one_wait = 1;
				time_to_pub_load_scene = false;
			} else if (game_manager.char_is_destroy && iswin && one_wait == 0 && time_to_pub_load_scene) {
				iswin_function ();
				one_wait = 1;
				time_to_pub_load_scene = false;
			}
			// While destroyed, the body is held still every frame with gravity off.
			if (game_manager.char_is_destroy) {
				reg.velocity = Vector3.zero;
				reg.gravityScale = 0;
				particlecharjump0.SetActive (false);
			}
		}
	}

	void FixedUpdate()
	{
		if (Time.timeScale == 1.0f) {
			if (!test) {
				if (!game_manager.char_is_destroy && play) {
					// Applies the tap buffered by Update. In a jump zone, modes 0, 2 and 3 get
					// jump_force; mode 1 instead damps its vertical speed by 1.1 on that step.
					if (tap_down && EventSystem.current.currentSelectedGameObject == null) {
						if (istouchjumpingworld && !is_jumplikeflyup_and_down && (typejump == 0 || typejump == 3 || typejump == 2)) {
							jump_force ();
							if (game_manager.is_checkpoint) {
								GameObject.Find ("main").GetComponent<checkpoint_every_level> ().jumped_check1 = true;
							}
						} else if (typejump == 1) {
							reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.y / 1.1f);
						}
					}
				}
			} else if (play) {
				if (tap_down && EventSystem.current.currentSelectedGameObject == null) {
					if (istouchjumpingworld && !is_jumplikeflyup_and_down && (typejump == 0 || typejump == 3 || typejump == 2)) {
						jump_force ();
						if (game_manager.is_checkpoint) {
							GameObject.Find ("main").GetComponent<checkpoint_every_level> ().jumped_check1 = true;
						}
					} else if (typejump == 1) {
						reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.y / 1.1f);
					}
				}
			}
			// Mode 1 on lower ground levels out 17.5° per physics step, e.g. -35 to -17.5 to 0; a
			// positive angle snaps to 0.
			if (isground && typejump == 1) {
				if (maxangle < 0) {
					maxangle += 17.5f;
					minangle = maxangle;
				} else if (maxangle >= 0) {
					maxangle = 0;
					minangle = maxangle;
				}
				Quaternion angletr = this.transform.rotation;
				angletr.eulerAngles = new Vector3 (0, 0, maxangle);
				this.transform.rotation = angletr;
			}
			// On landing, jumped is cleared and particles are reset. Modes 1 and 4 turn all trail
			// emission off; other modes set the animator key back to 0, leave the animators
			// disabled and emit both trails at rate 100.
			if (isground || isground2) { 
				jumped = false;
				particlechar0.SetActive (false);
				var em2 = particlechar2.GetComponent<ParticleSystem> ().emission;
				var em1 = particlechar1.GetComponent<ParticleSystem> ().emission;
				if (typejump == 1 || typejump == 4) {
					particlechar1.GetComponent<Animator> ().enabled = false;
					particlechar2.GetComponent<Animator> ().enabled = false;
					em1.enabled = false;
					em2.enabled = false;

				} else {
					particlecharjump0.SetActive (false);
					particlechar1.GetComponent<Animator> ().enabled = true;
					particlechar2.GetComponent<Animator> ().enabled = true;
					particlechar1.GetComponent<Animator> ().SetInteger ("key", 0);
					particlechar2.GetComponent<Animator> ().SetInteger ("key", 0);
					particlechar1.GetComponent<Animator> ().enabled = false;
					particlechar2.GetComponent<Animator> ().enabled = false;
					em1.enabled = true;
					em1.rate = new ParticleSystem.MinMaxCurve (100.0f);
					em2.enabled = true;
					em2.rate = new ParticleSystem.MinMaxCurve (100.0f);

				}
			}
			// Clearing here means one tap is applied by at most one physics step.
			tap_down = false;
		}
	}
	/// <summary>
	/// Re-asserts every physics step the flags that OnTriggerEnter2D sets. If one of two
	/// overlapping triggers with the same tag is left, its exit clears the flag, and this restores
	/// it while the other is still touched.
	/// </summary>
	void OnTriggerStay2D(Collider2D collider2d)
	{
		if (Time.timeScale == 1.0f) {
			if (collider2d.tag == "jumplikeflyup" || collider2d.tag == "jumplikeflydown") {
				is_jumplikeflyup_and_down = true;
			} else if (collider2d.tag == "jumpinworld") {
				jumped = false;
				istouchjumpingworld = true;
			} else if (collider2d.tag == "rounded") {
				rounded = true;
			} else if (collider2d.tag == "platformetag" || collider2d.tag == "platformetagdown") {
				
				particlechar0.SetActive (false);
				isground = true;
				rounded = false;
				// In mode 4 lower and upper ground contact exclude each other.
				if (typejump == 4) {
					isground2 = false;
				}
				// Modes 0, 4 and 1 call desactive here: mode 0 hides the upper platform, while
				// modes 1 and 4 keep both shown.
				if (typejump == 0 || typejump == 4 || typejump == 1) {
					desactive_platforme_up_or_down ();
					jumped = false;
				}
			} else if (collider2d.tag == "platformetag2" || collider2d.tag == "platformetagup") {
			
				particlechar0.SetActive (false);
				isground2 = true;
				rounded = false;
				// A small positive angle makes the next Update's ceiling branch level the nose
				// down to 0.
				if (typejump == 1) {
					maxangle = 1;
				} else if (typejump == 4) {
					isground = false;
				}
				if (typejump == 2 || typejump == 4 || typejump == 1) {
					desactive_platforme_up_or_down ();
					jumped = false;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider2d)
	{
		if (Time.timeScale == 1.0f) {
			
			if (collider2d.tag == "platformetag" || collider2d.tag == "platformetagdown") {
				// Landing in mode 0 or 2 restores the standing sprite (source_simple), replacing
				// the frame sprite that the jump methods load.
				if (typejump == 0||typejump==2) {
					if (!test) {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
					}
				}
				particlechar0.SetActive (false);
				isground = true;
				rounded = false;
				if (typejump == 4) {
					isground2 = false;
				}
				if (typejump == 0 || typejump == 4 || typejump == 1) {
					desactive_platforme_up_or_down ();
					jumped = false;
				}
			} else if (collider2d.tag == "platformetag2" || collider2d.tag == "platformetagup") {
				if (typejump == 0||typejump==2) {
					if (!test) {
						GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
						transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
					}
				}
				particlechar0.SetActive (false);
				isground2 = true;
				rounded = false;
				if (typejump == 1) {
					maxangle = 1;
				} else if (typejump == 4) {
					isground = false;
				}
				else if (typejump == 2 || typejump == 4 || typejump == 1) {
					desactive_platforme_up_or_down ();
					jumped = false;
				}
			} else if (collider2d.tag == "coinstarstag") {
				// Each pickup is counted and its object destroyed, so it is counted once.
				coinstars++; 
				Destroy (collider2d.gameObject);
			} else if (collider2d.tag == "cointag") {
				coinvar++;
				Destroy (collider2d.gameObject);
			} else if (collider2d.tag == "flymode") {
				// Mode switches set typejump before calling the speed and mode methods, because
				// both read it; horizontal speed is then reset to the new mode speed.
				typejump = 1;
				change_mode (typejump);
				modefly ();
				reg.velocity = Vector3.right * speed;
				active_platforme_up_or_down ();
			} else if (collider2d.tag == "simplejumpmode") {
				typejump = 0;
				change_mode (typejump);
				modejump_simple ();
				reg.velocity = Vector3.right * speed;
				active_platforme_up_or_down ();
			} else if (collider2d.tag == "modejumpminor") {
				typejump = 2;
				change_mode (typejump);
				modejump_minor ();
				reg.velocity = Vector3.right * speed;
				active_platforme_up_or_down ();
			} else if (collider2d.tag == "zigzagmode") {
				typejump = 4;
				change_mode (typejump);
				modezigzag ();
				reg.velocity = Vector3.right * speed;
				active_platforme_up_or_down ();
			} else if (collider2d.tag == "enemy" || collider2d.tag == "zig_enemy"||collider2d.tag=="enemyup"||collider2d.tag=="enemydown"||collider2d.tag=="enemycarro") {
				// Enemy trigger: marks the character destroyed, starts the 1.1 s timer and plays
				// sfx clip 4 outside test mode. Removing the BoxCollider2D stops further contacts
				// through it.
				game_manager.char_is_destroy = true;
				StartCoroutine (waitsecound ());
				if (!test) {
					GameObject.Find ("Audio Source efx").GetComponent<AudioSource> ().clip = audio_char_manager.audiocharmanager.sfxclip [4];
				}
				GameObject.Find ("Audio Source efx").GetComponent<AudioSource> ().Play ();

				Destroy (GetComponent<BoxCollider2D> ());
				// Outside test and checkpoint runs, the achievement is set when the progress bar
				// stands in [0.95, 0.96); for example 0.955 sets it and 0.96 does not.
				if (!test&&!game_manager.is_checkpoint &&!game_manager.all_paremetres.achievement_95 &&GameObject.Find ("main").GetComponent<levels_manager> ().barline.fillAmount >= 0.95f 
					&& GameObject.Find ("main").GetComponent<levels_manager> ().barline.fillAmount <0.96f ) {
					game_manager.all_paremetres.achievement_95 = true;
				}
			} else if (collider2d.tag == "rounded") {
				rounded = true;
			}else if (collider2d.tag == "jumpinworld") {
				jumped = false;
				istouchjumpingworld = true;

			}else if (collider2d.tag == "flash") {
				// Flash emission stays on only while inside the trigger; OnTriggerExit2D turns it
				// off.
				var em = GameObject.Find ("flash").GetComponent<ParticleSystem> ().emission;
				em.enabled = true;
			} else if (collider2d.tag == "jumplikeflyup") {
				// The push strength comes from the trigger's own component. No jumped check
				// applies, so each entry pushes.
				valeur_jump_fly_like = collider2d.GetComponent<jumplikeflyupanddown>().valeur_jump_fly_like;
				jumped = false;
				is_jumplikeflyup_and_down = true;
				jump_force_up (valeur_jump_fly_like);
				rounded = true;
			}else if (collider2d.tag == "jumplikeflydown") {
				valeur_jump_fly_like = collider2d.GetComponent<jumplikeflyupanddown>().valeur_jump_fly_like;
				is_jumplikeflyup_and_down = true;
				jumped = false;
				jump_force_down (valeur_jump_fly_like);
				rounded = true;
			}else if (collider2d.tag == "simple_direction") {
				// Sets a flag on invertcamera and moves the fifth child of "iswin" to z = 1; the
				// invert trigger below uses z = -1.
				cam.GetComponent<invertcamera> ().is_return = true;
				float posx = GameObject.Find ("iswin").transform.GetChild (4).transform.position.x;
				float posy = GameObject.Find ("iswin").transform.GetChild (4).transform.position.y;
				GameObject.Find ("iswin").transform.GetChild (4).transform.position = new Vector3 (posx , posy ,1);

			} else if (collider2d.tag == "invert_direction") {
				cam.GetComponent<invertcamera> ().is_invert = true;
				float posx = GameObject.Find ("iswin").transform.GetChild (4).transform.position.x;
				float posy = GameObject.Find ("iswin").transform.GetChild (4).transform.position.y;
				GameObject.Find ("iswin").transform.GetChild (4).transform.position = new Vector3 (posx , posy ,-1);
			} else if (collider2d.tag == "vacuum") {
				rounded = true;

				float audiovolume = GameObject.Find ("Audio Source music").GetComponent<AudioSource>().volume ;
				// From here Update stops syncing the parent's velocity.
				final_vacum.is_vacuum = true;
				for (float i = audiovolume; i > 0; i -= Time.smoothDeltaTime * 2) {
					GameObject.Find ("Audio Source music").GetComponent<AudioSource>().volume = i;
					print ("i :" + i);
				}
				GameObject.Find ("Audio Source music").GetComponent<AudioSource>().volume = audiovolume ;
			} else if (collider2d.tag == "iswin") {
				// Win trigger: uses the same destroyed flag and timer as a death, but iswin makes
				// Update call iswin_function instead of the loss path.
				game_manager.char_is_destroy = true;
				iswin = true;
				if (!test) {
					GameObject.Find ("Audio Source efx").GetComponent<AudioSource> ().clip = audio_char_manager.audiocharmanager.sfxclip [3];
				}
				GameObject.Find ("Audio Source efx").GetComponent<AudioSource> ().Play ();
				StartCoroutine (waitsecound());

				}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (Time.timeScale == 1.0f) {
			if (other.tag == "platformetag" || other.tag == "platformetagdown") {
				isground = false;

			} else if (other.tag == "platformetag2" || other.tag == "platformetagup") {
				isground2 = false;
			} else if (other.tag == "jumplikeflyup" || other.tag == "jumplikeflydown") {
				is_jumplikeflyup_and_down = false;
				rounded = true;
			}else if (other.tag == "jumpinworld"){
				istouchjumpingworld = false;
				jumped = true;
				rounded = true;
			} else if (other.tag == "flash") {
				var em = GameObject.Find ("flash").GetComponent<ParticleSystem> ().emission;
				em.enabled = false;
			}else if (other.name == "top_left") {
				GameObject.Find ("main").GetComponent<levels_manager> ().music_audio.Play ();
				Destroy (other.gameObject);
			}
		}
	}

		/// <summary>
		/// Solid collisions with enemy tags mark the death and start the timer, without the sound
		/// or collider removal of the trigger path.
		/// </summary>
		void OnCollisionEnter2D(Collision2D col)
		{
		if (Time.timeScale == 1.0f) {
			if (col.collider.tag == "enemy" || col.collider.tag == "zig_enemy"||col.collider.tag=="enemyup"||col.collider.tag=="enemydown"||col.collider.tag=="enemycarro") {
					game_manager.char_is_destroy = true;
					StartCoroutine (waitsecound ());

				}

			}
		}
	/// <summary>
	/// Hands the win flag and pickup counts to the win screen and levels_manager. Outside test, it
	/// requests an interstitial and stores the best bar fill, in the normal or checkpoint slot,
	/// only when the new value is higher: a stored 0.6 and a bar of 0.8 give 0.8, while a bar of
	/// 0.5 keeps 0.6.
	/// </summary>
	public void iswin_function()
	{
		GameObject.Find ("iswin").GetComponent<iswin_csharp2> ().iswin = iswin;
		levelmeneger = GameObject.Find ("main").GetComponent<levels_manager> ();
		levelmeneger.coins = coinvar;
		levelmeneger.stars = coinstars;
		if (time_to_pub_load_scene && !test) {
			ads_manager_script.ads_manager_static.show_intertital (SceneManager.sceneCountInBuildSettings);
			
				if (!game_manager.is_checkpoint) {
				if (game_manager.all_levels [index_level - 4].complet_level_normale < levelmeneger.barline.fillAmount) {
					game_manager.all_levels [index_level - 4].complet_level_normale = levelmeneger.barline.fillAmount;
				}
			} else {
				if (game_manager.all_levels [index_level - 4].complet_level_checkpoint < levelmeneger.barline.fillAmount) {
					game_manager.all_levels [index_level - 4].complet_level_checkpoint = levelmeneger.barline.fillAmount;
				}
			}

		}

	
	}
	/// <summary>
	/// Loss handling: stops the music, counts the death outside test mode, and then either shows
	/// the level-failed panel or reloads the scene.
	/// </summary>
	public void destroy_char_loadscene() {
		GameObject.Find ("Audio Source music").GetComponent<AudioSource>().Stop();
		if (!test) {
			game_manager.all_paremetres.ads_into_level++;
		}

		// From two counted deaths an interstitial is requested; the counter is read again
		// afterwards, so its value after show_intertital picks the branch below.
		if (game_manager.all_paremetres.ads_into_level >= 2) {
			ads_manager_script.ads_manager_static.show_intertital (SceneManager.sceneCountInBuildSettings);
			if (game_manager.all_paremetres.ads_into_level == 0) {
				if (time_to_pub_load_scene) {

					GameObject.Find ("iswin").GetComponent<iswin_csharp2> ().no_complet_level.SetActive (true);
					if (game_manager.is_checkpoint) {
						loadscene ();
					}
				}
			} else {
				// With automatic repeat off, the failed panel is shown and only checkpoint runs
				// reload at once; with it on, the scene reloads.
				if (!game_manager.all_paremetres.repeat_auto && time_to_pub_load_scene) {
					GameObject.Find ("iswin").GetComponent<iswin_csharp2> ().no_complet_level.SetActive (true);
					if (game_manager.is_checkpoint) {
						loadscene ();
					}
				} else if (time_to_pub_load_scene) {
					loadscene ();
				}
			}
		} else {
			if (!game_manager.all_paremetres.repeat_auto && time_to_pub_load_scene) {
				GameObject.Find ("iswin").GetComponent<iswin_csharp2> ().no_complet_level.SetActive (true);

			} else if (time_to_pub_load_scene) {
				loadscene ();
			}
		}
	}
	/// <summary>
	/// Outside test, stores the best progress the same way iswin_function does, then adds the
	/// played time to game_manager.secound as clip length times bar fill, truncated to int: a 120 s
	/// clip at 0.5 adds 60. Last, it reloads the current scene.
	/// </summary>
	public void loadscene()
	{
		
		levelmeneger = GameObject.Find ("main").GetComponent<levels_manager> ();
		if (!test) {
			if (!game_manager.is_checkpoint) {
				if (game_manager.all_levels [index_level - 4].complet_level_normale < levelmeneger.barline.fillAmount) {
					game_manager.all_levels [index_level - 4].complet_level_normale = levelmeneger.barline.fillAmount;
				}
			} else {
				if (game_manager.all_levels [index_level - 4].complet_level_checkpoint < levelmeneger.barline.fillAmount) {
					game_manager.all_levels [index_level - 4].complet_level_checkpoint = levelmeneger.barline.fillAmount;
				}
			}



			game_manager.secound += (int)(	GameObject.Find ("Audio Source music").GetComponent<AudioSource>().clip.length * levelmeneger.barline.fillAmount);
		}
		SceneManager.LoadScene (index_level);
	
	}

	/// <summary>
	/// Button jump, once per landing. Modes 0 and 2 switch to the frame sprite "textures/chars
	/// frames/char" plus index_char + 1, e.g. index 0 loads "char1". The jump is counted in the
	/// stats.
	/// </summary>
	void jump()
	{
		if (!jumped) {
			if (typejump == 0 || typejump == 2) {
				if (!test) {
					Sprite img = Resources.Load<Sprite> ("textures/chars frames/char" + (game_manager.all_paremetres.index_char + 1).ToString ());
					transform.GetComponent<SpriteRenderer> ().sprite = img;
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = img;
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
				}
			}
			add_jump_counter ();
			// Zeroing vertical speed first makes each jump the same height whatever the body was
			// doing; the force is 1800 up in mode 0 and 1800 down in mode 2.
			reg.velocity = new Vector2 (reg.velocity.x, 0);
			reg.AddForce (new Vector3 (reg.velocity.x, Vector2.up.y * force * 2f, 0));
			// Clears the ground flag of the side the mode leaves: lower for mode 0, upper for mode
			// 2.
			if (typejump == 0) {
				isground = false;
			} else if (typejump == 2) {
				isground2 = false;
			}

			rounded = true;
			jumped = true;

		}
	}

	/// <summary>
	/// Jump-zone jump, taken on a tap: velocity is reset to pure horizontal speed, then 2.6 × force
	/// is applied (2340 in mode 0). Unlike jump, it is not counted in the stats.
	/// </summary>
	void jump_force()
	{
		if (!jumped) {
			if (typejump == 0 || typejump == 2) {
				if (!test) {
					Sprite img = Resources.Load<Sprite> ("textures/chars frames/char" + (game_manager.all_paremetres.index_char + 1).ToString ());
					transform.GetComponent<SpriteRenderer> ().sprite = img;
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = img;
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
				}
			}
			particlechar0.SetActive (true);
			reg.velocity = Vector3.right * speed;
			reg.velocity = new Vector2 (reg.velocity.x, 0);
			reg.AddForce (new Vector3 (reg.velocity.x, Vector2.up.y * force * 2.6f, 0));
			isground = false;
			rounded = true;
			jumped = true;
		}
	}
	/// <summary>
	/// Push from a jumplikeflyup trigger using the trigger's value f. Velocity is first reset to
	/// horizontal speed, and the character is then marked airborne and jumped.
	/// </summary>
	public void jump_force_up(int f)
	{
		if (typejump == 0 || typejump == 2) {
			if (!test) {
				Sprite img = Resources.Load<Sprite> ("textures/chars frames/char" + (game_manager.all_paremetres.index_char + 1).ToString ());
				transform.GetComponent<SpriteRenderer> ().sprite = img;
				transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = img;
				transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
			}
		}
		particlechar0.SetActive (true);
		reg.velocity = Vector3.right * speed;
		if(reg.velocity.y>= f/100)
		{ 
			reg.velocity = new Vector2 (reg.velocity.x, f/100);
		}else{
			reg.AddForce (new Vector3 (reg.velocity.x, f, 0));}
		isground = false;
		rounded = true;
		jumped = true;
	}
	/// <summary>
	/// Downward push of -f from a jumplikeflydown trigger, after the same horizontal reset as
	/// jump_force_up.
	/// </summary>
	public void jump_force_down(int f)
	{
		if (typejump == 0 || typejump == 2) {
			if (!test) {
				Sprite img = Resources.Load<Sprite> ("textures/chars frames/char" + (game_manager.all_paremetres.index_char + 1).ToString ());
				transform.GetComponent<SpriteRenderer> ().sprite = img;
				transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = img;
				transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
			}
		}
		particlechar0.SetActive (true);
		reg.velocity = Vector3.right * speed;
		reg.AddForce (new Vector3 (reg.velocity.x, -f, 0));
		isground = false;
		rounded = true;
		jumped = true;
	}
	/// <summary>
	/// Mode 1 thrust: while vertical speed is below 10, it adds an upward force of 16000·dt (about
	/// 267 at 60 fps); from 10 up it clamps vertical speed to 10.
	/// </summary>
	void fly()
	{
		reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.y);

		var em = ps_flam_fly.GetComponent<ParticleSystem> ().emission;
		if (!em.enabled) {
			em.enabled = true;
		}
		if (reg.velocity.y < 10) {
			reg.AddForce (Vector2.up * 2500 * 6.4f * Time.smoothDeltaTime);
		} else {
			reg.velocity = new Vector2 (reg.velocity.x, 10);
		}
		isground = false;
	}
	/// <summary>
	/// Mode 4 motion: vertical speed is set equal to horizontal speed (up) or its negative (down),
	/// a 45° path; at 8.5 this gives (8.5, 8.5) or (8.5, -8.5). Outside test, a destroyed character
	/// is frozen instead.
	/// </summary>
	void zigzag()
	{
		if (!test) {
			if (!game_manager.char_is_destroy) {
				if (iszigzag) {
					reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.x);
				} else {
					reg.velocity = new Vector2 (reg.velocity.x, -reg.velocity.x);
				}
				isground = false;
				isground2 = false;
			} else {
				reg.velocity = Vector3.zero;
				reg.gravityScale = 0;
				particlecharjump0.SetActive (false);
			}
		} else {
			if (iszigzag) {
				reg.velocity = new Vector2 (reg.velocity.x, reg.velocity.x);
			} else {
				reg.velocity = new Vector2 (reg.velocity.x, -reg.velocity.x);
			}
			isground = false;
			isground2 = false;
		}
	}

	/// <summary>
	/// Sets both the player speed and the camera speed for a mode, plus the jump force; used at
	/// startup and by the mode portals.
	/// </summary>
	void change_mode(int indexmode)
	{
		// The chained assignment sets speed and copies the same value to the camera.
		if (indexmode == 0) {
			cam_velocity.speed = speed=8.5f;
			force = 900;
		} else if(indexmode == 1){
			cam_velocity.speed = speed = 10.5f;
			force = 0;
		} else if (indexmode == 2) {
			cam_velocity.speed = speed=8.5f;
			force = -900;
		}else if (indexmode == 3 ) {
			// Modes 3 and 4 write only when the speed differs, so force is left as it was when the
			// speed already matches; for example, entering mode 4 from mode 0 at 8.5 keeps force
			// at 900.
			if(speed!= speedmode3){
				cam_velocity.speed = speed=speedmode3;
				force = forcemode3;
			}
		}else if (indexmode == 4) {
			if(speed != 8.5f){
				cam_velocity.speed = speed=8.5f;
				force = 0;
			}
		}

	}
	/// <summary>
	/// Called by Update every frame: sets only the camera speed and force for the mode and leaves
	/// the player's speed alone. Mode 3 compares against the camera speed.
	/// </summary>
	void change_mode_camera(int indexmode)
	{
		if (indexmode == 0) {
			cam_velocity.speed =8.5f;
			force = 900;
		} else if(indexmode == 1){
			cam_velocity.speed =10.5f;
			force = 0;
		} else if (indexmode == 2) {
			cam_velocity.speed =8.5f;
			force = -900;
		}else if (indexmode == 3) {
			if( cam_velocity.speed!= speedmode3){
				cam_velocity.speed = speedmode3;
				force = forcemode3;
			}
		}else if (indexmode == 4) {
			if(cam_velocity.speed != 8.5f){
				cam_velocity.speed=8.5f;
				force = 0;
			}
		}
	
	}
	/// <summary>
	/// Mode 1 setup. Outside test, it sizes the box collider from row index_char_fly of
	/// collider_char_info (columns 0 and 1 for offset, 2 and 3 for size) and offsets the sprite
	/// child. It also sets gravity 2.65 and mass 4.85, frees rotation and sets both ismode flags
	/// true.
	/// </summary>
	void modefly()
	{
		isground=isground2=false;
		if (!test) {
			GetComponent<BoxCollider2D> ().enabled = true;
			transform.FindChild ("sprite").transform.localPosition = new Vector3 (-0.7f, 0, 0);
			transform.FindChild ("sprite").transform.localScale = new Vector2 (1.7f, 1.7f);
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<PolygonCollider2D> ().enabled = false;

			int charfly_index = game_manager.all_paremetres.index_char_fly;
			transform.FindChild ("sprite").transform.GetChild(0).localPosition = new Vector2 (game_manager.local_position_char_info [charfly_index,0], game_manager.local_position_char_info [charfly_index,1]);
			GetComponent<BoxCollider2D> ().size = new Vector2 (game_manager.collider_char_info [charfly_index,2], game_manager.collider_char_info [charfly_index,3]);
			GetComponent<BoxCollider2D> ().offset = new Vector2 (game_manager.collider_char_info [charfly_index,0], game_manager.collider_char_info [charfly_index,1]);
		} else {
			transform.FindChild ("sprite").transform.localPosition = new Vector3 (-0.7f, 0, 0);
			transform.FindChild ("sprite").transform.localScale = new Vector2 (1.7f, 1.7f);
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<PolygonCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().size = new Vector2 (1.08f , 1.08f);
			GetComponent<BoxCollider2D> ().offset = new Vector2 (0 , 0);
		}
		transform.localScale = new Vector3 (0.85f, 0.85f, 1.0f);
		particlecharjump0.SetActive (true);
		particle_flymode.SetActive (true);
		maxangle = 0;
		minangle = 0;
		typejump = 1;
		reg.gravityScale =2.65f;
		reg.mass = 4.85f;
		reg.angularDrag = 0.05f;
		reg.freezeRotation = false;
		isground2 = false;
		ismodesimplejump = true;
		ismodejumpminor = true;

	}
	/// <summary>
	/// Mode 4 setup: swaps the box collider for the polygon collider and sets gravity to 0, so
	/// vertical motion comes only from zigzag's velocity.
	/// </summary>
	void modezigzag()
	{
		isground=isground2=false;
		if (!test) {
			GetComponent<BoxCollider2D> ().enabled = true;
			transform.FindChild ("sprite").transform.localPosition = new Vector3 (0, 0, 0);
			transform.FindChild ("sprite").transform.localScale = new Vector2 (1.3f, 1.3f);
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<PolygonCollider2D> ().enabled = true;
		} else {
			transform.FindChild ("sprite").transform.localPosition = new Vector3 (0, 0, 0);
			transform.FindChild ("sprite").transform.localScale = new Vector2 (1.3f, 1.3f);
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<PolygonCollider2D> ().enabled = true;
		}
		transform.localScale = new Vector3 (0.75f, 0.75f, 1.0f);
		particlecharjump0.SetActive (true);
		particle_flymode.SetActive (true);
		maxangle = 0;
		minangle = 0;
		typejump = 4;
		reg.gravityScale = 0;
		reg.mass = 5.29f;
		reg.angularDrag = 0.05f;
		reg.freezeRotation = false;
		iszigzag = true;
		ismodesimplejump = true;
		ismodejumpminor = true;

	}

	/// <summary>
	/// Mode 0 setup: standard box collider and scale, gravity 6 pulling down, and angular drag
	/// 10000 to resist spinning.
	/// </summary>
	void modejump_simple()
	{
		GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent<PolygonCollider2D> ().enabled = false;
		transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
		transform.FindChild("sprite").transform.localPosition = Vector3.zero;
		transform.FindChild("sprite").transform.localScale =new Vector2(1.035f,1.035f);
		GetComponent<BoxCollider2D> ().size = new Vector2 (1.08f , 1.08f);
		GetComponent<BoxCollider2D> ().offset = new Vector2 (0 , 0);
		particlecharjump0.SetActive (false);
		particle_flymode.SetActive (false);
		maxangle = 0;
		minangle = 0;
		typejump = 0;
		ismodesimplejump = true;
		ismodejumpminor = false;
		reg.gravityScale = 6;
		reg.mass = 2.51f;
		reg.angularDrag = 10000;
		reg.freezeRotation = false;
	}
	/// <summary>
	/// Mode 2 setup: the same collider and scale as mode 0 but gravity -6, so the body falls upward
	/// onto the upper platforms, with angular drag 100.
	/// </summary>
	void modejump_minor()
	{
		GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent<PolygonCollider2D> ().enabled = false;
		transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
		transform.FindChild("sprite").transform.localPosition = Vector3.zero;
		transform.FindChild("sprite").transform.localScale = new Vector2 (1.035f,1.035f);
		GetComponent<BoxCollider2D> ().size = new Vector2 (1.08f , 1.08f);
		GetComponent<BoxCollider2D> ().offset = new Vector2 (0 , 0);
		particlecharjump0.SetActive (false);
		particle_flymode.SetActive (false);
		maxangle = 0;
		minangle = 0;
		typejump = 2;
		ismodejumpminor = true;
		ismodesimplejump = false;
		reg.gravityScale = -6;
		reg.mass = 2.51f;
		reg.angularDrag = 100;
		reg.freezeRotation = false;
	}

	/// <summary>
	/// Shows the platform the mode needs: the lower one for mode 0, the upper one for mode 2, both
	/// for modes 1 and 4. Mode 3 gets neither, and nothing is hidden here.
	/// </summary>
	void active_platforme_up_or_down()
	{
		if (typejump == 0 || (typejump == 0 && ismodesimplejump)) {
			
			platformedown.SetActive (true);
		} else if (typejump == 2|| (typejump == 2 && ismodejumpminor)) {
			platformeup.SetActive (true);} 
		else if (typejump == 4 || typejump == 1) {
			platformeup.SetActive (true);
			platformedown.SetActive (true);
		}
	}

	/// <summary>
	/// Called on landing: mode 0 hides the upper platform and clears ismodesimplejump, mode 2 hides
	/// the lower one, and modes 1 and 4 keep both shown.
	/// </summary>
	void desactive_platforme_up_or_down()
	{
		if (typejump == 0 || (typejump == 0 && ismodesimplejump)) {
			platformeup.SetActive (false);
			ismodesimplejump = false;
		} else if (typejump == 2 || (typejump == 2 && ismodejumpminor)) {
			platformedown.SetActive (false);
			ismodejumpminor = false;
		}else if (typejump == 4 || typejump == 1) {
			platformeup.SetActive (true);
			platformedown.SetActive (true);
		}
	}
	/// <summary>
	/// Outside checkpoint runs, hides the pause object if one exists. WaitForSeconds uses scaled
	/// time, so the 1.1 s delay stops while the time scale is 0.
	/// </summary>
	IEnumerator waitsecound()
	{
		if ((!game_manager.is_checkpoint )&&GameObject.Find ("pause")) {
			GameObject.Find ("pause").SetActive (false);
		}
		yield return new WaitForSeconds (1.1f);
		time_to_pub_load_scene = true;
	}

	/// <summary>
	/// Outside test, loads the standing sprite from all_char[index_char].source_simple and the fly
	/// sprite from all_char[index_char_fly].source_fly. Mode 1 shows the fly sprite with the
	/// standing one on the char_small child, and mode 4 shows a ship chosen by index_zigzag, e.g. 3
	/// loads "textures/char/ship3". Mode 3 has no branch and keeps its current sprite.
	/// </summary>
	void change_sprite()
	{
		if (!test) {
			Sprite sprite_to_char = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char].source_simple);
			Sprite sprite_to_char_fly = Resources.Load<Sprite> (game_manager.all_char [game_manager.all_paremetres.index_char_fly].source_fly);
			if (typejump == 0 || typejump == 2) {
				transform.GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
			} else if (typejump == 1 || typejump == 4) {
				if (typejump == 4) {
					transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("textures/char/ship" + index_zigzag);
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("textures/char/ship" + index_zigzag);
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
				} else if (typejump == 1) {
					transform.GetComponent<SpriteRenderer> ().sprite = sprite_to_char_fly;
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = sprite_to_char_fly;
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				}
			}
		} else {
			Sprite sprite_to_char = Resources.Load<Sprite> ("textures/char/charactere-test");
			Sprite sprite_to_char_fly = Resources.Load<Sprite> ("textures/char/charachtere_fly");
			if (typejump == 0 || typejump == 2) {
				transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				transform.GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
			} else if (typejump == 1 || typejump == 4) {
				if (typejump == 4) {
					transform.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("textures/char/ship" + index_zigzag);
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("textures/char/ship" + index_zigzag);
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = null;
				} else if (typejump == 1) {
					transform.GetComponent<SpriteRenderer> ().sprite = sprite_to_char_fly;
					transform.FindChild ("sprite").GetComponent<SpriteRenderer> ().sprite = sprite_to_char_fly;
					transform.FindChild ("sprite").FindChild ("char_small").GetComponent<SpriteRenderer> ().sprite = sprite_to_char;
				}
			}
		}

	}
	/// <summary>
	/// Outside test mode, every counted jump increments the global total, the per-level count and
	/// levels_manager's count, and then saves the stats.
	/// </summary>
	void add_jump_counter()
	{ if (!test) {
			levelmeneger = GameObject.Find ("main").GetComponent<levels_manager> ();
			game_manager.all_stats.total_jumps++;
			game_manager.nombre_jump_in_level++;
			levelmeneger.this_level.jumps++;
			game_manager.save_all_stats ();
		}
	}
}
