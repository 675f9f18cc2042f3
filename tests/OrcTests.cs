/*
 * Tests the orc encounter: the multiple-choice dialogue and its key-dependent answers, paying the
 * orc, sneaking by, killing it, its attack sounds and the game-over flow. Answer builds an answer
 * whose six result lists are all empty. Dialogue builds a trigger MultiChoiceController offering
 * the given answer first, then Sneak, Fight and an empty fourth. Orc sets the saved coin count and
 * builds an orc with a child Orc1_PayOrc that moves it to a target at x 5.
 */
using UnityEngine;
using Xunit;

public class OrcTests : World
{
	static QuestionAnswer Answer(string choice)
	{
		GameObject[] none = new GameObject[0];
		return new QuestionAnswer { strChoice = choice, resultEnable = none, resultDisable = none, resultEnableHasNoKey_Enable = none, resultEnableHasNoKey_Disable = none, resultDisableHasNoKey_Enable = none, resultDisableHasNoKey_Disable = none };
	}

	static MultiChoiceController Dialogue(QuestionAnswer picked, bool openOnEnable = false)
	{
		return Add<MultiChoiceController>(m => { m.strQuestion = "An orc!"; m.answer1 = picked; m.answer2 = Answer("Sneak"); m.answer3 = Answer("Fight"); m.answer4 = Answer(""); m.openOnEnable = openOnEnable; m.transform.position = new Vector3(20f, 0f, 0f); }, true);
	}

	[Fact]
	public void DialogueShowsChoicesStopsControlAndAppliesThePickedAnswer()
	{
		Level();
		PlayerController pc = Hero();
		SystemHandler ui = GM.GetSystemHandler();
		GameObject reward = Off("Reward"), guard = Make("Guard");
		QuestionAnswer pay = Answer("Pay");
		pay.resultEnable = new[] { reward };
		pay.resultDisable = new[] { guard };
		MultiChoiceController dialogue = Dialogue(pay);
		Step();
		// Before entry the dialogue box is hidden. Entering shows the question and labels, leaves
		// the fourth label null because its answer text is empty, and takes control away from the
		// player.
		Assert.False(ui.dlgMultiChoice.activeSelf);
		Enter(pc.gameObject, dialogue);
		Assert.True(ui.dlgMultiChoice.activeSelf);
		Assert.Equal("An orc!", ui.lblQuestion.text);
		Assert.Equal("Pay", ui.lblOption1.text);
		Assert.Equal("Fight", ui.lblOption3.text);
		Assert.Null(ui.lblOption4.text);
		Assert.False(pc.isControllable);
		// Choosing the first answer closes the box, returns control, enables the reward and
		// disables the guard. Footstep sounds are filtered out, leaving PageTurn then
		// MultiChoiceSelection.
		ui.Answer1();
		Assert.False(ui.dlgMultiChoice.activeSelf);
		Assert.True(pc.isControllable);
		Assert.True(reward.activeSelf);
		Assert.False(guard.activeSelf);
		Assert.Equal(new[] { "PageTurn", "MultiChoiceSelection" }, Sounds.FindAll(s => s != "footstep"));
		// Re-entering at once must not reopen the dialogue; after five seconds entering opens it
		// again.
		pc.transform.position = new Vector3(0f, 0.5f, 0f);
		Step();
		Enter(pc.gameObject, dialogue);
		Assert.False(ui.dlgMultiChoice.activeSelf);
		pc.transform.position = new Vector3(0f, 0.5f, 0f);
		Seconds(5f);
		Enter(pc.gameObject, dialogue);
		Assert.True(ui.dlgMultiChoice.activeSelf);
	}

