/*
 * Keeps game settings and runtime values in static fields, so any code can read and write one
 * shared copy without holding an instance. Most fields are doubles or strings left at their
 * defaults (0 or null). A few get explicit starting values, and the buffer fields get fresh
 * DoubleBuffer or SampleBuffer objects once, when the class is first used. Arrays such as Actors,
 * Channels and Cues get fixed lengths, but their slots start empty. Nothing here synchronises
 * access to the fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

public sealed class GameState
{

	public static string Title;
	/// <summary>
	/// Origin and HalfValue are the only doubles given explicit starting values, 0 and 0.5; every
	/// other double starts at 0.
	/// </summary>
	public static double Origin = 0d;
	public static double Gravity;
	public static double Friction;
	public static double Speed;
	public static double Health;
	public static double HalfValue = 0.5;
	public static Color BackgroundColor;
	public static string PlayerName;
	public static string LevelName;
	public static double Score;
	/// <summary>
	/// CurrentScene stays null until some code assigns a scene, so reading its members first throws
	/// NullReferenceException.
	/// </summary>
	public static SceneBase CurrentScene;
	public static double Width;
	public static double Height;
	public static double OffsetX;
	public static double OffsetY;
	public static double Timer;
	public static double Delay;
	public static double Volume;
	public static double Pitch;
	public static double Pan;
	public static double Alpha;
	public static double ScaleX;
	public static double ScaleY;
	public static double RotationAngle;
	public static double PositionX;
	public static double PositionY;
	public static double VelocityX;
	public static double VelocityY;
	public static double AccelX;
	public static double AccelY;
	public static double Mass;
	public static double Radius;
	public static double Lives;
	public static double Level;
	public static double Ammo;
	public static double Energy;
	public static double Armor;
	public static double Damage;
	public static double Range;
	public static double Cooldown;
	public static double Spread;
	public static double Recoil;
	public static double Heat;
	public static double Charge;
	public static double Ramp;
	public static double Bias;
	public static double Threshold;
	public static double Limit;
	public static double Margin;
	public static double Padding;
	public static double Offset;
	public static double Gain;
	public static double Decay;
	public static double Attack;
	public static double Release;
	public static double Sustain;
	public static double Hold;
	public static double Fade;
	public static double Wobble;
	public static double Jitter;
	public static double Drift;
	public static double Turn;
	public static double Lift;
	public static double Drag;
	public static double Weight;
	public static double Density;
	public static double Stiffness;
	public static double Damping;
	public static double Elasticity;
	public static double Bounce;
	public static double Shake;
	public static double Flash;
	public static double Pulse;
	public static double Wave;
	public static double Phase;
	public static double Frequency;
	public static double Amplitude;
	public static double Tempo;
	public static double Beat;
	public static double Rhythm;
	public static double Echo;
	public static double Reverb;
	public static double Dryness;
	public static double Wetness;
	public static double Feedback;
	public static double Bandwidth;
	public static double Resonance;
	/// <summary>
	/// Each History field gets its own 500-sample DoubleBuffer, so writing to one does not change
	/// another.
	/// </summary>
	public static DoubleBuffer HistoryA = new DoubleBuffer();
	public static DoubleBuffer HistoryB = new DoubleBuffer();
	public static DoubleBuffer HistoryC = new DoubleBuffer();
	public static DoubleBuffer HistoryD = new DoubleBuffer();
	public static DoubleBuffer HistoryE = new DoubleBuffer();
	public static DoubleBuffer HistoryF = new DoubleBuffer();
	public static DoubleBuffer HistoryG = new DoubleBuffer();
	public static DoubleBuffer HistoryH = new DoubleBuffer();
	public static double Checkpoint;
	public static double Distance;
	public static double Progress;
	public static double Rank;
	public static double Multiplier;
	public static double Combo;
	public static double Bonus;
	public static double Penalty;
	public static double Reward;
	public static double Coins;
	public static double Experience;
	public static double Stamina;
	public static double Mana;
	public static double Hunger;
	public static double Thirst;
	public static double Fatigue;
	public static double Morale;
	public static double Sanity;
	/// <summary>
	/// Each layer is a separate SampleBuffer of 500 values, all zero at start.
	/// </summary>
	public static SampleBuffer LayerA = new SampleBuffer();
	public static SampleBuffer LayerB = new SampleBuffer();
	public static string Caption;
	public static string Subtitle;
	public static bool IsPaused = false;
	public static DoubleBuffer Buffer = new DoubleBuffer();
	/// <summary>
	/// KeyBindings has 4 rows of 20 entries; unset entries hold Keys.None, the enum's zero value.
	/// </summary>
	public static Keys[,] KeyBindings = new Keys[4, 20];
	/// <summary>
	/// All 64 Channels slots start null; each needs a DoubleBuffer assigned before Get or Set is
	/// called on it.
	/// </summary>
	public static DoubleBuffer[] Channels = new DoubleBuffer[64];
	/// <summary>
	/// All 64 Actors slots start null until filled.
	/// </summary>
	public static Actor[] Actors = new Actor[64];
	public static int ActiveCount = 0;
	/// <summary>
	/// SelectedIndex starts at -1, which is outside every array's index range, so using it
	/// unchecked as an index into Actors or Cues throws IndexOutOfRangeException.
	/// </summary>
	public static int SelectedIndex = -1;
	/// <summary>
	/// Cues and Labels share length 48, so one index in the range 0 to 47 is valid for both.
	/// </summary>
	public static Cue[] Cues = new Cue[48];
	public static string[] Labels = new string[48];
	public static Binding PrimaryBinding;
	public static Binding SecondaryBinding;
	public static Binding TertiaryBinding;
	public static Binding QuaternaryBinding;
	public static Binding QuinaryBinding;
	public static Binding SenaryBinding;
	public static double Left;
	public static double Right;
	public static double Top;
	public static double Bottom;
	public static double Depth;
	public static double Elapsed;
	/// <summary>
	/// Every field is static, so creating an instance changes nothing and holds no state of its
	/// own.
	/// </summary>
	public GameState()
	{
	}
}
