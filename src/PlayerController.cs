/*
 * Moves the player's CharacterController from keyboard, touch joystick or click/touch-to-move
 * input, and picks idle, walk, trot, run, jump and landing animations. Each Update samples
 * grounding and input, then, unless the ragdoll model is active, applies a jump, moves relative to
 * the active camera with gravity, turns to face the move and updates animation. With the ragdoll
 * model, Update instead keeps this object on the current model and points the master camera at it.
 * moveDirection is shared state: the input methods write its horizontal part and MovePlayer adds
 * the carried vertical speed and gravity.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Lurk/Player Controller")]
[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// When false, Update skips jumping, moving and turning, and DoAnimation plays idle unless the
	/// player is airborne or landing.
	/// </summary>
	public bool isControllable = true;

	public float speed = 6f;

	public float jumpSpeed = 8f;

	public float gravity = 20f;

	private Vector3 moveDirection = Vector3.zero;

	public float inputRunningModifier = 1.2f;

	private Vector3 targetPosition = Vector3.zero;

	public float animSpeedModifier = 20f;

	public Camera sceneCams;

	public bool isInputRunningActive;

	public bool isJumping;

	public float axisH;

	public float axisV;

	public LayerMask layerMaskClickToMove;

	public PlayerModelNames playerModelName;

	public GameObject currentModel;

	public List<SwappablePlayerModel> swappablePlayerModels = new List<SwappablePlayerModel>();

	public AnimationClip idleAnimation;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public AnimationClip jumpPoseAnimation;

	public AnimationClip jumpLanding;

	public bool wasGrounded;

	public bool playingLandingAnimation;

	public float potionSpeedModifier = 2f;

	/// <summary>
	/// Ray length for click-to-move picks, not for the grounding check.
	/// </summary>
	public float distToGround = 500f;

	public float animModifier = 1.3f;

	public float walkMaxAnimationSpeed = 0.75f;

	public float trotMaxAnimationSpeed = 1f;

	public float runMaxAnimationSpeed = 2f;

	public float jumpAnimationSpeed = 1.15f;

	public float landAnimationSpeed = 1f;

	private GameObject[] destroyableObjects;

	public Animation _animation;

	public CharacterState characterState;

	/// <summary>
	/// Length of the downward ray in IsGrounded; the player counts as grounded only when something
	/// lies within it.
	/// </summary>
	public float groundedDistance = 1f;

	public bool isGrounded = true;

	private CharacterController controller;

	public float walkSpeed = 2f;

	public float runSpeed = 6f;

	private void Awake()
	{
		// The ragdoll model skips caching _animation and controller.
		if (this.playerModelName != PlayerModelNames.LurkUnarmoredRagdoll)
		{
			this._animation = this.currentModel.GetComponent<Animation>();
			this.controller = base.GetComponent<CharacterController>();
		}
	}

	private void CheckInputs()
	{
		// Under TouchJoystick the axes are not read here, so axisH and axisV keep whatever was
		// last written to them.
		if (GM.GetSystemControlType() != Utils.SYSTEMCONTROLTYPE.TouchJoystick)
		{
			this.axisH = Input.GetAxis("Horizontal");
			this.axisV = Input.GetAxis("Vertical");
		}
		if (Input.GetButton("Jump"))
		{
			// isJumping stays set until DoJump uses it on a grounded frame, so a press while
			// airborne jumps on landing.
			this.isJumping = true;
		}
		// Running is on unless a Shift key is held, so Shift slows the player down.
		if (!Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftShift))
		{
			this.isInputRunningActive = true;
		}
		else
		{
			this.isInputRunningActive = false;
		}
		if (Input.GetMouseButton(0) && Input.touchCount < 2)
		{
			Ray ray = GM.GetMainCam().ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, this.distToGround, this.layerMaskClickToMove))
			{
				// Stores a unit direction from the player to the hit, not the point; a hit at
				// (3,4,0) relative gives (0.6,0.8,0), and MoveWithTouchToMove drops y, so the
				// player moves at 0.6 of full speed.
				this.targetPosition = (raycastHit.point - base.transform.position).normalized;
			}
			else
			{
				// A zero vector means no target, and MoveWithTouchToMove then stops the player.
				this.targetPosition = Vector3.zero;
			}
		}
		else
		{
			this.targetPosition = Vector3.zero;
		}
	}

	private void DoAnimation()
	{
		// The branches run in priority order: airborne pose, landing start, waiting for the
		// landing clip, idle, then walk, trot or run by speed.
		if (this._animation && !GM.IsDead())
		{
			if (!this.isGrounded)
			{
				this._animation[this.jumpPoseAnimation.name].speed = this.jumpAnimationSpeed;
				this._animation[this.jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
				this._animation.CrossFade(this.jumpPoseAnimation.name);
				// wasGrounded is set true while in the air; the next grounded frame sees it and
				// starts the landing.
				this.wasGrounded = true;
			}
			else if (this.wasGrounded)
			{
				this.wasGrounded = false;
				this.playingLandingAnimation = true;
				this._animation[this.jumpLanding.name].speed = this.landAnimationSpeed;
				this._animation[this.jumpLanding.name].wrapMode = WrapMode.ClampForever;
				this._animation.CrossFade(this.jumpLanding.name);
				SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.AttackLurk.ToString()), false, 0f, SoundManager.GetVolumeSFX());
			}
			else if (this.playingLandingAnimation)
			{
				// Other clips wait until the landing clip's time reaches its length.
				if (this._animation[this.jumpLanding.name].time >= this._animation[this.jumpLanding.name].length)
				{
					this.playingLandingAnimation = false;
				}
			}
			else if (this.controller.velocity.sqrMagnitude < 0.1f || !this.isControllable)
			{
				if (this._animation)
				{
					this._animation.CrossFade(this.idleAnimation.name);
				}
			}
			else
			{
				// The value is speed divided by 8, so it is never negative: 1.6 m/s gives 0.2
				// (walking), 3 gives 0.375 (trotting), 6 gives 0.75 (running).
				float animationSpeedBasedOnInput = this.GetAnimationSpeedBasedOnInput();
				if (animationSpeedBasedOnInput <= 0.25f && animationSpeedBasedOnInput >= -0.25f)
				{
					this.characterState = CharacterState.Walking;
				}
				else if ((animationSpeedBasedOnInput <= 0.5f && animationSpeedBasedOnInput >= 0.25f) || (animationSpeedBasedOnInput <= -0.25f && animationSpeedBasedOnInput >= -0.5f))
				{
					this.characterState = CharacterState.Trotting;
				}
				else
				{
					this.characterState = CharacterState.Running;
				}
				if (this.characterState != CharacterState.Running)
				{
					if (this.characterState == CharacterState.Trotting)
					{
						if (this._animation)
						{
							// At 3 m/s: min(3, 1) * 1.3 * 1.5 * 0.375 gives a walk clip speed of
							// about 0.73.
							this._animation[this.walkAnimation.name].speed = Mathf.Clamp(this.controller.velocity.magnitude, 0f, this.trotMaxAnimationSpeed) * this.animModifier * 1.5f * animationSpeedBasedOnInput;
							this._animation.CrossFade(this.walkAnimation.name);
						}
					}
					else if (this.characterState == CharacterState.Walking && this._animation)
					{
						this._animation[this.walkAnimation.name].speed = Mathf.Clamp(this.controller.velocity.magnitude, 0f, this.walkMaxAnimationSpeed) * this.animModifier * 1.5f * animationSpeedBasedOnInput;
						this._animation.CrossFade(this.walkAnimation.name);
					}
				}
				else if (this._animation)
				{
					// At 6 m/s: min(6, 2) * 0.65 * 0.75 gives a run clip speed of 0.975.
					this._animation[this.runAnimation.name].speed = Mathf.Clamp(this.controller.velocity.magnitude, 0f, this.runMaxAnimationSpeed) * (this.animModifier / 2f) * animationSpeedBasedOnInput;
					this._animation.CrossFade(this.runAnimation.name);
				}
			}
			if (!this.isControllable)
			{
				// The idle clip has already been chosen above in this case; this only resets the
				// state.
				this.characterState = CharacterState.Idle;
			}
		}
	}

	public bool IsGrounded()
	{
		// Uses a ray from the pivot, unlike CharacterController.isGrounded, which MovePlayer uses
		// to reset vertical speed.
		if (!Physics.Raycast(base.transform.position, -Vector3.up, this.groundedDistance))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Requires a FootstepsAudio component on this object; as a side effect it shortens the
	/// footstep interval as speed rises, so at 4 m/s it is nextFootTimeDefault minus 0.5, raised to
	/// nextFootTimeMin if lower.
	/// </summary>
	public float GetAnimationSpeedBasedOnInput()
	{
		float magnitude = this.controller.velocity.magnitude / 8f;
		FootstepsAudio footsteps = base.GetComponent<FootstepsAudio>();
		footsteps.nextFootTime = footsteps.nextFootTimeDefault - magnitude;
		if (footsteps.nextFootTime < footsteps.nextFootTimeMin)
		{
			footsteps.nextFootTime = footsteps.nextFootTimeMin;
		}
		return magnitude;
	}

	public void DoJump()
	{
		if (this.isJumping && this.isGrounded)
		{
			this.isJumping = false;
			// Only the upward speed is set here; MovePlayer carries it into the next move and
			// takes gravity off each frame.
			this.moveDirection.y = this.jumpSpeed;
		}
	}

	private void MovePlayer()
	{
		if (this.controller)
		{
			if (this.isControllable)
			{
				// Vertical speed carries over between frames until the controller touches ground
				// while falling.
				float verticalSpeed = (this.controller.isGrounded && this.moveDirection.y < 0f ? 0f : this.moveDirection.y);
				Utils.SYSTEMCONTROLTYPE systemControlType = GM.GetSystemControlType();
				if (systemControlType == Utils.SYSTEMCONTROLTYPE.Keyboard)
				{
					this.MoveWithKeyboard();
				}
				else if (systemControlType == Utils.SYSTEMCONTROLTYPE.TouchJoystick)
				{
					this.MoveWithTouchJoystick();
				}
				else if (systemControlType == Utils.SYSTEMCONTROLTYPE.TouchToMove)
				{
					this.MoveWithTouchToMove();
				}
				Camera mainCam = GM.GetMainCam();
				Camera masterCamChildCam = GM.GetMasterCamera().GetComponentInChildren<Camera>();
				// Movement is relative to the main camera when it differs from the master camera's
				// child camera; otherwise it is relative to the master camera object.
				GameObject relativeTo = (mainCam != masterCamChildCam ? mainCam.gameObject : GM.GetMasterCamera().gameObject);
				// Only the horizontal input is turned by the camera; the vertical speed is put back
				// after it.
				this.moveDirection = new Vector3(this.moveDirection.x, 0f, this.moveDirection.z);
				// Touch-to-move already holds a world-space direction toward the hit, so it skips
				// the camera rotation.
				if (GM.GetSystemControlType() != Utils.SYSTEMCONTROLTYPE.TouchToMove)
				{
					this.moveDirection = relativeTo.transform.TransformDirection(this.moveDirection);
				}
				// After a jump at speed 8 with gravity 20 and a 0.02 s frame, vertical speed
				// becomes 8 - 0.4 = 7.6.
				this.moveDirection.y = verticalSpeed - this.gravity * Time.deltaTime;
				// Move takes a displacement, so the velocity is scaled by the frame time.
				this.controller.Move(this.moveDirection * Time.deltaTime);
			}
		}
		else
		{
			// Without a controller the component is fetched and the player does not move this
			// frame.
			this.controller = base.gameObject.GetComponent<CharacterController>();
		}
	}

	private void MoveWithKeyboard()
	{
		this.moveDirection = new Vector3(this.axisH, 0f, this.axisV);
		this.moveDirection = this.moveDirection * this.speed;
		if (this.isInputRunningActive)
		{
			// With speed 6 and modifier 1.2, a full stick moves 7.2 units per second, or 6 while
			// Shift is held.
			this.moveDirection = this.moveDirection * this.inputRunningModifier;
		}
	}

	private void MoveWithTouchJoystick()
	{
		this.moveDirection = new Vector3(this.axisH, 0f, this.axisV);
		this.moveDirection = this.moveDirection * this.speed;
		if (this.isInputRunningActive)
		{
			this.moveDirection = this.moveDirection * this.inputRunningModifier;
		}
	}

	private void MoveWithTouchToMove()
	{
		if (this.targetPosition != Vector3.zero)
		{
			this.moveDirection = new Vector3(this.targetPosition.x, 0f, this.targetPosition.z);
			this.moveDirection = this.moveDirection * this.speed;
			if (this.isInputRunningActive)
			{
				this.moveDirection = this.moveDirection * this.inputRunningModifier;
			}
		}
		else
		{
			this.moveDirection = Vector3.zero;
		}
	}

	public void PotionSpeedRemove(float strength)
	{
		// Use and Remove must get the same strength to restore the speed; strength 60 doubles it
		// and Remove with 60 halves it back.
		this.speed = this.speed / (strength / 30f);
	}

	public void PotionSpeedUse(float strength)
	{
		this.speed = this.speed * (strength / 30f);
	}

	private void PickAnimationBasedOnSpeed()
	{
		// DoAnimation replaces this choice whenever the player moves on the ground.
		if (this.speed > 10f || this.isInputRunningActive)
		{
			this.characterState = CharacterState.Running;
		}
		else
		{
			this.characterState = CharacterState.Walking;
		}
	}

	private void Update()
	{
		this.isGrounded = this.IsGrounded();
		this.CheckInputs();
		if (this.playerModelName == PlayerModelNames.LurkUnarmoredRagdoll)
		{
			// The ragdoll body drives position: the master camera follows currentModel and this
			// object is moved onto it.
			GM.GetMasterCamera().playerPrefabName = GM.GetPlayerController().currentModel.name;
			GM.GetMasterCamera().player = this.currentModel;
			base.transform.position = this.currentModel.transform.position;
			return;
		}
		if (this.isControllable)
		{
			this.DoJump();
			this.MovePlayer();
			Vector3 horizontalMove = new Vector3(this.moveDirection.x, 0f, this.moveDirection.z);
			// LookRotation needs a non-zero forward vector, so standing still keeps the current
			// facing.
			if (horizontalMove != Vector3.zero)
			{
				base.transform.rotation = Quaternion.LookRotation(horizontalMove);
			}
		}
		this.PickAnimationBasedOnSpeed();
		this.DoAnimation();
	}

	/// <summary>
	/// Movement state written each frame by PickAnimationBasedOnSpeed and DoAnimation.
	/// </summary>
	public enum CharacterState
	{
		Idle,
		Walking,
		Trotting,
		Running,
		Jumping,
		ForceRun
	}
}
