// Plays the engine's part for the scripts in src/: builds each scene's objects in code, with blank
// placeholders for art, runs the frames and sends the messages, on the stand-ins of stubs/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives scenes frame by frame. The constructor resets the shared static engine state and loads a
/// scene. Each Frame call turns typed words into key presses and messages, runs the callbacks in a
/// fixed order (Start, FixedUpdate, mouse and touch messages, Update, coroutines, OnGUI, audio,
/// then any requested load), and reports only the state lines whose values changed.
/// </summary>
public class Host
{
	/// <summary>
	/// Maps the prefix of a "word:Object" token to the method that is sent to the object. A "touch"
	/// arrives as OnTriggerEnter2D with the Player's Collider2D as its argument, so it is refused
	/// when no active Player exists.
	/// </summary>
	static readonly Dictionary<string, string> mouseAndTouch = new Dictionary<string, string>
	{
		{ "click", "OnMouseDown" }, { "hover", "OnMouseOver" }, { "exit", "OnMouseExit" }, { "touch", "OnTriggerEnter2D" }
	};

	/// <summary>
	/// Holds scripts whose Start has already been called. It lives as long as this Host, so a
	/// script on a kept object such as Music is never started twice across loads.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Holds the last reported value of each state key. It is not cleared on a load, so a rebuilt
	/// object whose values match what was printed before produces no new lines.
	/// </summary>
	readonly Dictionary<string, string> shown = new Dictionary<string, string>();
	int scene;
	/// <summary>
	/// Counts Frame calls since construction, starting at 1, and prefixes every output line. Load
	/// never resets it.
	/// </summary>
	int frame;

	// A new run of the engine, at the scene of that build index; saved PlayerPrefs stay.
	public Host(int scene)
	{
		// Engine state is static and shared by every Host, so a new run clears objects, kept
		// objects, waiting coroutines and the globals that scripts change. PlayerPrefs.ints and
		// KongregateAPI.submitted are left as they are, so saved values carry from one run to the
		// next.
		GameObject.all.Clear();
		UnityEngine.Object.kept.Clear();
		MonoBehaviour.coroutines.Clear();
		Application.requestedLevel = null;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		GUI.color = new Color(1, 1, 1, 1);
		Load(scene);
	}

	// Runs one frame with the typed words and returns the lines that tell what changed in it.
	public List<string> Frame(string line)
	{
		frame++;
		List<string> output = new List<string>();
		List<(string, GameObject)> messages = new List<(string, GameObject)>();
		// Looked up before any script runs; Find returns only active objects, so on the title or
		// the map, or with Player hidden, every touch word is refused.
		GameObject player = GameObject.Find("Player");
		// Keys last a single frame: GetKeyDown sees a press only in the frame whose line typed it,
		// and an empty line presses nothing.
		Input.keys.Clear();
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			// Splits at the first colon only, so "click:A:B" targets an object named "A:B"; target
			// stays null when there is no colon or no active object of that name.
			string[] parts = word.Split(':', 2);
			GameObject target = parts.Length == 2 ? GameObject.Find(parts[1]) : null;
			// The whole word is matched against KeyCode names, case-sensitively, so "Escape"
			// presses a key while "escape" is refused.
			if (Enum.IsDefined(typeof(KeyCode), word))
			{
				Input.keys.Add(Enum.Parse<KeyCode>(word));
			}
			else if (target != null && mouseAndTouch.ContainsKey(parts[0]) && (parts[0] != "touch" || player != null))
			{
				messages.Add((mouseAndTouch[parts[0]], target));
			}
			else
			{
				// Covers unknown keys and prefixes, missing or hidden targets, and a touch without
				// a Player; for example "click:Ghost" typed in frame 3 prints "3 cannot use
				// click:Ghost" and nothing else happens for that word.
				output.Add(frame + " cannot use " + word);
			}
		}
		// Snapshot taken before any script runs, so a coroutine started by this frame's Start or
		// Update is not counted down until the next frame.
		List<Coroutine> waiting = MonoBehaviour.coroutines.ToList();

