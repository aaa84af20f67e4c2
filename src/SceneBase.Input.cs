using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Input (keyboard, mouse, pads), the window, and sound.
/// </summary>
public partial class SceneBase
{
	public static Keys ta = Keys.Up, tb = Keys.Down, tc = Keys.Left, td = Keys.Right, tk = Keys.Escape;
	public static Keys sw = Keys.LeftShift, sy = Keys.LeftAlt, sz = Keys.LeftControl, KeySpace = Keys.Space;

	// ---- the per-step snapshot ----
	/// <summary>When a test sets this, pollInput reads it instead of the real keyboard.</summary>
	internal static KeyboardState? testKeyboard;
	static KeyboardState keys, oldKeys;
	static readonly HashSet<Keys> clearedKeys = new HashSet<Keys>();
	static readonly GamePadState[] pads = new GamePadState[4], oldPads = new GamePadState[4];
	static int mouseX, mouseY;
	static readonly Vector2[] rumble = new Vector2[4], rumbleSent = new Vector2[4];

	/// <summary>Takes this step's keyboard, mouse and pad states and sends last step's rumble.</summary>
	static void pollInput()
	{
		oldKeys = keys;
		keys = testKeyboard ?? Keyboard.GetState();
		clearedKeys.RemoveWhere(key => keys.IsKeyUp(key));
		for (int i = 0; i < 4; i++)
		{
			oldPads[i] = pads[i];
			pads[i] = GamePad.GetState((PlayerIndex)i);
			// Motors run only while some call sets them during the step.
			if (rumble[i] != rumbleSent[i]) GamePad.SetVibration((PlayerIndex)i, rumble[i].X, rumble[i].Y);
			rumbleSent[i] = rumble[i];
			rumble[i] = Vector2.Zero;
		}
		if (game != null)
		{
			MouseState mouse = Mouse.GetState(game.Window);
			mouseX = mouse.X;
			mouseY = mouse.Y;
		}
	}

	// ---- keyboard ----
	public static Keys zf(char c) { return (Keys)char.ToUpperInvariant(c); }
	public static Keys Ord(char c) { return zf(c); }
	public static Keys bdf(string s) { return zf(s[0]); }

	/// <summary>keyboard_check: held this step, unless cleared since it went down.</summary>
	public static Binding zh(Keys key) { return keys.IsKeyDown(key) && !clearedKeys.Contains(key); }
	public static Binding zi(Keys key) { return zh(key); }
	public static bool KeyboardCheck(Keys key) { return zh(key); }

	/// <summary>keyboard_check_pressed: down this step and up the step before.</summary>
	public static Binding zf(Keys key, double unused) { return zh(key) && oldKeys.IsKeyUp(key); }

	/// <summary>keyboard_clear: the key reads up until it is released and pressed again.</summary>
	public static void bgj(Keys key)
	{
		if (keys.IsKeyDown(key)) clearedKeys.Add(key);
	}

	// ---- pads ----
	// Named buttons by their StringTable digits, and the one key that also answers for a button
	// whose call sites have no keyboard twin.
	static readonly Dictionary<string, Buttons> padButtons = new Dictionary<string, Buttons>
	{
		{ "1422431263", Buttons.DPadUp }, { "1422431273", Buttons.DPadDown },
		{ "1422431289", Buttons.DPadLeft }, { "1422431305", Buttons.DPadRight },
		{ "1422431392", Buttons.Y }, { "1422431400", Buttons.B }, { "1422431408", Buttons.A }, { "1422431416", Buttons.X },
		{ "1422432078", Buttons.Start }, { "1422432090", Buttons.Back },
	};
	static readonly Dictionary<string, Keys> padKeys = new Dictionary<string, Keys>
	{
		{ "1422432078", Keys.Enter }, { "1422431408", Keys.Space }, { "1422432090", Keys.Back },
	};

	/// <summary>The pads a player number names: 0 any of the four, -1 to -4 pad 1 to 4.</summary>
	static IEnumerable<int> padsOf(double pad)
	{
		if (pad == 0)
		{
			for (int i = 0; i < 4; i++) yield return i;
		}
		else if (pad <= -1 && pad >= -4) yield return (int)(-pad) - 1;
	}

	/// <summary>The keyboard stands for pad 1, so the start screen gives it row 0.</summary>
	static bool keyAnswers(double pad, string button, Func<Keys, bool> test)
	{
		Keys key;
		return (pad == 0 || pad == -1) && padKeys.TryGetValue(button, out key) && test(key);
	}

