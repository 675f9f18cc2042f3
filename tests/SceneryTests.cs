/*
 * Checks scenery components built with the World helpers: LOD groups that show and hide as one,
 * clip players started on enable or on a trigger, timed removal, snapping onto the ground and
 * resetting a transform while paused. Each test creates its objects, steps time and asserts on
 * renderer, animation or transform state.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : World
{
	/// <summary>
	/// The grouper's objs holds only the root; the child renderer goes out so tests can check that
	/// it follows the root.
	/// </summary>
	static LODGrouper Group(out MeshRenderer child)
	{
		MeshRenderer r = null;
		GameObject root = Make("Group", g => g.AddComponent<MeshRenderer>());
		Make("Child", g => { g.transform.parent = root.transform; r = g.AddComponent<MeshRenderer>(); });
		child = r;
		return Add<LODGrouper>(l => l.objs = new[] { root });
	}

	[Fact]
	public void LodGroupsShowAndHideTogetherAndAreTracked()
	{
		LODGrouper near = Group(out MeshRenderer nearMesh), far = Group(out MeshRenderer farMesh);
		LODInitializer init = Add<LODInitializer>(i => i.lodGroups = new[] { near, far });
		Step();
		Assert.False(nearMesh.enabled || farMesh.enabled);
		GameObject player = Player();
		// far is in both lists; the asserts show that disabling wins and only near stays tracked.
		LODSwitcher switcher = Add<LODSwitcher>(s => { s.lgToEnable = new[] { near, far }; s.lgToDisable = new[] { far }; }, true);
		Enter(player, switcher);
		Assert.True(nearMesh.enabled && nearMesh.gameObject.transform.parent.GetComponent<MeshRenderer>().enabled);
		Assert.False(farMesh.enabled);
		Assert.Equal(new[] { near }, init.currentGroupers);
		init.TurnOff();
		Assert.False(nearMesh.enabled);
		Assert.Empty(init.currentGroupers);
	}

	[Fact]
	public void ClipPlayersPlayForwardOrBackwardOnEnableAndOnTheirTrigger()
	{
		AnimationClip clip = new AnimationClip { name = "open", length = 2f };
		Animation lever = null;
		Make("Lever", g =>
		{
			lever = Clips(g, clip);
			PlayAnimationOn on = g.AddComponent<PlayAnimationOn>();
			on.animClip = clip;
			// Reverse play on enable starts at the clip's end, time 2 equal to its length, with
			// speed negated to -2.
			on.playOnEnable = on.playInReverse = true;
			on.animSpeed = 2f;
			on.triggerLayerMask = 1 << 8;
			g.AddComponent<Collider>().isTrigger = true;
		});
		Assert.True(lever.IsPlaying("open"));
		Assert.Equal(2f, lever["open"].time);
		Assert.Equal(-2f, lever["open"].speed);
		// Stone's layer misses mask 1 << 8, so the clip runs out; Rat on layer 8 starts it again.
		Make("Stone", g => g.AddComponent<Collider>());
		Step(70);
		Assert.False(lever.IsPlaying("open"));
		Make("Rat", g => { g.layer = 8; g.AddComponent<Collider>(); });
		Step();
		Assert.True(lever.IsPlaying("open"));
		Animation gate = Make("Gate", g => Clips(g, clip)).animation;
		PlayAnimationObject obj = Add<PlayAnimationObject>(p => { p.theClip = clip; p.animationObject = gate; p.doOnEnable = p.doOnTrigger = true; p.animSpeed = 3f; }, true);
		Assert.True(gate.IsPlaying("open"));
		Assert.Equal(0f, gate["open"].time);
		Assert.Equal(3f, gate["open"].speed);
		gate.Stop();
		obj.playInReverse = true;
		Enter(Player(), obj);
		Assert.True(gate.IsPlaying("open"));
		Assert.Equal(-3f, gate["open"].speed);
	}

	[Fact]
	public void DestroyAfterTimeRemovesTheObject()
	{
		DestroyAfterTime timed = Add<DestroyAfterTime>(d => d.time = 2f);
		// 1.9 s leaves the object alive, and 2.1 s passes the 2 s time; Unity's == reports a
		// destroyed object as null.
		Seconds(1.9f);
		Assert.False(timed == null);
		Seconds(0.2f);
		Assert.True(timed == null);
	}

	[Fact]
	public void PlaceOnGroundSnapsOntoTheGroundOrStays()
	{
		Make("Ground", g => g.AddComponent<Collider>().size = new Vector3(10f, 1f, 10f), 0f, -0.5f);
		PlaceOnGround placed = null;
		// The barrel is expected to land at its 0.25 offset above the ground, while Lost, outside
		// the ground's extent, keeps its position.
		Make("Barrel", g => { placed = g.AddComponent<PlaceOnGround>(); placed.offset = new Vector3(0f, 0.25f, 0f); }, 1f, 5f, 1f);
		PlaceOnGround lost = null;
		Make("Lost", g => lost = g.AddComponent<PlaceOnGround>(), 50f, 5f);
		Step();
		Assert.Equal(new Vector3(1f, 0.25f, 1f), placed.transform.position);
		Assert.Equal(new Vector3(50f, 5f, 0f), lost.transform.position);
	}

	[Fact]
	public void ResetToOriginWhilePausedAndClearedOnceMoved()
	{
		Level();
		// The game is paused before the rig exists. Zeroing happens at once and is redone while
		// paused; after unpausing, a move clears isReset.
		GM.GetPauseHandler().PauseGame(true);
		MCResetToOrigin reset = null;
		Make("Rig", g => { reset = g.AddComponent<MCResetToOrigin>(); reset.zeroTransform = true; }, 3f, 4f);
		Assert.Equal(Vector3.zero, reset.transform.localPosition);
		Assert.True(reset.isReset);
		reset.transform.localPosition = new Vector3(1f, 0f, 0f);
		Step();
		Assert.Equal(Quaternion.identity, reset.transform.localRotation);
		Assert.True(reset.isReset);
		GM.GetPauseHandler().PauseGame(false);
		reset.transform.localPosition = new Vector3(1f, 0f, 0f);
		Step();
		Assert.False(reset.isReset);
	}
}
