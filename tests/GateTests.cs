/*
 * Exercises the single-gate animation components. Gate builds a gate with eight open and close
 * clips, all four opening directions allowed and a separate panel object, and Config wraps one
 * gate and one target state into a configuration. One test cycles the selector's configurations by
 * disabling and re-enabling its object; the other checks that RandomlyOpen only opens in allowed
 * directions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GateTests : World
{
	static GateSingle_Status Gate(string name)
	{
		string[] clips = { "ldOpen", "ldClose", "luOpen", "luClose", "rdOpen", "rdClose", "ruOpen", "ruClose" };
		GameObject panel = Make(name + "Panel");
		GateSingle_Status gate = null;
		Make(name, g =>
		{
			Clips(g, clips.Select(Clip).ToArray());
			gate = g.AddComponent<GateSingle_Status>();
			gate.gate = panel;
			gate.canDo_LeftDownOpen = gate.canDo_LeftUpOpen = gate.canDo_RightDownOpen = gate.canDo_RightUpOpen = true;
			gate.animLeftDownOpen = Clip("ldOpen"); gate.animLeftDownClose = Clip("ldClose");
			gate.animLeftUpOpen = Clip("luOpen"); gate.animLeftUpClose = Clip("luClose");
			gate.animRightDownOpen = Clip("rdOpen"); gate.animRightDownClose = Clip("rdClose");
			gate.animRightUpOpen = Clip("ruOpen"); gate.animRightUpClose = Clip("ruClose");
		});
		return gate;
	}

	static GateSingle_Config Config(GateSingle_Status gate, GateSingle_Status.ANIMSTATUS status)
	{
		return new GateSingle_Config { gatePositions = new[] { new GateSingle_Position { gate = gate, animStatus = status } } };
	}

	[Fact]
	public void GatesCloseThenTheConfigurationOpensAndTheNextEnableTakesTheNextWrapping()
	{
		GateSingle_Status a = Gate("A"), b = Gate("B");
		GateSingle_AnimSelector selector = Add<GateSingle_AnimSelector>(s =>
		{
			s.gates = new[] { a, b };
			s.gateConfigs = new[] { Config(a, GateSingle_Status.ANIMSTATUS.LEFT_DOWN_OPEN), Config(b, GateSingle_Status.ANIMSTATUS.RIGHT_UP_OPEN) };
		});
		// Adding the selector first closes the gates and plays GateClose. Two seconds later the
		// first configuration has opened A left-down, put its panel at local x 0.57 and played
		// GateOpen, while B stays closed.
		Assert.Equal(new[] { "GateClose" }, Sounds);
		Seconds(2f);
		Assert.Equal(GateSingle_Status.ANIMSTATUS.LEFT_DOWN_OPEN, a.animStatus);
		Assert.True(a.animation.IsPlaying("ldOpen"));
		Assert.Equal(new Vector3(0.57f, 0f, 0f), a.gate.transform.localPosition);
		Assert.Equal(GateSingle_Status.ANIMSTATUS.CLOSED, b.animStatus);
		Assert.Equal(new[] { "GateClose", "GateOpen" }, Sounds);
		Seconds(1f);
		// Each disable and enable of the selector moves to the next configuration. Here A closes
		// first, then B opens right-up with its panel at local x -4.5. The third enable wraps back
		// to the first configuration and reopens A.
		selector.gameObject.SetActive(false);
		selector.gameObject.SetActive(true);
		Assert.True(a.animation.IsPlaying("ldClose"));
		Seconds(2f);
		Assert.Equal(GateSingle_Status.ANIMSTATUS.RIGHT_UP_OPEN, b.animStatus);
		Assert.Equal(new Vector3(-4.5f, 0f, 0f), b.gate.transform.localPosition);
		selector.gameObject.SetActive(false);
		selector.gameObject.SetActive(true);
		Seconds(2f);
		Assert.True(a.animation.IsPlaying("ldOpen"));
	}

	[Fact]
	public void RandomlyOpenTakesADirectionOnlyWhenAllowed()
	{
		GateSingle_Status gate = Gate("A");
		gate.RandomlyOpen();
		Assert.NotEqual(GateSingle_Status.ANIMSTATUS.CLOSED, gate.animStatus);
		Assert.True(gate.animation.isPlaying);
		GateSingle_Status shut = Gate("B");
		// With every direction forbidden, RandomlyOpen must leave the gate closed with no clip
		// playing.
		shut.canDo_LeftDownOpen = shut.canDo_LeftUpOpen = shut.canDo_RightDownOpen = shut.canDo_RightUpOpen = false;
		shut.RandomlyOpen();
		Assert.Equal(GateSingle_Status.ANIMSTATUS.CLOSED, shut.animStatus);
		Assert.False(shut.animation.isPlaying);
	}
}
