/*
 * Drives several game components through the shared World fixture: a pinch gesture that changes a
 * camera's field of view, far-off agents that are switched off or removed, a halberd that attaches
 * to a holder, the opening cutscene, and random tips and texts. Each test builds its objects with
 * Make, Add and Off and advances with Step or Seconds. It then asserts on component state, fade
 * alpha or the strings that were picked.
 */
using UnityEngine;
using Xunit;

public class AgentTests : World
{
	/// <summary>
	/// Clears all touches and runs one frame, so each call starts with no fingers down. It then
	/// puts two touches at x 0 and x from, and moves the second to x to, so the finger gap goes
	/// from `from` to `to` over the last Step.
	/// </summary>
	static void Pinch(float from, float to)
	{
		EngineHost.touches.Clear();
		Step();
		EngineHost.touches.AddRange(new[] { new Vector2(0f, 0f), new Vector2(from, 0f) });
		Step();
		EngineHost.touches[1] = new Vector2(to, 0f);
		Step();
	}

	[Fact]
	public void PinchOutZoomsInPinchInZoomsOutUntilDisabled()
	{
		Add<EasyTouch>();
		MCScroll scroll = null;
		Make("Camera", g => { g.AddComponent<Camera>().fieldOfView = 50f; scroll = g.AddComponent<MCScroll>(); });
		MCEasyTouchRotatePinch pinch = Add<MCEasyTouchRotatePinch>(p => p.mcScroll = scroll);
		Camera cam = scroll.GetComponent<Camera>();
		// Spreading the fingers from 100 to 200 apart should lower the field of view by one
		// degree, 50 to 49. Each of the two closing pinches should raise it by one, 49 to 51.
		Pinch(100f, 200f);
		Assert.Equal(49f, cam.fieldOfView);
		Pinch(200f, 100f);
		Pinch(200f, 100f);
		Assert.Equal(51f, cam.fieldOfView);
		// With the pinch component disabled, a further closing pinch must leave the field of view
		// at 51.
		pinch.enabled = false;
		Pinch(200f, 100f);
		Assert.Equal(51f, cam.fieldOfView);
	}

	/// <summary>
	/// Builds a goblin at z 500 with an Animation, a CharacterController, a child CapsuleCollider
	/// and a distance check whose maxDistance is 10. The respawnable flag decides whether a far
	/// goblin is switched off or destroyed.
	/// </summary>
	static GameObject Agent(bool respawnable)
	{
		return Make("Goblin", g =>
		{
			g.AddComponent<Animation>();
			g.AddComponent<CharacterController>();
			Make("Body", b => { b.AddComponent<CapsuleCollider>(); b.transform.parent = g.transform; });
			IsDistanceFromPlayerTooFar check = g.AddComponent<IsDistanceFromPlayerTooFar>();
			check.maxDistance = 10;
			check.isRespawnable = respawnable;
		}, 0f, 0f, 500f);
	}

	[Fact]
	public void FarAgentsAreSwitchedOffOrDestroyedEvery101Frames()
	{
		GameObject player = Player();
		GameObject goblin = Agent(false), respawned = Agent(true);
		// After 100 frames nothing has changed. The 101st frame switches off the non-respawnable
		// goblin's animation, controller and child collider, and destroys the respawnable one.
		Step(100);
		Assert.True(goblin.animation.enabled && respawned);
		Step();
		Assert.False(goblin.animation.enabled || goblin.GetComponent<CharacterController>().enabled || goblin.GetComponentInChildren<CapsuleCollider>().enabled);
		// A destroyed engine object compares equal to null even though the variable still holds a
		// reference, so this checks destruction.
		Assert.True(respawned == null);
		// Moving the player onto the goblin and waiting another 101 frames should turn all three
		// of its parts back on.
		player.transform.position = goblin.transform.position;
		Step(101);
		Assert.True(goblin.animation.enabled && goblin.GetComponent<CharacterController>().enabled && goblin.GetComponentInChildren<CapsuleCollider>().enabled);
	}

