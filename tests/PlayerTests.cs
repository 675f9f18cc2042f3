/*
 * Drives the player controller through a simulated engine. Each test builds a level and a hero,
 * then feeds input by writing to EngineHost's axes, buttons, touches and mouse state. It advances
 * time with Step or Seconds and asserts on position, heading, playing clip, character state and
 * recorded sounds. Input written to EngineHost stays set across steps until a test clears it.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : World
{
	static bool Playing(PlayerController pc, string clip) { return pc._animation.IsPlaying(clip); }

	[Fact]
	public void KeyboardAxesMoveRelativeToCameraAndRun()
	{
		Level();
		PlayerController pc = Hero();
		// The camera is turned 90 degrees about y, so forward input is expected to carry the hero
		// along +x with z near zero and height held at 0.5.
		GM.GetMasterCamera().transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Seconds(1.5f);
		Assert.True(Playing(pc, "idle"));
		EngineHost.axes["Vertical"] = 1f;
		Step(30);
		Vector3 p = pc.transform.position;
		Assert.True(p.x > 3f && System.Math.Abs(p.z) < 0.01f && System.Math.Abs(p.y - 0.5f) < 0.01f);
		Assert.Equal(90f, pc.transform.eulerAngles.y, 2);
		Assert.True(Playing(pc, "run"));
		Assert.Equal(0.2f, pc.GetComponent<FootstepsAudio>().nextFootTime);
		Assert.Contains("footstep", Sounds);
	}

	/// <summary>
	/// Both axis values play "walk"; only the character state tells them apart, Walking at 0.2 and
	/// Trotting at 0.5.
	/// </summary>
	[Theory]
	[InlineData(0.2f, "walk", PlayerController.CharacterState.Walking)]
	[InlineData(0.5f, "walk", PlayerController.CharacterState.Trotting)]
	public void ClipFollowsSpeed(float axis, string clip, PlayerController.CharacterState state)
	{
		Level();
		PlayerController pc = Hero();
		EngineHost.axes["Horizontal"] = axis;
		Seconds(1.5f);
		Assert.True(Playing(pc, clip));
		Assert.Equal(state, pc.characterState);
	}

	static PlayerController Joystick(Utils.SYSTEMCONTROLTYPE control)
	{
		Level();
		// The control type is stored before the joystick and the hero are created.
		PlayerPrefs.SetInt("SystemControlType", (int)control);
		Add<EasyJoystick>(j => { j.zoneCenter = new Vector2(100f, 100f); j.zoneRadius = 100f; });
		PlayerController pc = Hero();
		pc.gameObject.AddComponent<JoystickMove_Player>();
		return pc;
	}

	[Fact]
	public void JoystickSnapsPastHalfAndMovesThePlayer()
	{
		PlayerController pc = Joystick(Utils.SYSTEMCONTROLTYPE.TouchJoystick);
		// Against centre (100,100) and radius 100, this touch is offset (0.7,-0.4): 0.7 is past
		// half and is expected to snap to 1, while -0.4 is kept as is.
		EngineHost.touches.Add(new Vector2(170f, 60f));
		Step(10);
		Assert.Equal(1f, pc.axisH);
		Assert.Equal(-0.4f, pc.axisV, 4);
		Assert.True(pc.transform.position.x > 0.5f);
	}

	[Fact]
	public void JoystickIgnoredWhilePausedOrInAnotherControlType()
	{
		// A Keyboard control type must leave the joystick axis at zero; then the touch type is
		// chosen but the game is paused, and the axis must still stay zero.
		PlayerController pc = Joystick(Utils.SYSTEMCONTROLTYPE.Keyboard);
		EngineHost.touches.Add(new Vector2(170f, 100f));
		Step();
		Assert.Equal(0f, pc.GetComponent<JoystickMove_Player>().axisX);
		PlayerPrefs.SetInt("SystemControlType", (int)Utils.SYSTEMCONTROLTYPE.TouchJoystick);
		GM.GetPauseHandler().PauseGame(true);
		Step();
		Assert.Equal(0f, pc.GetComponent<JoystickMove_Player>().axisX);
	}

	[Fact]
	public void TapMovesTowardTheGroundPointAndNothingWhenTheRayMisses()
	{
		Level();
		PlayerPrefs.SetInt("SystemControlType", (int)Utils.SYSTEMCONTROLTYPE.TouchToMove);
		PlayerController pc = Hero();
		pc.layerMaskClickToMove = 1;
		// With the camera pitched straight down, this press is expected to move the hero toward
		// +z; mask 0 below makes the ray miss, so the hero must not move.
		Camera.main.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		EngineHost.mouseButtons.Add(0);
		EngineHost.mousePosition = new Vector3(400f, 500f, 0f);
		Step(10);
		Assert.True(pc.transform.position.z > 0.5f && System.Math.Abs(pc.transform.position.x) < 0.01f);
		Vector3 before = pc.transform.position;
		pc.layerMaskClickToMove = 0;
		Step(10);
		Assert.Equal(before, pc.transform.position);
		EngineHost.mouseButtons.Clear();
		pc.layerMaskClickToMove = 1;
		EngineHost.touches.Add(new Vector2(400f, 600f));
		Step(10);
		Assert.True(pc.transform.position.z > before.z + 0.5f);
	}

	[Fact]
	public void JumpPoseInTheAirLandingOnTouchdown()
	{
		Level();
		// The hero starts above the ground so it falls and shows the air pose before landing.
		PlayerController pc = Hero(1.6f);
		Step();
		Assert.True(Playing(pc, "jump"));
		Assert.Equal(WrapMode.ClampForever, pc._animation["jump"].wrapMode);
		while (!pc.isGrounded) Step();
		Assert.True(Playing(pc, "land"));
		Seconds(0.1f);
		Assert.Equal(0.5f, pc.transform.position.y, 3);
		Assert.Contains("AttackLurk", Sounds);
		Step(20);
		// A second drop checks that "land" is still playing three steps after touchdown.
		pc.transform.position = new Vector3(0f, 1.6f, 0f);
		Step();
		while (!pc.isGrounded) Step();
		Step(3);
		Assert.True(Playing(pc, "land"));
	}

	/// <summary>
	/// The button is cleared after one step so a press lasts a single frame.
	/// </summary>
	static void Jump() { EngineHost.buttons.Add("Jump"); Step(); EngineHost.buttons.Clear(); }

	[Fact]
	public void JumpButtonJumpsFromTheGroundAndAQueuedJumpWaitsForTheLanding()
	{
		Level();
		PlayerController pc = Hero();
		Jump();
		Assert.False(pc.isJumping);
		Seconds(0.3f);
		Assert.True(pc.transform.position.y > 1.5f);
		// A press in the air only sets isJumping, which clears on landing, and the later height
		// check shows the queued jump then fired.
		Jump();
		Assert.True(pc.isJumping);
		while (!pc.isGrounded) Step();
		Assert.False(pc.isJumping);
		Seconds(0.2f);
		Assert.True(pc.transform.position.y > 1.5f);
	}

	[Fact]
	public void SpeedPotionScalesSpeedAndBack()
	{
		Level();
		PlayerController pc = Hero();
		pc.PotionSpeedUse(60f);
		Assert.Equal(12f, pc.speed);
		pc.PotionSpeedRemove(60f);
		Assert.Equal(6f, pc.speed);
	}
}
