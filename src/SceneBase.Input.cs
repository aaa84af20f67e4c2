using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Input (keyboard, mouse, pads), the window, and sound.
/// </summary>
public partial class SceneBase
{
	public static Keys ta = Keys.Up, tb = Keys.Down, tc = Keys.Left, td = Keys.Right, tk = Keys.Escape;
	public static Keys sw = Keys.LeftShift, sy = Keys.LeftAlt, sz = Keys.LeftControl, KeySpace = Keys.Space;

	static void pollInput() { }

	public static Keys zf(char c) { return (Keys)char.ToUpperInvariant(c); }
	public static Keys Ord(char c) { return zf(c); }
	public static Keys bdf(string s) { return zf(s[0]); }
	public static Binding zh(Keys key) { return false; }
	public static Binding zi(Keys key) { return zh(key); }
	public static bool KeyboardCheck(Keys key) { return zh(key); }
	public static Binding zf(Keys key, double unused) { return false; }
	public static void bgj(Keys key) { }

	public static Binding zf(double pad, string button, double unused) { return false; }
	public static bool GamepadCheck(double pad, string button, double unused) { return zf(pad, button, unused); }
	public static Binding bgb(double pad, string button) { return false; }
	public static double bga(double pad, string axis) { return 0; }
	public static void bgm(double pad, double left, double right) { }

	public static double bbf() { return 0; }
	public static double bbk() { return 0; }
	public static void bcy(double x, double y) { }
	public static Binding bdu() { return false; }
	public static void zt(double value) { }
	public static void zs(double value) { }

	public static double zf(string file, double kind, double preload) { return 0; }
	public static double zf(string file) { return 0; }
	public static Binding bbb() { return false; }
	public static string bbc() { return string.Empty; }
	public static void beu(string text) { }
	public static void ShowMessage(string title, string text) { }
	public static void bgq(double sound) { }
	public static void PlaySound(double sound) { bgq(sound); }
	public static void bgr(double sound) { }
	public static void bgs(double sound) { }
	public static void aad() { }
	public static void bez(double sound, double volume) { }
	public static void SetSoundVolume(double sound, double volume) { bez(sound, volume); }
	public void bfb(double sound, double pan) { }
	public static void bbr(double sound) { }
	public static void bcm() { Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(PlayerIndex.One); }
}