	[Fact]
	public void AnswersThatNeedAKeyTakeTheirNoKeyListsWithoutIt()
	{
		Level();
		Hero();
		GameObject[] objs = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			objs[i] = Make("Obj" + i);
			// Even-numbered objects start inactive and odd ones active, so every enable and
			// disable shows up as a change.
			objs[i].SetActive(i % 2 == 1);
		}
		QuestionAnswer answer = Answer("Open");
		answer.requireKeyEnable = answer.requireKeyDisable = true;
		answer.keyIdEnable = answer.keyIdDisable = 4;
		answer.resultEnable = new[] { objs[0] };
		answer.resultEnableHasNoKey_Enable = new[] { objs[2] };
		answer.resultEnableHasNoKey_Disable = new[] { objs[3] };
		answer.resultDisable = new[] { objs[1] };
		answer.resultDisableHasNoKey_Enable = new[] { objs[4] };
		answer.resultDisableHasNoKey_Disable = new[] { objs[5] };
		MultiChoiceController dialogue = Dialogue(Answer("Leave"), true);
		dialogue.answer2 = answer;
		Assert.True(GM.GetSystemHandler().dlgMultiChoice.activeSelf);
		GM.GetSystemHandler().Answer2();
		// Without key 4, both key-requiring branches use their no-key lists: objects 2 and 4 are
		// enabled and 3 and 5 disabled. Objects 0 and 1 keep their starting states.
		Assert.Equal(new[] { false, true, true, false, true, false }, System.Array.ConvertAll(objs, o => o.activeSelf));
		GM.GetKeyManager().AddKeyToInventory(4, "Key");
		// Re-enabling the dialogue reopens it because openOnEnable is set. With key 4 now held,
		// the main lists apply: object 0 is enabled and object 1 disabled.
		dialogue.gameObject.SetActive(false);
		dialogue.gameObject.SetActive(true);
		GM.GetSystemHandler().Answer2();
		Assert.True(objs[0].activeSelf);
		Assert.False(objs[1].activeSelf);
	}

	static GameObject Orc(out Orc1_PayOrc payer, int coins)
	{
		Level();
		PlayerPrefs.SetInt("COINS", coins);
		GameObject target = Make("Target", null, 5f);
		GameObject orc = Make("Orc", g => { Clips(g, Clip("walk"), Clip("idle")); g.AddComponent<MultiChoiceController>(); });
		Orc1_PayOrc pay = null;
		Make("Pay", g =>
		{
			g.transform.parent = orc.transform;
			pay = g.AddComponent<Orc1_PayOrc>();
			pay.objToMoveAfterPayment = orc;
			pay.locationToMoveAfterPayment = target;
			pay.playMovingAnimationFromObjectDuringMove = pay.playIdleAnimationFromObjectAfterMove = true;
			pay.animToPlayOnMove = Clip("walk");
			pay.animToPlayOnIdle = Clip("idle");
		});
		payer = pay;
		Step();
		return orc;
	}

	[Fact]
	public void PayingTheOrcTakesCoinsAndWalksItToTheTarget()
	{
		GameObject orc = Orc(out Orc1_PayOrc payer, 80);
		// Paying costs 50 coins, so 80 leaves 30, shown on the gold label, and the orc loses its
		// dialogue.
		Assert.Equal(30, Coins);
		Assert.Equal("30", GM.GetDisplayMessageToUser().lblGold.text);
		Assert.Equal("You paid him the money", Message);
		Assert.Null(orc.GetComponent<MultiChoiceController>());
		Step();
		Assert.True(orc.animation.IsPlaying("walk"));
		// The walk is still playing at 1.5 seconds; by five seconds the orc stands on the target
		// and plays idle.
		Seconds(1.5f);
		Assert.True(orc.animation.IsPlaying("walk"));
		Seconds(3.5f);
		Assert.Equal(new Vector3(5f, 0f, 0f), orc.transform.position);
		Assert.True(orc.animation.IsPlaying("idle"));
	}

	[Fact]
	public void OrcWithoutEnoughCoinsSaysHowMuch()
	{
		GameObject orc = Orc(out Orc1_PayOrc payer, 10);
		Assert.Equal(10, Coins);
		// With 10 coins the message names the 50 needed, and the coins, the dialogue and the orc's
		// position stay unchanged.
		Assert.Equal("Not enough money, you need 50", Message);
		Assert.NotNull(orc.GetComponent<MultiChoiceController>());
		Seconds(1f);
		Assert.Equal(Vector3.zero, orc.transform.position);
	}

	[Fact]
	public void SneakingByShowsTheResultAndEndsTheGame()
	{
		Level();
		PlayerController pc = Hero();
		Add<Orc1_SneakBy>();
		// Sneaking by shows its result and ends the game at once: the player is dead and not
		// controllable.
		Assert.Equal("You sneaked by", Message);
		Assert.True(GM.IsDead());
		Assert.False(pc.isControllable);
	}

	[Fact]
	public void KillingTheOrcPlaysItsDeathAndStripsItsDialogue()
	{
		GameObject orc = Make("Orc", g => { Clips(g, Clip("die")); g.AddComponent<MultiChoiceController>(); g.AddComponent<CharacterController>(); });
		Make("Kill", g => { g.transform.parent = orc.transform; Ork1_killOrk k = g.AddComponent<Ork1_killOrk>(); k.deathAnim = Clip("die"); k.animSpeed = 0.5f; });
		// Within one frame the child component plays die at speed 0.5 on its parent and removes
		// the parent's dialogue and CharacterController.
		Step();
		Assert.True(orc.animation.IsPlaying("die"));
		Assert.Equal(0.5f, orc.animation["die"].speed);
		Assert.Null(orc.GetComponent<MultiChoiceController>());
		Assert.Null(orc.GetComponent<CharacterController>());
	}

	[Fact]
	public void OrcAttackSoundByChanceAndNotWhilePaused()
	{
		Level();
		AudioClip[] attacks = { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
		OrkAudioHandler orc = Add<OrkAudioHandler>(o => { o.orkAttacks = attacks; o.pitches_low = new[] { 0.8f, 0.8f }; o.pitches_high = new[] { 1.2f, 1.2f }; o.volume = new[] { 0.5f, 0.5f }; });
		orc.PlaySound_Orc();
		Assert.Contains(orc.audio.played[0], attacks);
		// Pitch must fall between the configured low and high bounds, and volume between the
		// configured 0.5 and 1.
		Assert.InRange(orc.audio.pitch, 0.8f, 1.2f);
		Assert.InRange(orc.audio.volume, 0.5f, 1f);
		GM.GetPauseHandler().PauseGame(true);
		// Neither the call while paused nor the call with chanceToPlay 0 plays anything, so only
		// the first clip is recorded.
		orc.PlaySound_Orc();
		GM.GetPauseHandler().PauseGame(false);
		orc.chanceToPlay = 0;
		orc.PlaySound_Orc();
		Assert.Single(orc.audio.played);
	}

	[Fact]
	public void GameOverShowsTheMessageKillsThePlayerAndLaterTheDeathMenu()
	{
		Level();
		Hero();
		GameObject menu = Off("DeathMenu");
		GameOverMenuManager manager = Add<GameOverMenuManager>(m => m.deathMenu = menu);
		// With useMessage false the player dies and no message is shown; a second GameOver shows
		// "Game Over".
		Add<GameOver>(g => g.useMessage = false);
		Assert.Null(Message);
		Assert.True(GM.IsDead());
		Add<GameOver>();
		Assert.Equal("Game Over", Message);
		// The death menu appears between 4.9 and 5.1 seconds, and the manager's own object is
		// switched off at that point.
		Seconds(4.9f);
		Assert.False(menu.activeSelf);
		Seconds(0.2f);
		Assert.True(menu.activeSelf);
		Assert.False(manager.gameObject.activeSelf);
	}
}
