using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's world is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and builds what a level would hold.
public abstract class World : IDisposable
{
	protected World() { EngineHost.Reset(); }

	public void Dispose() { GM.merchant = GM.Merchants.GooglePlay; }

	// Built inactive, filled as a level's inspector would, then activated.
	protected static GameObject Make(string name, Action<GameObject> build = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(x, y, z);
		if (build != null) build(go);
		go.SetActive(true);
		return go;
	}

	protected static GameObject Off(string name)
	{
		GameObject go = Make(name);
		go.SetActive(false);
		return go;
	}

	protected static T Add<T>(Action<T> set = null, bool trigger = false) where T : Component
	{
		T c = null;
		Make(typeof(T).Name, g =>
		{
			if (trigger) g.AddComponent<Collider>().isTrigger = true;
			c = g.AddComponent<T>();
			if (set != null) set(c);
		});
		return c;
	}

	protected static void Step(int frames = 1) { EngineHost.Step(frames); }

	protected static void Seconds(float s) { EngineHost.Step((int)Math.Ceiling(s / EngineHost.frameTime) + 1); }

	protected static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }

	protected static Animation Clips(GameObject go, params AnimationClip[] clips)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (AnimationClip c in clips) a.AddClip(c, c.name);
		return a;
	}

	protected static UILabel Label() { return Add<UILabel>(); }

	protected static string Message { get { return GM.GetDisplayMessageToUser().lblMessage.text; } }

	protected static List<string> Sounds
	{
		get { GameObject s = GameObject.Find("SoundManager"); return s ? s.GetComponent<AudioSource>().played.Select(c => c.name).ToList() : new List<string>(); }
	}

	// The level's shared objects that GM finds.
	protected static void Level()
	{
		Add<DisplayMessageToUser>(d => { d.lblMessage = Label(); d.lblGold = Label(); });
		Add<PauseHandler>();
		Add<DungeonKeysManager>();
		Add<PoolingHandler>();
		Add<GameUIText>(t => { t.emptyChestMessages = new[] { "Empty!" }; t.itemPostfixMessages = new[] { "Moved to your inventory" }; t.foundPrefix_Money = "You Found:"; t.foundPostfix_Money = "Coins!"; });
		Add<SystemHandler>(s => { s.dlgMultiChoice = Off("dlgMultiChoice"); s.lblQuestion = Label(); s.lblOption1 = Label(); s.lblOption2 = Label(); s.lblOption3 = Label(); s.lblOption4 = Label(); });
	}

	// A plain player, away from the triggers until a test walks it in.
	protected static GameObject Player() { return Make("Player", g => { g.tag = "Player"; g.AddComponent<Collider>(); }, 100f); }

	// A level's player: controller, footsteps and a model with its clips, on the ground, with the
	// camera rig (the main camera as its child) looking along +z.
	protected static PlayerController Hero(float y = 0.5f)
	{
		Make("Ground", g => g.AddComponent<Collider>().size = new Vector3(1000f, 1f, 1000f), 0f, -0.5f);
		GameObject rig = Make("MasterCamera", g => g.AddComponent<MasterCamera>());
		Make("Camera", g => { g.tag = "MainCamera"; g.AddComponent<Camera>(); g.transform.parent = rig.transform; }, 0f, 10f);
		GameObject model = Make("Model", g => Clips(g, Clip("idle"), Clip("walk"), Clip("run"), Clip("jump"), Clip("land")), 0f, y);
		PlayerController pc = null;
		Make("Player", g =>
		{
			g.tag = "Player";
			model.transform.parent = g.transform;
			g.AddComponent<FootstepsAudio>().footstep = new AudioClip { name = "footstep" };
			pc = g.AddComponent<PlayerController>();
			pc.currentModel = model;
			pc.idleAnimation = Clip("idle");
			pc.walkAnimation = Clip("walk");
			pc.runAnimation = Clip("run");
			pc.jumpPoseAnimation = Clip("jump");
			pc.jumpLanding = Clip("land");
		}, 0f, y);
		return pc;
	}

	protected static void Enter(GameObject player, Component trigger)
	{
		player.transform.position = trigger.transform.position;
		Step();
	}

	protected static int Coins { get { return PlayerPrefs.GetInt(Utils.CURRENCYTYPE.COINS.ToString()); } }
}