	/// <summary>Pad button pressed this step.</summary>
	public static Binding zf(double pad, string button, double unused)
	{
		Buttons b;
		if (!padButtons.TryGetValue(button ?? string.Empty, out b)) return false;
		foreach (int i in padsOf(pad))
		{
			if (pads[i].IsButtonDown(b) && oldPads[i].IsButtonUp(b)) return true;
		}
		return keyAnswers(pad, button, key => zf(key, 1));
	}

	public static bool GamepadCheck(double pad, string button, double unused) { return zf(pad, button, unused); }

	/// <summary>Pad button held.</summary>
	public static Binding bgb(double pad, string button)
	{
		Buttons b;
		if (!padButtons.TryGetValue(button ?? string.Empty, out b)) return false;
		foreach (int i in padsOf(pad))
		{
			if (pads[i].IsButtonDown(b)) return true;
		}
		return keyAnswers(pad, button, key => zh(key));
	}

	/// <summary>Stick axis, x right +1, y up +1; player 0 takes the pad pushed furthest.</summary>
	public static double bga(double pad, string axis)
	{
		double best = 0;
		foreach (int i in padsOf(pad))
		{
			GamePadThumbSticks s = pads[i].ThumbSticks;
			double value;
			switch (axis)
			{
				case "1422431235": value = s.Right.X; break;
				case "1422431245": value = s.Right.Y; break;
				case "1422431461": value = s.Left.X; break;
				case "1422431478": value = s.Left.Y; break;
				default: return 0;
			}
			if (Math.Abs(value) > Math.Abs(best)) best = value;
		}
		return best;
	}

	/// <summary>Rumble for this step (-10 all pads, 0 any pad, -1 to -4 one pad); sent at the next poll.</summary>
	public static void bgm(double pad, double left, double right)
	{
		Vector2 motors = new Vector2((float)bgh(0, left, 1), (float)bgh(0, right, 1));
		foreach (int i in padsOf(pad == -10 ? 0 : pad)) rumble[i] = motors;
	}

	// ---- mouse and window ----
	public static double bbf() { return mouseX; }
	public static double bbk() { return mouseY; }

	public static void bcy(double x, double y)
	{
		if (game == null) return;
		game.SetMousePosition(x, y);
		mouseX = (int)x;
		mouseY = (int)y;
	}

	public static Binding bdu() { return game != null && game.IsActive; }

	/// <summary>Full screen on the desktop's own mode (no mode switch).</summary>
	public static void zt(double value) { setFullScreen(value != 0); }

	/// <summary>Windowed, with a border when value is nonzero.</summary>
	public static void zs(double value)
	{
		setFullScreen(false);
		if (game != null) game.SetWindowBorder(value);
	}

	static void setFullScreen(bool on)
	{
		GraphicsDeviceManager manager = MainGame.graphicsManager;
		if (game == null || manager == null || manager.IsFullScreen == on) return;
		manager.HardwareModeSwitch = false;
		manager.IsFullScreen = on;
		manager.ApplyChanges();
	}

	// ---- sound ----
	/// <summary>A loaded sound: its effect (null once audio is off), its settings and live instances.</summary>
	internal sealed class Sound
	{
		public SoundEffect Effect;
		public float Volume = 1, Pan;
		public SoundEffectInstance Loop;
		public readonly List<SoundEffectInstance> Playing = new List<SoundEffectInstance>();
	}

	internal static readonly List<Sound> sounds = new List<Sound>();
	static bool audioOff;
	static SoundEffect silence;
	static MainGame soundGame;

	/// <summary>Runs a sound call; the first audio failure (no device, no OpenAL) turns sound off.</summary>
	static void audio(Action action)
	{
		if (audioOff) return;
		try
		{
			action();
		}
		catch (Exception e) when (e is NoAudioHardwareException || e is InstancePlayLimitException || e is DllNotFoundException || e is TypeInitializationException)
		{
			if (e is InstancePlayLimitException) return;
			Console.Error.WriteLine("sound off: " + e.Message);
			audioOff = true;
		}
	}