	/// <summary>
	/// Heads at heights 2 and 8 sit on either side of the blast: only the lower one is expected to
	/// get upward velocity.
	/// </summary>
	[Theory]
	[InlineData(2f, true)]
	[InlineData(8f, false)]
	public void HalberdGoesToTheHolderOnceItExistsAndPushesTheHeadWithinTheBlast(float headHeight, bool pushed)
	{
		GameObject halberd = Off("Halberd");
		GameObject head = Make("Head", g => { g.AddComponent<Joint>(); g.AddComponent<Rigidbody>(); }, 0f, headHeight);
		PickupHalberd pickup = Add<PickupHalberd>(p => { p.halberd = halberd; p.head = head; });
		// For the first second no object named LurkUnchainedWeaponHolder exists, so the halberd
		// must stay inactive. The holder is then made and turned 45 degrees about y.
		Seconds(1f);
		Assert.False(halberd.activeSelf);
		GameObject holder = Make("LurkUnchainedWeaponHolder", null, 3f, 1f);
		holder.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
		Seconds(0.4f);
		Assert.True(halberd.activeSelf);
		Assert.Equal(holder.transform, halberd.transform.parent);
		Assert.Equal(holder.transform.position, halberd.transform.position);
		// An identity local rotation means the halberd takes the holder's 45-degree turn only
		// through its parent. The head's Joint is removed in either case, and the pickup component
		// ends up disabled.
		Assert.Equal(Quaternion.identity, halberd.transform.localRotation);
		Assert.Null(head.GetComponent<Joint>());
		Assert.Equal(pushed, head.rigidbody.velocity.y > 0f);
		Assert.False(pickup.enabled);
	}

	[Fact]
	public void OpeningCutsceneStripsTheRagdollFadesAndSwapsInThePlayableModel()
	{
		Level();
		Make("MasterCamera", g => g.AddComponent<MasterCamera>());
		GameObject ragdoll = Make("Ragdoll", g => g.AddComponent<Rigidbody>(), 100f);
		Make("Arm", g => { g.AddComponent<CharacterJoint>(); g.AddComponent<Rigidbody>(); g.transform.parent = ragdoll.transform; });
		GameObject lurk = Off("Lurk");
		Clips(lurk, Clip("jump"));
		PlayerController pc = null;
		GameObject player = Make("Player", g =>
		{
			g.tag = "Player";
			ragdoll.transform.parent = g.transform;
			pc = g.AddComponent<PlayerController>();
			pc.playerModelName = PlayerModelNames.LurkUnarmoredRagdoll;
			pc.currentModel = ragdoll;
			pc.swappablePlayerModels.Add(new SwappablePlayerModel { modelName = PlayerModelNames.LurkUnarmored, modelGameObject = lurk, idleAnimation = Clip("idle"), jumpPoseAnimation = Clip("jump") });
		}, 100f);
		Level01StartCutscene01 cutscene = Add<Level01StartCutscene01>(c => c.playerRagdoll = ragdoll, true);
		Enter(player, cutscene);
		// Right after entry the trigger has no collider, and no Rigidbody or CharacterJoint
		// remains on the ragdoll or its children.
		Assert.Null(cutscene.collider);
		Assert.Empty(ragdoll.GetComponentsInChildren<Rigidbody>());
		Assert.Empty(ragdoll.GetComponentsInChildren<CharacterJoint>());
		CameraFade fade = Object.FindObjectOfType<CameraFade>();
		Assert.Equal(0f, fade.currentColour.a);
		// Within 2.5 seconds the fade goes from alpha 0 to 1. By then the player's model name,
		// current model, idle clip and animation all point at the unarmoured Lurk, which is active
		// while the ragdoll is hidden.
		Seconds(2.5f);
		Assert.Equal(1f, fade.currentColour.a);
		Assert.Equal(PlayerModelNames.LurkUnarmored, pc.playerModelName);
		Assert.Equal(lurk, pc.currentModel);
		Assert.True(lurk.activeSelf);
		Assert.False(ragdoll.activeSelf);
		Assert.Equal("idle", pc.idleAnimation.name);
		Assert.Equal(lurk.animation, pc._animation);
		// The master camera reports the new model as its player only after one more frame.
		Step();
		Assert.Equal(lurk, GM.GetMasterCamera().player);
		Seconds(5f);
		// Five seconds later the fade is half cleared, compared to one decimal place, and after
		// three more seconds it is fully clear.
		Assert.Equal(0.5f, fade.currentColour.a, 1);
		Seconds(3f);
		Assert.Equal(0f, fade.currentColour.a);
	}

	[Fact]
	public void TipsAndTextsPickAtRandom()
	{
		// An empty tips array must give the empty string; otherwise a call returns one of the
		// configured entries. With one postfix message, that message is the only possible result.
		GameTips tips = Add<GameTips>(t => t.tips = new string[0]);
		Assert.Equal(string.Empty, tips.GetRandomGameTip());
		tips.tips = new[] { "Look up", "Carry keys" };
		Assert.Contains(tips.GetRandomGameTip(), tips.tips);
		GameUIText text = Add<GameUIText>(t => { t.emptyChestMessages = new[] { "Empty!", "Nothing Left" }; t.itemPostfixMessages = new[] { "Moved" }; });
		Assert.Contains(text.GetEmptyChestMessage(), text.emptyChestMessages);
		Assert.Equal("Moved", text.GetItemPostFixMessage());
	}
}
