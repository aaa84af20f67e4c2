/*
 * Drives a first-person viewpoint held in the inherited fields ro, rp, rs (position) and sd
 * (heading), plus Pitch. Initialize seeds these and many shared GameState values. The per-update
 * method turns keyboard, mouse or stick input into heading, pitch and movement, and tests each new
 * position through CheckCollision. It then advances the sway, bob and breath counters that Render
 * turns into an eye point. GameState.Width works as a gate: at 1 the update skips look, movement,
 * collision and animation until event 0 or 3 clears it. When GameState.QuinaryBinding is 1, extra
 * key handlers run and a status string is built into SceneBase.lk.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class PlayerController : SceneBase
{
	public double BobBoost;
	public double BaseSpeed;
	public double CurrentSpeed;
	/// <summary>
	/// Flags in this class are doubles holding 0 or 1. FreeMoveMode 1 moves along the full
	/// heading-and-pitch direction and changes rs. FreeMoveMode 0 walks with bdk and animates sway
	/// and bob.
	/// </summary>
	public double FreeMoveMode;
	public double IsRetracting;
	public double ViewDistance;
	public double SwayRoll;
	public double SwayPitch;
	public double SwayTimer;
	public double SwayDirection;
	public double SwaySpeed;
	public double LoadDistance;
	public double HeadbobRange;
	public double BreathOffset;
	public double BreathPhase;
	public double BreathRate;
	public double CanPlayStep;
	public double BreathAmplitude;
	public double BobOffset;
	public double BobLimit;
	public double BobDirection;
	public double BobSpeed;
	public double PrevStickX;
	public double PrevStickY;
	public double StickX;
	public double StickY;
	public double MoveX;
	public double MoveY;
	public double MoveAngle;
	public double MoveAmount;
	public double StrafeScale;
	public double MovedThisFrame;
	public double PrevX;
	public double PrevY;
	public double TurnAngle;
	public double ForwardInput;
	public double StrafeInput;
	public double StepX;
	public double StepY;
	public double SavedX;
	public double SavedY;
	/// <summary>
	/// Shared scratch counter: it indexes each loop below and also holds the HistoryB index picked
	/// for a footstep sound.
	/// </summary>
	public double LoopIndex;
	public double FireFlash;
	public double ShakeAmount;
	/// <summary>
	/// Index 0 to 2 into HistoryF for the fire key, advanced by one on each press.
	/// </summary>
	public double WeaponIndex;
	public double ShotReady;
	public double HitFlag;
	public double Pitch;
	public double MoveSpeed;
	public double SpareValue;
	public double HeadTilt;
	public double HeadSin;
	public double HeadCos;
	public double EyeX;
	public double EyeY;
	public double EyeZ;
	public double EyeDistance;
	public double SavedRate;
	/// <summary>
	/// Number of times Initialize repeats each bdj call.
	/// </summary>
	public double FrameCount = 120.0;

	public PlayerController()
	{
	}

	public override void Initialize()
	{
		//run once
		SceneBase.lk = StringTable.azv(1422433177);
		// lk starts as one string and is replaced by another when PrimaryBinding is true.
		if ((bool)GameState.PrimaryBinding)
		{
			SceneBase.lk = StringTable.azv(1422433196);
		}
		SceneBase.aad();
		// Zeroes HistoryA entries 0 to 3. In the update, the number keys 7 to 9 toggle entries 0
		// to 2.
		this.LoopIndex = 0.0;
		while (this.LoopIndex < 4.0)
		{
			GameState.HistoryA.ch(this.LoopIndex, 0.0);
			this.LoopIndex++;
		}
		GameState.Alpha = 1024.0;
		GameState.ScaleX = 0.0;
		GameState.Ammo = 0.0;
		this.LoopIndex = 0.0;
		while (this.LoopIndex < 4.0)
		{
			GameState.HistoryA.ch(this.LoopIndex, 0.0);
			this.LoopIndex++;
		}
		GameState.Energy = SceneBase.bbs(SceneBase.bby(3.0));
		GameState.Timer = 0.0;
		GameState.PositionY = 0.0;
		GameState.VelocityX = 0.0;
		GameState.AccelX = 100.0;
		GameState.Lives = 0.0;
		GameState.Level = 0.0;
		GameState.PlayerName = string.Empty;
		GameState.LevelName = string.Empty;
		GameState.Weight = 0.0;
		GameState.Stiffness = 0.0;
		GameState.Pitch = 0.0;
		GameState.Timer = 0.0;
		GameState.Delay = 1.0;
		GameState.ScaleY = 0.0;
		GameState.Density = 0.0;
		GameState.Width = 1.0;
		bcj(1.0);
		this.BobBoost = 0.0;
		ro = SceneBase.lm / 2.0;
		// rp adds GameState.Alpha, so Alpha must already be 1024 here; rp starts at ln / 2 + 1024.
		rp = SceneBase.ln / 2.0 + GameState.Alpha;
		GameState.Height = 90.0;
		bay();
		this.zf(1f);
		this.zg(0f);
		SceneBase.bdx(SceneBase.qe);
		GameState.OffsetY = 1.0;
		// rt is the resting height that rs returns to. Render sets rs from rt when walking,
		// retracting stops at rt, and Radius 1 passes rt to zi with rs.
		rs = 54.0;
		rt = rs;
		// Pitch starts at -22, or at 0 when GameState.Radius is 1.
		this.Pitch = -22.0;
		if (GameState.Radius == 1.0)
		{
			this.Pitch = 0.0;
		}
		sd = 90.0;
		// Passes Drift with sd 120 times (FrameCount), then Lift with Pitch 120 times, so sd and
		// Pitch must be set first.
		this.LoopIndex = 0.0;
		while (this.LoopIndex < this.FrameCount)
		{
			SceneBase.bdj(GameState.Drift, sd);
			this.LoopIndex++;
		}
		this.LoopIndex = 0.0;
		while (this.LoopIndex < this.FrameCount)
		{
			SceneBase.bdj(GameState.Lift, this.Pitch);
			this.LoopIndex++;
		}
		// CurrentSpeed keeps the starting speed. Event 0 copies it back into BaseSpeed, undoing
		// the halving done on the third fire press.
		this.BaseSpeed = 10.0;
		this.CurrentSpeed = this.BaseSpeed;
		this.FreeMoveMode = 0.0;
		this.IsRetracting = 0.0;
		this.ViewDistance = 32000.0;
		// The update compares bbf() and bbk() against these same half sizes and then repeats this
		// call, so look offsets are measured from this point.
		bcy(SceneBase.bbl() / 2.0, SceneBase.bcl() / 2.0);
		this.SwayRoll = 0.0;
		this.SwayPitch = 0.0;
		this.SwayTimer = 0.0;
		// Sway moves 6 × HalfValue per update toward ±50, starting in the positive direction.
		this.SwayDirection = 1.0;
		this.SwaySpeed = 6.0;
		this.LoadDistance = 400.0;
		this.HeadbobRange = 128.0;
		this.BreathOffset = 0.0;
		this.BreathPhase = 0.0;
		this.BreathAmplitude = 1.0;
		this.BreathRate = 1.0;
		this.CanPlayStep = 1.0;
		this.BobOffset = 0.0;
		// BobOffset swings between -20 and 20 at 2 × HalfValue per update. Render lowers rs by
		// BobOffset / 10, so by at most 2.
		this.BobLimit = 20.0;
		this.BobDirection = 1.0;
		this.BobSpeed = 2.0;
		this.FireFlash = 0.0;
		this.ShakeAmount = 0.0;
		this.WeaponIndex = 0.0;
		// ShotReady 1 lets sway ends play footstep sounds; the third fire press sets it to 0.
		this.ShotReady = 1.0;
		this.HitFlag = 0.0;
		this.PrevStickX = 0.0;
		this.PrevStickY = 0.0;
	}

	/// <summary>
	/// Codes 0 to 3 each change a few fields; any other code does nothing. Code 0 clears Width so
	/// updates run again, levels Pitch, restores BaseSpeed and heading 90, and places the position
	/// at lm / 2, ln / 2 without the Alpha offset used in Initialize.
	/// </summary>
	public override void __nada03dc77375c8cc78a67a6b(double eventCode)
	{
		if (eventCode == 0.0)
		{
			SceneBase.zf((SceneBase)SceneBase.vb, 3.0);
			SceneBase.zf(0.0, 0.0, SceneBase.vt);
			GameState.Width = 0.0;
			this.Pitch = 0.0;
			this.BaseSpeed = this.CurrentSpeed;
			sd = 90.0;
			ro = SceneBase.lm / 2.0;
			rp = SceneBase.ln / 2.0;
			bez(GameState.Heat, 0.0);
			SceneBase.bgr(GameState.Heat);
			return;
		}
		if (eventCode == 1.0)
		{
			GameState.PlayerName = StringTable.azv(1422433165);
			ru[2] = 10.0;
			return;
		}
		if (eventCode == 2.0)
		{
			GameState.PlayerName = string.Empty;
			return;
		}
		// Code 3 only clears the Width gate.
		if (eventCode == 3.0)
		{
			GameState.Width = 0.0;
		}
	}

	/// <summary>
	/// Calls bgm with -10 on its first argument. The update calls bgm with ShakeAmount / 2 on the
	/// other two while ShakeAmount is positive.
	/// </summary>
	public override void ShakeCamera()
	{
		SceneBase.bgm(-10.0, 0.0, 0.0);
	}

	/// <summary>
	/// Reads input and moves the viewpoint. MoveSpeed is BaseSpeed × HalfValue, so BaseSpeed 10 at
	/// HalfValue 0.5 gives 5 per update.
	/// </summary>
	public override void __n2fa190ecab0491ca03aca394()
	{
		//run once each update
		this.MoveSpeed = this.BaseSpeed * GameState.HalfValue;
		this.Pitch = SceneBase.bgh(-89.0, this.Pitch, 89.0);

		// Extra key handlers, active only when QuinaryBinding is 1.
		if (GameState.QuinaryBinding == 1)
		{
			this.LoopIndex = 0.0;
			while (this.LoopIndex < 5.0)
			{
				// Checks the keys for LoopIndex + 1 and stores index 0 to 4 in wd.Level. Only index
				// 4 also calls zf on wd.
				if ((bool)SceneBase.zh(SceneBase.bdf(SceneBase.bcb(this.LoopIndex + 1.0))))
				{
					SceneBase.wd.Level = this.LoopIndex;
					if (this.LoopIndex == 4.0)
					{
						SceneBase.zf((SceneBase)SceneBase.wd, 1.0);
					}
				}
				this.LoopIndex++;
			}

			// Keys 7, 8 and 9 toggle HistoryA entries 0, 1 and 2 between 0 and 1; for example key
			// 8 flips entry 1. bgj is called with the key before each toggle.
			this.LoopIndex = 7.0;
			while (this.LoopIndex < 10.0)
			{
				if ((bool)SceneBase.zh(SceneBase.bdf(SceneBase.bcb(this.LoopIndex))))
				{
					SceneBase.bgj(SceneBase.bdf(SceneBase.bcb(this.LoopIndex)));
					if (GameState.HistoryA.ch(this.LoopIndex - 7.0) == 0.0)
					{
						GameState.HistoryA.ch(this.LoopIndex - 7.0, 1.0);
					}
					else
					{
						GameState.HistoryA.ch(this.LoopIndex - 7.0, 0.0);
					}
				}
				this.LoopIndex++;
			}

			// Holding sw gives unscaled BaseSpeed. Further down it also makes the CheckCollision
			// result be ignored.
			if ((bool)SceneBase.zh(SceneBase.sw))
			{
				this.MoveSpeed = this.BaseSpeed;
			}
			if ((bool)SceneBase.zh(SceneBase.zf('G')))
			{
				SceneBase.bgj(SceneBase.zf('G'));
				GameState.Weight = 15.0;
			}
			if ((bool)SceneBase.zh(SceneBase.zf('F')))
			{
				SceneBase.bgj(SceneBase.zf('F'));
				SceneBase.bgn(SceneBase.ws);
			}
			if ((bool)SceneBase.zh(SceneBase.zf('I')))
			{
				SceneBase.bgj(SceneBase.zf('I'));
				ro = 2560.0;
				rp = 2560.0;
			}
			if ((bool)SceneBase.zh(SceneBase.zf('O')))
			{
				sd -= 1.5;
			}
			if ((bool)SceneBase.zh(SceneBase.zf('H')))
			{
				SceneBase.bgj(SceneBase.zf('H'));
				SceneBase.zf(0.0, 0.0, SceneBase.wh);
			}
			if ((bool)SceneBase.zh(SceneBase.zf('R')))
			{
				SceneBase.bgj(SceneBase.zf('R'));
				GameState.Radius = 1.0;
				SceneBase.aaa();
			}
			if ((bool)SceneBase.zh(SceneBase.zf('P')))
			{
				SceneBase.bgj(SceneBase.zf('P'));
				SceneBase.zf((SceneBase)SceneBase.vb, 3.0);
			}
			// Q sets the same heading, pitch and position that TitleMenu writes when
			// GameState.Mass is 1.
			if ((bool)SceneBase.zh(SceneBase.zf('Q')))
			{
				sd = 147.0;
				this.Pitch = -8.0;
				ro = 3748.0;
				rp = 3327.0;
				SceneBase.zf((SceneBase)SceneBase.wd, 1.0);
			}
			// Each press plays HistoryF entry 0, 1, 2 in turn. The third press wraps to 0, sets
			// vb.WarpEnabled, stops the sway sound and halves BaseSpeed.
			if ((bool)SceneBase.zh(SceneBase.sz))
			{
				SceneBase.bgj(SceneBase.sz);
				this.FireFlash = 8.0;
				GameState.ScaleY = 1.0;
				SceneBase.bgq(GameState.HistoryF.ch(this.WeaponIndex));
				this.WeaponIndex++;
				if (this.WeaponIndex > 2.0)
				{
					this.WeaponIndex = 0.0;
					SceneBase.vb.WarpEnabled = 1.0;
					this.ShotReady = 0.0;
					this.BaseSpeed /= 2.0;
					SceneBase.bgr(GameState.Ramp);
				}
			}
		}

		// While Width is 1, the update only recentres when bdu() is true and clears the stick
		// memory.
		if (GameState.Width == 1.0)
		{
			if ((bool)SceneBase.bdu())
			{
				bcy(SceneBase.bbl() / 2.0, SceneBase.bcl() / 2.0);
			}
			this.PrevStickX = 0.0;
			this.PrevStickY = 0.0;
		}
		else
		{
			// ScaleY, Timer and Pitch fall by 0.03 × HalfValue per update. At HalfValue 1, a value
			// of 1 takes about 34 updates to reach 0.
			GameState.ScaleY = SceneBase.bgh(0.0, GameState.ScaleY - 0.03 * GameState.HalfValue, 1.0);
			GameState.Timer = SceneBase.bgh(0.0, GameState.Timer - 0.03 * GameState.HalfValue, 1.0);
			GameState.Pitch = SceneBase.bgh(0.0, GameState.Pitch - 0.03 * GameState.HalfValue, 1.0);

			if ((bool)SceneBase.bdu())
			{
				if ((bool)GameState.QuaternaryBinding)
				{
					// With Origin 0, the mouse offset divided by 10 turns the view: a cursor 50
					// right of centre lowers sd by 5. Otherwise W and S change Pitch by 2, and D
					// and A change sd by 5.
					if (GameState.Origin == 0.0)
					{
						sd -= (bbf() - SceneBase.bbl() / 2.0) / 10.0;
						this.Pitch += (bbk() - SceneBase.bcl() / 2.0) / 10.0;
						bcy(SceneBase.bbl() / 2.0, SceneBase.bcl() / 2.0);
					}
					else
					{
						if ((bool)SceneBase.zh(SceneBase.zf('W')))
						{
							this.Pitch -= 2.0;
						}
						if ((bool)SceneBase.zh(SceneBase.zf('S')))
						{
							this.Pitch += 2.0;
						}
						if ((bool)SceneBase.zh(SceneBase.zf('D')))
						{
							sd -= 5.0;
						}
						if ((bool)SceneBase.zh(SceneBase.zf('A')))
						{
							sd += 5.0;
						}
					}
				}
				else
				{
					// Stick path: values within 0.1 of zero are ignored and reset the matching
					// PrevStick memory. PrevStick carries the zi result from one update to the
					// next.
					this.StickX = SceneBase.bga(0.0, StringTable.azv(1422431235));
					this.StickY = SceneBase.bga(0.0, StringTable.azv(1422431245));
					if (this.StickX > 0.1 || this.StickX < -0.1)
					{
						sd -= SceneBase.zi(this.PrevStickX, this.PrevStickX, this.StickX * 4.0);
					}
					else
					{
						this.PrevStickX = 0.0;
					}
					if (this.StickY > 0.1 || this.StickY < -0.1)
					{
						this.Pitch += SceneBase.zi(this.PrevStickY, this.PrevStickY, this.StickY * 4.0);
					}
					else
					{
						this.PrevStickY = 0.0;
					}
					this.PrevStickX = SceneBase.zi(this.PrevStickX, this.PrevStickX, this.StickX * 4.0);
					this.PrevStickY = SceneBase.zi(this.PrevStickY, this.PrevStickY, this.StickY * 4.0);
				}
				// Pitch passes through bgh with -89 and 89 again after input.
				this.Pitch = SceneBase.bgh(-89.0, this.Pitch, 89.0);
			}

			// Lowers rs by 48 × HalfValue per update until it passes rt, then snaps rs to rt. It
			// then clears the retract and shake state, plays Limit and Margin, and sets Width 1,
			// which holds later updates until event 0 or 3.
			if (this.IsRetracting == 1.0)
			{
				rs -= 48.0 * GameState.HalfValue;
				if (rs < rt)
				{
					rs = rt;
					this.IsRetracting = 0.0;
					this.ShakeAmount = 0.0;
					SceneBase.aad();
					SceneBase.bgq(GameState.Limit);
					SceneBase.bgq(GameState.Margin);
					GameState.Timer = 1.0;
					GameState.Width = 1.0;
					ru[0] = 90.0;
					ru[1] = 40.0;
				}
			}

			// Movement flags reset each update. PrevX and PrevY keep the start position so the
			// step can be re-aimed or undone on collision.
			this.MovedThisFrame = 0.0;
			this.ForwardInput = 0.0;
			this.StrafeInput = 0.0;
			this.PrevX = ro;
			this.PrevY = rp;
			//Movement
			if ((bool)GameState.QuaternaryBinding)
			{
				// Forward and back: free mode adds a step along sd and Pitch to ro, rp and rs.
				// Walk mode calls bdk with the heading, or the heading minus 180, and marks the
				// update as moved.
				if ((bool)SceneBase.bgb(0.0, StringTable.azv(1422431263)) || (bool)SceneBase.zi(SceneBase.ta))
				{
					this.ForwardInput = -1.0;
					if (this.FreeMoveMode == 1.0)
					{
						ro += SceneBase.bep((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveSpeed;
						rp += -SceneBase.ber((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveSpeed;
						rs += SceneBase.ber((double)SceneBase.bbt(this.Pitch - 180.0)) * this.MoveSpeed;
					}
					else
					{
						bdk(sd, this.MoveSpeed);
						this.MovedThisFrame = 1.0;
					}
				}
				else if ((bool)SceneBase.bgb(0.0, StringTable.azv(1422431273)) || (bool)SceneBase.zi(SceneBase.tb))
				{
					this.ForwardInput = 1.0;
					if (this.FreeMoveMode == 1.0)
					{
						ro -= SceneBase.bep((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveSpeed;
						rp -= -SceneBase.ber((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveSpeed;
						rs -= SceneBase.ber((double)SceneBase.bbt(this.Pitch - 180.0)) * this.MoveSpeed;
					}
					else
					{
						bdk(sd - 180.0, this.MoveSpeed);
						this.MovedThisFrame = 1.0;
					}
				}
				// Strafing calls bdk at right angles to sd (sd - 270 or sd - 90) at half
				// MoveSpeed.
				if ((bool)SceneBase.bgb(0.0, StringTable.azv(1422431289)) || (bool)SceneBase.zi(SceneBase.tc))
				{
					this.StrafeInput = -1.0;
					bdk(sd - 270.0, this.MoveSpeed / 2.0);
					this.MovedThisFrame = 1.0;
				}
				else if ((bool)SceneBase.bgb(0.0, StringTable.azv(1422431305)) || (bool)SceneBase.zi(SceneBase.td))
				{
					this.StrafeInput = 1.0;
					bdk(sd - 90.0, this.MoveSpeed / 2.0);
					this.MovedThisFrame = 1.0;
				}
				// After up to two bdk calls, bdz takes the angle from PrevX, PrevY to the reached
				// point, restores the start, and moves once along that angle. Forward plus strafe
				// therefore moves MoveSpeed along the combined angle, while strafe alone uses
				// MoveSpeed / 2.
				if (this.FreeMoveMode == 0.0 && this.MovedThisFrame == 1.0)
				{
					this.TurnAngle = SceneBase.bdz(this.PrevX, this.PrevY, ro, rp);
					ro = this.PrevX;
					rp = this.PrevY;
					if (this.ForwardInput == 0.0 && this.StrafeInput != 0.0)
					{
						this.MoveSpeed /= 2.0;
					}
					bdk(this.TurnAngle, this.MoveSpeed);
				}
			}
			else
			{
				// Analog path: MoveX and MoveY come from bga, or from the mouse offset divided by
				// 10 when Origin is 1.
				this.MoveX = SceneBase.bga(0.0, StringTable.azv(1422431461));
				this.MoveY = SceneBase.bga(0.0, StringTable.azv(1422431478));
				if (GameState.Origin == 1.0)
				{
					this.MoveX = (bbf() - SceneBase.bbl() / 2.0) / 10.0;
					this.MoveY = (bbk() - SceneBase.bcl() / 2.0) / 10.0;
					bcy(SceneBase.bbl() / 2.0, SceneBase.bcl() / 2.0);
				}
				this.MoveAngle = SceneBase.zp(90.0, (double)SceneBase.bdz(this.MoveX, this.MoveY, 0.0, 0.0));
				this.MoveAmount = this.MoveSpeed * SceneBase.zi(0.0, 0.0, this.MoveX, this.MoveY);
				// StrafeScale is MoveAmount / 90 × bce(bce(MoveAngle) - 90), negated when
				// bce(MoveAngle) is 90 or more. It only feeds the rs change in free mode.
				if (SceneBase.bce(this.MoveAngle) < 90.0)
				{
					this.StrafeScale = this.MoveAmount / 90.0 * SceneBase.bce(SceneBase.bce(this.MoveAngle) - 90.0);
				}
				else
				{
					this.StrafeScale = -(this.MoveAmount / 90.0) * SceneBase.bce(SceneBase.bce(this.MoveAngle) - 90.0);
				}
				// Input magnitude below 0.1 leaves the position and the moved flag unchanged.
				if (SceneBase.zi(0.0, 0.0, this.MoveX, this.MoveY) > 0.1)
				{
					if (this.FreeMoveMode == 1.0)
					{
						ro += SceneBase.bep((double)SceneBase.bbt(sd + this.MoveAngle)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveAmount;
						rp += -SceneBase.ber((double)SceneBase.bbt(sd + this.MoveAngle)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.MoveAmount;
						rs += SceneBase.ber((double)SceneBase.bbt(this.Pitch - 180.0)) * this.StrafeScale;
					}
					else
					{
						bdk(sd + this.MoveAngle, this.MoveAmount);
						this.MovedThisFrame = 1.0;
					}
				}
				// Same re-aiming as the key path, using MoveAmount as the distance.
				if (this.FreeMoveMode == 0.0 && this.MovedThisFrame == 1.0)
				{
					this.TurnAngle = SceneBase.bdz(this.PrevX, this.PrevY, ro, rp);
					ro = this.PrevX;
					rp = this.PrevY;
					bdk(this.TurnAngle, this.MoveAmount);
				}
			}

			// In free mode rs passes through bgh with -4992 and 4992.
			if (this.FreeMoveMode == 1.0)
			{
				rs = SceneBase.bgh(-4992.0, rs, 4992.0);
			}
			if (GameState.Radius == 1.0)
			{
				rs = SceneBase.zi(rt, rs);
			}

			//level collision
			if (GameState.QuinaryBinding == 1 && (bool)SceneBase.zh(SceneBase.sw))
			{
				// With sw held, CheckCollision still runs and sets Pan and Title, but the position
				// is kept.
				this.CheckCollision(ro, rp);
			}
			else if ((bool)this.CheckCollision(ro, rp))
			{
				ro = this.PrevX;
				rp = this.PrevY;
				this.StepX = SceneBase.bcw(this.MoveSpeed, this.TurnAngle) / 1f;
				this.StepY = SceneBase.bdi(this.MoveSpeed, this.TurnAngle) / 1f;
				this.LoopIndex = 0.0;
				while (this.LoopIndex < 1.0)
				{
					if (this.CheckCollision(ro + this.StepX, rp) == false)
					{
						ro += this.StepX;
					}
					else
					{
						if (!(this.CheckCollision(ro, rp + this.StepY) == false))
						{
							break;
						}
						rp += this.StepY;
					}
					this.LoopIndex++;
				}
			}

			// Without movement, sway and bob ease toward 0 by a fifth of their value times
			// HalfValue per update.
			if (this.MovedThisFrame == 0.0)
			{
				this.SwayPitch = SceneBase.zl(this.SwayPitch, 0.0, this.SwayPitch / 5.0 * GameState.HalfValue);
				this.SwayRoll = SceneBase.zl(this.SwayRoll, 0.0, this.SwayRoll / 5.0 * GameState.HalfValue);
				this.BobOffset = SceneBase.zl(this.BobOffset, 0.0, this.BobOffset / 5.0 * GameState.HalfValue);
			}
			else if (this.FreeMoveMode == 0.0 && this.IsRetracting == 0.0)
			{
				this.SwayPitch += this.SwaySpeed * this.SwayDirection * GameState.HalfValue;
				this.SwayRoll -= this.SwaySpeed * this.SwayDirection * GameState.HalfValue;
				// Sway swings between ±50. Each end sets HitFlag, which plays one sound unless
				// vb.IsActive is 1 or ShotReady is 0.
				if (this.SwayPitch >= 50.0)
				{
					this.SwayRoll = -50.0;
					this.SwayPitch = 50.0;
					this.SwayDirection = -1.0;
					this.HitFlag = 1.0;
				}
				if (this.SwayPitch <= -50.0)
				{
					this.SwayRoll = 50.0;
					this.SwayPitch = -50.0;
					this.SwayDirection = 1.0;
					this.HitFlag = 1.0;
				}
				if (SceneBase.vb.IsActive == 1.0)
				{
					this.HitFlag = 0.0;
				}
				if (this.ShotReady == 1.0 && this.HitFlag == 1.0)
				{
					// vk.touching chooses between the HistoryD and HistoryC sound sets.
					if (SceneBase.vk.touching == 1.0)
					{
						SceneBase.bgq(GameState.HistoryD.ch(SceneBase.zv(GameState.Fade)));
					}
					else
					{
						SceneBase.bgq(GameState.HistoryC.ch(SceneBase.zv(GameState.Fade)));
					}
				}
				this.HitFlag = 0.0;
				// BobOffset reverses at ±BobLimit, snapping to the limit before the direction
				// flips.
				this.BobOffset += this.BobSpeed * this.BobDirection * GameState.HalfValue;
				if (this.BobOffset >= this.BobLimit)
				{
					this.BobOffset = this.BobLimit;
					this.BobDirection = -1.0;
				}
				if (this.BobOffset <= -this.BobLimit)
				{
					this.BobOffset = -this.BobLimit;
					this.BobDirection = 1.0;
				}
			}
			else
			{
				this.SwayPitch = 0.0;
				this.SwayRoll = 0.0;
				this.BobOffset = 0.0;
			}

			// With BobBoost 0 and BreathRate 1 the phase grows 4 per update. The 170 to 190 window
			// of zn(BreathPhase, 360) then lasts about 5 updates of each 90-update cycle.
			this.BreathPhase += (4.0 + 2.0 * this.BobBoost) * GameState.HalfValue * this.BreathRate;

			if (SceneBase.zn(this.BreathPhase, 360.0) > 170.0 && SceneBase.zn(this.BreathPhase, 360.0) < 190.0)
			{
				if (this.IsRetracting == 0.0 && this.FreeMoveMode == 0.0 && SceneBase.vb.IsActive == 0.0 && this.CanPlayStep == 1.0)
				{
					// CanPlayStep drops to 0 inside the window and returns to 1 outside it, so at
					// most one step sound plays per pass.
					this.CanPlayStep = 0.0;
					// Picks a HistoryB entry with zv(Turn), passes it with 0.1 × BreathRate to
					// bez, then plays it.
					this.LoopIndex = SceneBase.zv(GameState.Turn);
					bez(GameState.HistoryB.ch(this.LoopIndex), 0.1 * this.BreathRate);
					SceneBase.bgq(GameState.HistoryB.ch(this.LoopIndex));
				}
			}
			else
			{
				this.CanPlayStep = 1.0;
			}

			// Render subtracts BreathOffset from rt when it sets rs.
			this.BreathOffset = SceneBase.bcw(this.BreathAmplitude, this.BreathPhase);
		}

		if (GameState.QuinaryBinding == 1)
		{
			// SavedRate keeps rg while the status text is built. The later rg -= rg - SavedRate
			// sets rg back to it; for example rg 12 with SavedRate 10 gives 12 - 2 = 10.
			this.SavedRate = SceneBase.rg;
			SceneBase.lk = SceneBase.bcb(SceneBase.bej(ro)) + StringTable.azv(1422431416)
				+ SceneBase.bcb(SceneBase.bej(rp)) + StringTable.azv(1422433220)
				+ SceneBase.bcb(SceneBase.bej(sd)) + StringTable.azv(1422433232)
				+ SceneBase.bcb(SceneBase.bej(this.Pitch)) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433258) + SceneBase.bcb(SceneBase.vi.Progress) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433269) + SceneBase.bcs(SceneBase.qu) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433034) + SceneBase.bcb(GameState.Friction) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433051) + SceneBase.bcb(SceneBase.rg)
				+ StringTable.azv(1422433065) + SceneBase.bcs(SceneBase.bbs(SceneBase.rg / SceneBase.rj)) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433079) + SceneBase.bcs(SceneBase.nh)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.mg / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433258) + SceneBase.bcs(SceneBase.nq)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.mh / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433091) + SceneBase.bcs(SceneBase.mp)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.mj / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433101) + SceneBase.bcs(SceneBase.my)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.mk / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433118) + SceneBase.bcs(SceneBase.nx)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.mi / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433131) + SceneBase.bcs(SceneBase.oe)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.ml / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422433144) + SceneBase.zf(SceneBase.ok / 10000L)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.ol / 10000L)
				+ StringTable.azv(1422433065) + SceneBase.zf(SceneBase.om / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422432398) + SceneBase.zf(SceneBase.rl / 10000L) + StringTable.azv(1422433244);
			SceneBase.lk = SceneBase.lk + StringTable.azv(1422432408) + SceneBase.zf(SceneBase.mn.ElapsedTicks / 10000L);
			SceneBase.rg -= SceneBase.rg - this.SavedRate;
			// Pan and Title are the values left by the last CheckCollision call.
			if (GameState.Pan == 1.0)
			{
				SceneBase.lk = SceneBase.lk + StringTable.azv(1422432431) + GameState.Title;
			}
		}

		if (this.ShakeAmount > 0.0)
		{
			SceneBase.bgm(0.0, this.ShakeAmount / 2.0, this.ShakeAmount / 2.0);
		}

		// FireFlash falls by HalfValue / 5 per update, so the 8 set by a fire press lasts 40
		// updates at HalfValue 1.
		this.FireFlash = SceneBase.bgh(0.0, this.FireFlash - GameState.HalfValue / 5.0, 99.0);
	}

	/// <summary>
	/// Moves ro and rp to x and y, clears Pan, then sends event 15 to each pg object whose si
	/// equals vn.sf. A handler reports a hit by setting Pan to 1, which stops the scan. In
	/// QuinaryBinding mode the hitting object's sl is also stored in Title.
	/// </summary>
	public Binding CheckCollision(double x, double y)
	{
		this.SavedX = ro;
		this.SavedY = rp;
		ro = x;
		rp = y;
		GameState.Pan = 0.0;
		for (int index = 0; index < SceneBase.pg.Count; index++)
		{
			if (SceneBase.pg[index].si == SceneBase.vn.sf)
			{
				SceneBase.pg[index].HandleEvent(15.0);
				if ((bool)GameState.QuinaryBinding && GameState.Pan == 1.0)
				{
					GameState.Title = SceneBase.pg[index].sl;
				}
				if (GameState.Pan == 1.0)
				{
					break;
				}
			}
		}
		// If no handler moved ro or rp, the saved position comes back; if one did, its new
		// position is kept.
		if (x == ro && y == rp)
		{
			ro = this.SavedX;
			rp = this.SavedY;
		}
		if (GameState.Pan == 1.0)
		{
			return (Binding)true;
		}
		return (Binding)false;
	}

	public override void Render()
	{
		// Sway of 50 gives a tilt of 0.015625. Free mode and vb.WarpEnabled hold the head level.
		this.HeadTilt = this.SwayPitch / 3200.0;
		if (this.FreeMoveMode == 1.0 || SceneBase.vb.WarpEnabled == 1.0)
		{
			this.HeadTilt = 0.0;
		}
		// HeadSin and HeadCos come from the tilt and sd - 90 and are passed to zf after the eye
		// point.
		this.HeadSin = SceneBase.bcw(this.HeadTilt, sd - 90.0);
		this.HeadCos = SceneBase.bdi(this.HeadTilt, sd - 90.0);

		// While walking and not retracting, rs is rebuilt on every render: rt 54 with BobOffset 20
		// and BreathOffset 1 gives 54 - 2 - 1 = 51.
		if (this.FreeMoveMode == 0.0 && this.IsRetracting == 0.0)
		{
			rs = rt - this.BobOffset / 10.0 - this.BreathOffset;
		}
		// The eye point lies 100 units from the position along sd and Pitch, using the same
		// direction terms as free movement.
		this.EyeDistance = 100.0;
		this.EyeX = ro + SceneBase.bep((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.EyeDistance;
		this.EyeY = rp + -SceneBase.ber((double)SceneBase.bbt(sd)) * SceneBase.bep((double)SceneBase.bbt(this.Pitch)) * this.EyeDistance;
		this.EyeZ = rs + SceneBase.ber((double)SceneBase.bbt(this.Pitch - 180.0)) * this.EyeDistance;
		// FireFlash and ShakeAmount each shift the eye by bby(value) - value on every axis.
		if (this.FireFlash > 0.0)
		{
			this.EyeX += -this.FireFlash + SceneBase.bby(this.FireFlash);
			this.EyeY += -this.FireFlash + SceneBase.bby(this.FireFlash);
			this.EyeZ += -this.FireFlash + SceneBase.bby(this.FireFlash);
		}
		if (this.ShakeAmount > 0.0)
		{
			this.EyeX += -this.ShakeAmount + SceneBase.bby(this.ShakeAmount);
			this.EyeY += -this.ShakeAmount + SceneBase.bby(this.ShakeAmount);
			this.EyeZ += -this.ShakeAmount + SceneBase.bby(this.ShakeAmount);
		}

		// GameState.Height is set to 90 in Initialize and changed by TitleMenu during its zoom.
		SceneBase.zf(ro, rp, rs, this.EyeX, this.EyeY, this.EyeZ, this.HeadSin, this.HeadCos, 1.0, GameState.Height, GameState.Armor / GameState.Damage, 1.0, this.ViewDistance);
	}

	/// <summary>
	/// Sets the same nine base fields as the other ResetState methods, with this class's values.
	/// </summary>
	public override void ResetState()
	{
		sg = -1.0;
		sj = 0.0;
		sk = 1.0;
		sn = 100.0;
		sm = 0.0;
		si = -1.0;
		sh = SceneBase.xm;
		sf = 1.0;
		sl = StringTable.azv(1422431569);
	}
}