	/// <summary>Loads Content/&lt;name&gt; (or .wav) next to the binary; a missing file is a short silence.</summary>
	static double loadSound(string file)
	{
		// A new game has a new audio device: sounds loaded under an earlier one are gone.
		if (soundGame != game)
		{
			soundGame = game;
			sounds.Clear();
			silence = null;
			audioOff = false;
		}
		Sound sound = new Sound();
		audio(() =>
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Content", file);
			if (!File.Exists(path)) path += ".wav";
			if (File.Exists(path))
			{
				try
				{
					sound.Effect = SoundEffect.FromFile(path);
				}
				catch (Exception e) when (!(e is NoAudioHardwareException))
				{
					Console.Error.WriteLine("sound " + file + " not loaded: " + e.Message);
				}
			}
			if (sound.Effect == null)
			{
				if (silence == null) silence = new SoundEffect(new byte[4410], 22050, AudioChannels.Mono);
				sound.Effect = silence;
			}
		});
		sounds.Add(sound);
		return sounds.Count - 1;
	}

	static Sound soundOf(double id)
	{
		return id >= 0 && id < sounds.Count && !audioOff ? sounds[(int)id] : null;
	}

	/// <summary>Starts a new instance with the sound's volume and pan.</summary>
	static void start(double id, bool loop)
	{
		Sound sound = soundOf(id);
		if (sound == null || sound.Effect == null) return;
		audio(() =>
		{
			sound.Playing.RemoveAll(i =>
			{
				if (i.State != SoundState.Stopped) return false;
				i.Dispose();
				return true;
			});
			SoundEffectInstance instance = sound.Effect.CreateInstance();
			instance.Volume = sound.Volume;
			instance.Pan = sound.Pan;
			instance.IsLooped = loop;
			instance.Play();
			sound.Playing.Add(instance);
			if (loop) sound.Loop = instance;
		});
	}

	/// <summary>sound_add(file, kind, preload).</summary>
	public static double zf(string file, double kind, double preload) { return loadSound(file); }

	/// <summary>The Loader's one-argument load (its music). A missing file is silent, not an error.</summary>
	public static double zf(string file) { return loadSound(file); }

	/// <summary>error_occurred: loads never fail (missing files are silent), so this stays false.</summary>
	public static Binding bbb() { return false; }
	public static string bbc() { return string.Empty; }

	/// <summary>show_message: a modal box over the game window that waits for its button.</summary>
	public static void beu(string text) { ShowMessage(game.Window.Title, text); }
	public static void ShowMessage(string title, string text) { SDL_ShowSimpleMessageBox(0x40, title, text, game.Window.Handle); }

	/// <summary>SDL2's message box (0x40: information), from the library MonoGame DesktopGL loads, by its soname.</summary>
	[DllImport("libSDL2-2.0.so.0")]
	static extern int SDL_ShowSimpleMessageBox(uint flags, [MarshalAs(UnmanagedType.LPUTF8Str)] string title, [MarshalAs(UnmanagedType.LPUTF8Str)] string message, IntPtr window);

	public static void bgq(double sound) { start(sound, false); }
	public static void PlaySound(double sound) { bgq(sound); }

	/// <summary>sound_loop: one loop per sound; a new call restarts it.</summary>
	public static void bgr(double sound)
	{
		Sound s = soundOf(sound);
		if (s != null && s.Loop != null) audio(() => s.Loop.Stop());
		start(sound, true);
	}

	public static void bgs(double sound)
	{
		Sound s = soundOf(sound);
		if (s == null) return;
		audio(() =>
		{
			foreach (SoundEffectInstance i in s.Playing) i.Dispose();
			s.Playing.Clear();
			s.Loop = null;
		});
	}

	/// <summary>sound_stop_all, the music included.</summary>
	public static void aad()
	{
		for (int i = 0; i < sounds.Count; i++) bgs(i);
	}

	/// <summary>sound_volume: kept for later plays and set on the instances playing now.</summary>
	public static void bez(double sound, double volume)
	{
		Sound s = soundOf(sound);
		if (s == null) return;
		s.Volume = (float)bgh(0, volume, 1);
		audio(() => s.Playing.ForEach(i => i.Volume = s.Volume));
	}

	public static void SetSoundVolume(double sound, double volume) { bez(sound, volume); }

	/// <summary>sound_pan, -1 left to 1 right, kept and set on the instances playing now.</summary>
	public void bfb(double sound, double pan)
	{
		Sound s = soundOf(sound);
		if (s == null) return;
		s.Pan = (float)bgh(-1, pan, 1);
		audio(() => s.Playing.ForEach(i => i.Pan = s.Pan));
	}

	/// <summary>Plays the one-argument load once.</summary>
	public static void bbr(double sound) { bgq(sound); }

	public static void bcm() { Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(PlayerIndex.One); }
}