		foreach (MonoBehaviour script in Running(false))
		{
			// An object that an earlier Start hid starts once it is shown.
			if (script.gameObject.activeSelf && started.Add(script))
			{
				Call(script, "Start");
			}
		}
		// FixedUpdate is skipped entirely while timeScale is 0, as when paused; Update still runs
		// then, but with a deltaTime of 0.
		if (Time.timeScale > 0)
		{
			Send(Running(true), "FixedUpdate");
		}
		foreach ((string method, GameObject target) in messages)
		{
			// Call trims the arguments to the method's parameter count, so OnMouseDown() gets
			// nothing while OnTriggerEnter2D(Collider2D) gets the player's collider; Send skips a
			// target that a FixedUpdate hid in the meantime.
			Send(target.GetComponents<MonoBehaviour>(), method, player?.GetComponent<Collider2D>());
		}
		// Running is rebuilt here, so scripts that received Start in this frame also get their
		// first Update in it.
		Send(Running(true), "Update");
		// Only snapshot entries still waiting are counted down; a resumed routine is re-queued as
		// a new Coroutine outside the snapshot, so it advances at most one yield per frame. A
		// yield of null has a wait of 0, and 0 minus deltaTime is at most 0, so it resumes on the
		// next frame even at timeScale 0, while a WaitForSeconds never runs out at timeScale 0.
		foreach (Coroutine coroutine in waiting.Where(MonoBehaviour.coroutines.Contains))
		{
			coroutine.wait -= Time.deltaTime;
			if (coroutine.wait <= 0)
			{
				MonoBehaviour.coroutines.Remove(coroutine);
				// StartCoroutine moves the routine to its next yield and queues it with the new
				// wait, or returns null and drops it once the routine has ended.
				coroutine.owner.StartCoroutine(coroutine.routine);
			}
		}
		Send(Running(true), "OnGUI");
		AudioSource music = GameObject.Find("Music")?.GetComponent<AudioSource>();
		GameObject listener = GameObject.Find("Main Camera");
		if (music != null && music.isPlaying && listener != null)
		{
			// A block of 1024 stereo samples of a 440 Hz tone at 48 kHz.
			float[] block = new float[2048];
			for (int i = 0; i < block.Length; i++)
			{
				// i / 2 is integer division, so each interleaved left and right pair holds the
				// same value; block[0] and block[1] are 0, and muting (AudioListener.volume 0)
				// makes the whole block 0.
				block[i] = AudioListener.volume * music.volume * (float)Math.Sin(2 * Math.PI * 440 * (i / 2) / 48000);
			}
			Send(listener.GetComponents<MonoBehaviour>(), "OnAudioFilterRead", block, 2);
		}
		// A load requested at any point in the frame happens here, after every callback. If
		// several scripts request one, the last request wins. The new scene's scripts receive
		// OnLevelWasLoaded now, before their Start, which comes next frame.
		if (Application.requestedLevel is int level)
		{
			Load(level);
			Send(GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()), "OnLevelWasLoaded", level);
		}
		// Load set this to 0, and this line still counts the load frame, so at timeScale 1 the new
		// scene's Start reads 0.02.
		Time.timeSinceLevelLoad += Time.deltaTime;

		// Frame 1 prints every state, and later frames print only changes in the order that States
		// yields them. The "scene N" line appears in the very frame that requested the load.
		foreach (KeyValuePair<string, string> state in States())
		{
			if (!shown.TryGetValue(state.Key, out string old) || old != state.Value)
			{
				output.Add(frame + " " + state.Key + " " + state.Value);
				shown[state.Key] = state.Value;
			}
		}
		return output;
	}

	// The enabled scripts of active objects that have started, or else those that have not.
	List<MonoBehaviour> Running(bool hasStarted)
	{
		// Order follows GameObject.all and then each object's components, so objects made earlier
		// in Load are called first in every pass.
		return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.Where(s => s.enabled && started.Contains(s) == hasStarted).ToList();
	}

	// A script switched off or hidden by an earlier one in the same pass gets nothing.
	static void Send(IEnumerable<MonoBehaviour> scripts, string method, params object[] args)
	{
		// Copying matters for the lazy SelectMany passed when a level loads, which would break if
		// a callback added to GameObject.all while it was being enumerated.
		foreach (MonoBehaviour script in scripts.ToList())
		{
			if (script.enabled && script.gameObject.activeSelf)
			{
				Call(script, method, args);
			}
		}
	}

	static void Call(MonoBehaviour script, string method, params object[] args)
	{
		MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// Extra arguments are dropped, so a parameterless OnLevelWasLoaded is still called.
		// DoNotWrapExceptions lets a script's exception surface as it is, not wrapped in
		// TargetInvocationException.
		info?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args.Take(info.GetParameters().Length).ToArray(), null);
	}

	/// <summary>
	/// Inactive objects are reported too, as "active False". Objects that share a name share keys,
	/// so differing values would each print in turn.
	/// </summary>
	IEnumerable<KeyValuePair<string, string>> States()
	{
		yield return State("scene", scene);
		yield return State("timeScale", Number(Time.timeScale));
		yield return State("volume", Number(AudioListener.volume));
		yield return State("fade", Number(GUI.color.a));
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.ints)
		{
			yield return State("pref " + pref.Key, pref.Value);
		}
		foreach (GameObject o in GameObject.all)
		{
			yield return State(o.name + " active", o.activeSelf);
			yield return State(o.name + " position", Vector(o.transform.position));
			yield return State(o.name + " scale", Vector(o.transform.localScale));
			yield return State(o.name + " rotation", Vector(o.transform.eulerAngles));
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null)
			{
				// Prints, for example, "True runner"; a null sprite leaves just "True " with a
				// trailing space.
				yield return State(o.name + " sprite", sprite.enabled + " " + sprite.sprite?.name);
			}
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			if (body != null)
			{
				yield return State(o.name + " velocity", Number(body.velocity.x) + " " + Number(body.velocity.y));
				yield return State(o.name + " gravityScale", Number(body.gravityScale));
			}
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null)
			{
				yield return State(o.name + " audio", Number(audio.volume) + " " + (audio.isPlaying ? "playing" : "stopped"));
			}
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
			{
				yield return State(o.name + " " + script.GetType().Name + " enabled", script.enabled);
			}
		}
	}

	static KeyValuePair<string, string> State(string key, object value)
	{
		// For example State("scene", 7) gives ("scene", "7"), printed as "12 scene 7" in frame 12;
		// Play strips the number so tests match "scene 7".
		return new KeyValuePair<string, string>(key, value.ToString());
	}

	static string Vector(Vector3 v)
	{
		return Number(v.x) + " " + Number(v.y) + " " + Number(v.z);
	}

	// At most two decimals, and no minus sign on a zero.
	static string Number(float value)
	{
		// Rounding alone leaves a negative zero for values such as -0.004, which prints as "-0";
		// adding 0.0 turns it into +0. A value such as 0.8400001 prints as "0.84".
		return (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
	}

	// Drops every object that is not kept and builds the scene of that build index.
	void Load(int index)
	{
		// Kept objects stay at the front of GameObject.all, so their scripts run before the new
		// scene's in every pass.
		GameObject.all.RemoveAll(o => !UnityEngine.Object.kept.Contains(o));
		// Coroutines of dropped objects are discarded so they never resume into the old scene.
		MonoBehaviour.coroutines.RemoveAll(c => !GameObject.all.Contains(c.owner.gameObject));
		Application.requestedLevel = null;
		Time.timeSinceLevelLoad = 0;
		scene = index;

		// Built for every index before the scene's own objects, so its scripts come first among
		// the new ones.
		Make("_GM").AddComponent<FadeIn>().fadeOutTexture = new Texture2D { name = "fade" };
		// Made only when no active Music object survived the load; the music test expects exactly
		// one Music object after a load.
		if (GameObject.Find("Music") == null)
		{
			GameObject music = Make("Music");
			music.AddComponent<AudioSource>();
			music.AddComponent<Music>();
		}
		GameObject mute = Make("Mute");
		mute.AddComponent<SpriteRenderer>().sprite = Art("mute");
		Mute muteScript = mute.AddComponent<Mute>();
		muteScript.newsprite = Art("mute hover");
		muteScript.oldsprite = Art("mute");

		// 0 is the title, 1 to 6 are levels, 7 is the level map and 8 is the controls screen; a
		// number above 8 gets only the objects made above.
		if (index == 0)
		{
			Make("Main Camera").AddComponent<BackgroundMusic>();
			Make("lights");
			Make("background").AddComponent<BackgroundRotation>();
			Make("Title").AddComponent<GameStart>();
			Make("Start").AddComponent<GameStartTouch>();
			Make("Progress").AddComponent<ProgressRefresh>();
		}
		else if (index <= 6)
		{
			BuildLevel(index);
		}
		else if (index == 7)
		{
			BuildMap();
		}
		else if (index == 8)
		{
			Make("ControlsScreen").AddComponent<ControlsContinue>();
		}
	}

	/// <summary>
	/// Lays a level out along x: spawn at -10, a saw swinging around 10, a teleporter at 20, and
	/// the finish at 40. Nothing simulates physics, so contacts come only from touch words and from
	/// OverlapCircle.
	/// </summary>
	void BuildLevel(int index)
	{
		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>().gravityScale = 3;
		player.AddComponent<SpriteRenderer>().sprite = Art("runner");
		player.AddComponent<Collider2D>();
		// GroundCheck is a separate object at y -1, 0.5 above Ground; one test moves Ground to y
		// -10 to leave the runner airborne.
		GameObject groundCheck = Make("GroundCheck", 0, -1);
		GameObject ground = Make("Ground", 0, -1.5f);
		ground.layer = 8;
		ground.AddComponent<Collider2D>();
		Controls controls = player.AddComponent<Controls>();
		controls.groundCheck = groundCheck.transform;
		// Layer 8 gives a mask of 1 << 8 = 256, so OverlapCircle matches Ground and no other
		// collider, since every other object stays on layer 0.
		controls.whatIsGround = 1 << ground.layer;

		GameObject spawn = Make("Spawn", -10, 0);
		GameObject saw = Make("Saw", 10, 0);
		saw.tag = "Saw";
		saw.AddComponent<Collider2D>();
		SawMove sawMove = saw.AddComponent<SawMove>();
		// SawRight at x 11 and SawLeft at x 9 bound the swing; the saw test accepts about 0.05 of
		// overshoot past either.
		sawMove.start = Make("SawRight", 11, 0).transform;
		sawMove.end = Make("SawLeft", 9, 0).transform;
		GameObject failScreen = Make("failScreen");
		saw.AddComponent<Fail>().failScreen = failScreen;
		FailContinue failContinue = failScreen.AddComponent<FailContinue>();
		failContinue.spawnpoint = spawn;
		failContinue.failScreen = failScreen;

		GameObject teleporter = Make("Teleporter", 20, 0);
		teleporter.AddComponent<Collider2D>();
		// The exit sits at z 5, yet the teleporter test expects the runner at (30, 2, 0).
		teleporter.AddComponent<Teleport>().teleportdestination = Make("TeleportExit", 30, 2, 5);

		GameObject finish = Make("Finish", 40, 0);
		finish.AddComponent<Collider2D>();
		// Only level 6 names its screen gameoverScreen, and its Finish gets GameOver instead of a
		// LevelReached script through the default case.
		GameObject resultScreen = Make(index == 6 ? "gameoverScreen" : "successScreen");
		resultScreen.AddComponent<SuccessContinue>();
		switch (index)
		{
			case 1: finish.AddComponent<LevelReached1>().successScreen = resultScreen; break;
			case 2: finish.AddComponent<LevelReached2>().successScreen = resultScreen; break;
			case 3: finish.AddComponent<LevelReached3>().successScreen = resultScreen; break;
			case 4: finish.AddComponent<LevelReached4>().successScreen = resultScreen; break;
			case 5: finish.AddComponent<LevelReached5>().successScreen = resultScreen; break;
			default: finish.AddComponent<GameOver>().gameoverScreen = resultScreen; break;
		}

		GameObject pauseButton = Make("PauseButton");
		pauseButton.AddComponent<SpriteRenderer>().sprite = Art("pause");
		GameObject pauseScreen = Make("pauseScreen");
		pauseScreen.AddComponent<PauseContinue>().pauseScreen = pauseScreen;
		// Pause holds all three screens; the pause test expects a click to do nothing while a
		// result screen shows.
		Pause pause = pauseButton.AddComponent<Pause>();
		pause.pauseScreen = pauseScreen;
		pause.failScreen = failScreen;
		pause.successScreen = resultScreen;
		pause.newsprite = Art("pause hover");
		pause.oldsprite = Art("pause");

		// Only level 1 gets tips, at x 3 and 6; each tutorial screen's script holds both screens.
		if (index == 1)
		{
			GameObject jumpingScreen = Make("jumpingScreen");
			GameObject gravityScreen = Make("gravityScreen");
			foreach (GameObject screen in new[] { jumpingScreen, gravityScreen })
			{
				TutorialContinue tutorialContinue = screen.AddComponent<TutorialContinue>();
				tutorialContinue.jumpingScreen = jumpingScreen;
				tutorialContinue.gravityScreen = gravityScreen;
			}
			GameObject jumpTip = Make("JumpTip", 3, 0);
			jumpTip.AddComponent<Collider2D>();
			jumpTip.AddComponent<TutorialJumping>().jumpingScreen = jumpingScreen;
			GameObject gravityTip = Make("GravityTip", 6, 0);
			gravityTip.AddComponent<Collider2D>();
			gravityTip.AddComponent<TutorialGravity>().gravityScreen = gravityScreen;
		}
	}

	// Nodes 2 to 6 and their bridges stand back at z 1 until their level is reached.
	void BuildMap()
	{
		// Button n sits at x 2(n-1) with its bridge halfway back at x 2n-3; one test expects a
		// reached node's button at z -1 and its bridge at z 0.
		SelectLevel map = Make("Map").AddComponent<SelectLevel>();
		map.Button1 = Make("Button1").transform;
		map.Button1.gameObject.AddComponent<LevelSelect1>();
		map.Button2 = Make("Button2", 2, 0, 1).transform;
		map.Button2.gameObject.AddComponent<LevelSelect2>().bridge = Make("Bridge2", 1, 0, 1).transform;
		map.Button3 = Make("Button3", 4, 0, 1).transform;
		map.Button3.gameObject.AddComponent<LevelSelect3>().bridge = Make("Bridge3", 3, 0, 1).transform;
		map.Button4 = Make("Button4", 6, 0, 1).transform;
		map.Button4.gameObject.AddComponent<LevelSelect4>().bridge = Make("Bridge4", 5, 0, 1).transform;
		map.Button5 = Make("Button5", 8, 0, 1).transform;
		map.Button5.gameObject.AddComponent<LevelSelect5>().bridge = Make("Bridge5", 7, 0, 1).transform;
		map.Button6 = Make("Button6", 10, 0, 1).transform;
		map.Button6.gameObject.AddComponent<LevelSelect6>().bridge = Make("Bridge6", 9, 0, 1).transform;
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		// The constructor adds the object to GameObject.all, so creation order fixes both the call
		// order and the order in which state is printed.
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static Sprite Art(string name)
	{
		// Each call makes a distinct Sprite, so two "pause" sprites are different objects; the
		// state line and the tests compare only names.
		return new Sprite { name = name };
	}
}
