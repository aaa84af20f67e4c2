/*
 * Runs a title screen as a state machine on MenuState. Row input in state 0 leads through the 0.5
 * fade into state 1, where selection and confirm are handled. State 2 zooms out and then clears
 * GameState.Width, and states 3 to 3.5 tilt the view up and back. It writes Pitch, sd, ro, rp and
 * FreeMoveMode on SceneBase.va and shares GameState.Height and Width with PlayerController. Render
 * places its pieces from lm, ln, Alpha and the row fields, scaled by ZoomLevel, FadeOut,
 * SlideAmount and FadeIn.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class TitleMenu : SceneBase
{
	public double ZoomLevel;
	public double ZoomSpeed;
	public double CenterX;
	public double CenterY;
	public double MarkerOffset;
	public double IconSize;
	public double PanelHalfSize;
	/// <summary>
	/// State values are 0, 0.5, 0.75, 1, 2, 3, 3.25 and 3.5, set only as literals, so exact
	/// equality tests match them.
	/// </summary>
	public double MenuState;
	public double RowIndex;
	public double SpinAngle;
	public double FadeOut;
	public double IconHalfSize;
	public double SlideAmount;
	/// <summary>
	/// Row 3 is the top row. The lowest row is 1 - PrimaryBinding: 0 when PrimaryBinding is 1,
	/// otherwise 1.
	/// </summary>
	public double SelectedIndex;
	public double RowSpacing;
	public double RowTint;
	public double FadeIn;
	public double TransitionSpeed;
	public double SkipFlag;
	public double InputPressed;
	public Microsoft.Xna.Framework.Color BackdropColor;

	public TitleMenu()
	{
	}

	//Setup
	public override void Initialize()
	{
		// GameState.Radius 1 skips straight to the zoom in state 2 with FadeOut 0 and puts va in
		// free movement. PlayerController's R key sets Radius to 1.
		this.ZoomLevel = 1.0;
		this.ZoomSpeed = 0.0;
		this.MarkerOffset = 67.0;
		this.IconSize = 46.0;
		this.FadeIn = 0.0;
		this.PanelHalfSize = 256.0;
		this.SpinAngle = 90.0;
		this.FadeOut = 1.0;
		this.SlideAmount = 0.0;
		this.SelectedIndex = 3.0;
		this.RowSpacing = 24.0;
		this.IconHalfSize = 32.0;
		this.TransitionSpeed = 20.0;
		this.BackdropColor = SceneBase.bbp(80.0, 80.0, 80.0);
		this.MenuState = 0.0;
		this.SkipFlag = 0.0;
		if (GameState.Radius == 1.0)
		{
			this.MenuState = 2.0;
			this.ZoomSpeed = -0.02;
			this.FadeOut = 0.0;
			GameState.HistoryA.ch(1.0, 1.0);
			SceneBase.va.FreeMoveMode = 1.0;
			GameState.Lives = 0.0;
			return;
		}
		// GameState.Mass 1 places va at the same spot as PlayerController's Q key and sets Width
		// 1, which holds the player's updates.
		if (GameState.Mass == 1.0)
		{
			SceneBase.va.sd = 147.0;
			SceneBase.va.Pitch = -8.0;
			SceneBase.va.ro = 3748.0;
			SceneBase.va.rp = 3327.0;
			GameState.Height = 45.0;
			GameState.Width = 1.0;
			bbh();
		}
	}

	public override void __n2fa190ecab0491ca03aca394()
	{
		if (this.MenuState == 0.0)
		{
			// SpinAngle grows 2 × HalfValue per update and wraps above 360. Render multiplies a
			// value derived from it by FadeOut.
			this.SpinAngle += GameState.HalfValue * 2.0;
			if (this.SpinAngle > 360.0)
			{
				this.SpinAngle -= 360.0;
			}
			// Any of rows 0 to 3 that zf reports stores its index in Buffer entry 0 and starts the
			// fade.
			this.RowIndex = 0.0;
			while (this.RowIndex < 4.0)
			{
				if ((bool)SceneBase.zf(-(this.RowIndex + 1.0), StringTable.azv(1422432078), 1.0))
				{
					GameState.Buffer.ch(0.0, this.RowIndex);
					this.MenuState = 0.5;
					SceneBase.bgq(GameState.HistoryH.ch(4.0));
				}
				this.RowIndex++;
			}
			return;
		}
		if (this.MenuState == 0.5)
		{
			// Leaves state 0.5 only when FadeOut is exactly 0, va.Pitch exactly 0 and SlideAmount
			// exactly 1. With TransitionSpeed 20 at HalfValue 1, the fade and slide take 20
			// updates.
			this.FadeOut = SceneBase.bgh(0.0, this.FadeOut - GameState.HalfValue / this.TransitionSpeed, 1.0);
			SceneBase.va.Pitch = SceneBase.bgh(-89.0, SceneBase.va.Pitch + GameState.HalfValue, 0.0);
			this.SlideAmount = SceneBase.bgh(0.0, this.SlideAmount + GameState.HalfValue / this.TransitionSpeed, 1.0);
			if (this.FadeOut == 0.0 && SceneBase.va.Pitch == 0.0 && this.SlideAmount == 1.0)
			{
				this.MenuState = 1.0;
				return;
			}
		}
		else if (this.MenuState == 0.75)
		{
			this.SlideAmount = SceneBase.bgh(0.0, this.SlideAmount + GameState.HalfValue / this.TransitionSpeed, 1.0);
			if (this.SlideAmount == 1.0)
			{
				this.MenuState = 1.0;
				return;
			}
		}
		else if (this.MenuState == 1.0)
		{
			SceneBase.beg(SceneBase.rc);
			this.InputPressed = 0.0;
			// QuaternaryBinding 0 accepts only the named input; otherwise the ta key, which also
			// moves forward in PlayerController, counts too. Moving down uses tb in the same way.
			if (GameState.QuaternaryBinding == 0)
			{
				if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431263), 1.0))
				{
					this.InputPressed = 1.0;
				}
			}
			else if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431263), 1.0) || (bool)SceneBase.zf(SceneBase.ta, 1.0))
			{
				this.InputPressed = 1.0;
			}
			if (this.InputPressed == 1.0)
			{
				// Moving past an end puts the index back and plays no sound; a move within range
				// plays a HistoryH entry chosen by zv(Jitter).
				this.SelectedIndex--;
				if (this.SelectedIndex < 1.0 - (double)GameState.PrimaryBinding)
				{
					this.SelectedIndex = 1.0 - (double)GameState.PrimaryBinding;
				}
				else
				{
					SceneBase.bgq(GameState.HistoryH.ch(SceneBase.zv(GameState.Jitter)));
				}
			}
			this.InputPressed = 0.0;
			if (GameState.QuaternaryBinding == 0)
			{
				if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431273), 1.0))
				{
					this.InputPressed = 1.0;
				}
			}
			else if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431273), 1.0) || (bool)SceneBase.zf(SceneBase.tb, 1.0))
			{
				this.InputPressed = 1.0;
			}
			if (this.InputPressed == 1.0)
			{
				this.SelectedIndex++;
				if (this.SelectedIndex > 3.0)
				{
					this.SelectedIndex = 3.0;
				}
				else
				{
					SceneBase.bgq(GameState.HistoryH.ch(SceneBase.zv(GameState.Jitter)));
				}
			}
			this.InputPressed = 0.0;
			if (GameState.QuaternaryBinding == 0)
			{
				if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431408), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422432078), 1.0))
				{
					this.InputPressed = 1.0;
				}
			}
			else if ((bool)SceneBase.zf(0.0, StringTable.azv(1422432078), 1.0))
			{
				this.InputPressed = 1.0;
			}
			if (this.InputPressed == 1.0)
			{
				// Row 3 starts the zoom; every confirm then also plays HistoryH entry 4.
				if (this.SelectedIndex == 3.0)
				{
					this.BeginTransition(0.0);
				}
				// With PrimaryBinding 1 there are four rows: 2 calls bcm, 1 opens state 3, and 0
				// calls zi. Otherwise there are three rows: 2 opens state 3 and 1 calls zi.
				if (GameState.PrimaryBinding == 1)
				{
					SceneBase.bgq(GameState.HistoryH.ch(4.0));
					if (this.SelectedIndex == 2.0)
					{
						bcm();
					}
					if (this.SelectedIndex == 1.0)
					{
						this.MenuState = 3.0;
					}
					if (this.SelectedIndex == 0.0)
					{
						SceneBase.zi();
						return;
					}
				}
				else
				{
					SceneBase.bgq(GameState.HistoryH.ch(4.0));
					if (this.SelectedIndex == 2.0)
					{
						this.MenuState = 3.0;
					}
					if (this.SelectedIndex == 1.0)
					{
						SceneBase.zi();
						return;
					}
				}
			}
		}
		else if (this.MenuState == 2.0)
		{
			// ZoomLevel falls by 0.02 per update regardless of HalfValue, and Height follows as 45
			// + 45 × ZoomLevel. From 1 it takes about 50 updates for Height to go from 90 to 45.
			this.SlideAmount = SceneBase.bgh(0.0, this.SlideAmount - GameState.HalfValue / this.TransitionSpeed, 1.0);
			this.ZoomLevel += this.ZoomSpeed;
			GameState.Height = 45.0 + 45.0 * this.ZoomLevel;
			// Once ZoomLevel reaches 0 or below, Height is fixed at 45 and Width cleared, which
			// lets PlayerController's look and movement run.
			if (this.ZoomLevel <= 0.0)
			{
				GameState.Height = 45.0;
				GameState.Width = 0.0;
				bbh();
				return;
			}
		}
		else if (this.MenuState == 3.0)
		{
			// va.Pitch rises 4 × HalfValue per update, about 23 updates from 0 to 89. The state
			// waits for Pitch 89 and SlideAmount 0, while FadeIn grows.
			SceneBase.va.Pitch = SceneBase.bgh(-89.0, SceneBase.va.Pitch + GameState.HalfValue * 4.0, 89.0);
			this.SlideAmount = SceneBase.bgh(0.0, this.SlideAmount - GameState.HalfValue / this.TransitionSpeed, 1.0);
			this.FadeIn = SceneBase.bgh(0.0, this.FadeIn + GameState.HalfValue / this.TransitionSpeed, 1.0);
			if (SceneBase.va.Pitch == 89.0 && this.SlideAmount == 0.0)
			{
				this.MenuState = 3.25;
				return;
			}
		}
		else if (this.MenuState == 3.25)
		{
			// Any of five inputs starts the return.
			if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431408), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431400), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431416), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431392), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422432078), 1.0))
			{
				this.MenuState = 3.5;
				SceneBase.bgq(GameState.HistoryH.ch(4.0));
				return;
			}
		}
		else if (this.MenuState == 3.5)
		{
			// Reverses state 3. FadeIn is not part of the exit test, so it may still be above 0
			// when state 1 resumes.
			SceneBase.va.Pitch = SceneBase.bgh(0.0, SceneBase.va.Pitch - GameState.HalfValue * 4.0, 89.0);
			this.SlideAmount = SceneBase.bgh(0.0, this.SlideAmount + GameState.HalfValue / this.TransitionSpeed, 1.0);
			this.FadeIn = SceneBase.bgh(0.0, this.FadeIn - GameState.HalfValue / this.TransitionSpeed, 1.0);
			if (SceneBase.va.Pitch == 0.0 && this.SlideAmount == 1.0)
			{
				this.MenuState = 1.0;
			}
		}
	}

	/// <summary>
	/// Only code 0 does anything: it starts the same zoom as the Radius path.
	/// </summary>
	public override void BeginTransition(double code)
	{
		if (code == 0.0)
		{
			this.MenuState = 2.0;
			this.ZoomSpeed = -0.02;
		}
	}

	public override void Render()
	{
		SceneBase.zj(this.ZoomLevel);
		this.CenterX = SceneBase.lm / 2.0;
		this.CenterY = SceneBase.ln / 2.0;
		SceneBase.bdx(SceneBase.po);
		// With Alpha 1024 and MarkerOffset 67, the side pieces sit at CenterX - 957 and CenterX +
		// 957 and the middle one at vh.rp + 67. They take xu frames 0, 1 and 2 with colours po, qe
		// and BackdropColor.
		SceneBase.zj(this.CenterX - GameState.Alpha + this.MarkerOffset, this.CenterY + 256.0, 512.0, this.CenterX - GameState.Alpha + this.MarkerOffset, this.CenterY - 256.0, 0.0, SceneBase.zf((double)SceneBase.xu, 0.0), 1.0, 1.0);
		SceneBase.bdx(SceneBase.qe);
		SceneBase.zj(this.CenterX - 256.0, SceneBase.vh.rp + this.MarkerOffset, 512.0, this.CenterX + 256.0, SceneBase.vh.rp + this.MarkerOffset, 0.0, SceneBase.zf((double)SceneBase.xu, 1.0), 1.0, 1.0);
		SceneBase.bdx(this.BackdropColor);
		SceneBase.zj(this.CenterX + GameState.Alpha - this.MarkerOffset, this.CenterY - 256.0, 512.0, this.CenterX + GameState.Alpha - this.MarkerOffset, this.CenterY + 256.0, 0.0, SceneBase.zf((double)SceneBase.xu, 2.0), 1.0, 1.0);
		SceneBase.bdx(SceneBase.qe);
		SceneBase.zj(SceneBase.bce((double)SceneBase.bcw(1.0, this.SpinAngle)) * this.FadeOut);
		// The prompt panel sits at ln / 2 + 800, and its yg frame is picked by QuaternaryBinding.
		this.CenterY = SceneBase.ln / 2.0 + 512.0 + 256.0 + 32.0;
		if (this.SkipFlag == 0.0)
		{
			SceneBase.bdx(SceneBase.po);
			SceneBase.zh(this.CenterX - this.PanelHalfSize, this.CenterY - this.PanelHalfSize, 0.5, this.CenterX + this.PanelHalfSize, this.CenterY + this.PanelHalfSize, 0.5, SceneBase.zf((double)SceneBase.yg, (double)GameState.QuaternaryBinding), 1.0, 1.0);
			SceneBase.bdx(SceneBase.qe);
		}
		SceneBase.zj(this.SlideAmount);
		// Row 3 is placed at ln / 2 + 876 + 72 = ln / 2 + 948, and each lower row is 24 higher up
		// the screen. Row 0 lands at ln / 2 + 876.
		this.CenterY = SceneBase.ln / 2.0 + 512.0 + 256.0 + 96.0 + 16.0 - 4.0;
		this.CenterY += this.RowSpacing * 3.0;
		this.RowIndex = 3.0;
		while (this.RowIndex >= 1.0 - (double)GameState.PrimaryBinding)
		{
			if (this.SelectedIndex == this.RowIndex)
			{
				SceneBase.bdx(SceneBase.qe);
			}
			else
			{
				SceneBase.bdx(SceneBase.po);
			}
			// The frame index is bce(3 - RowIndex), plus 1 for rows below 3 when PrimaryBinding is
			// 0. The selected row uses qe and the others po.
			this.RowTint = SceneBase.bce(3.0 - this.RowIndex);
			if (GameState.PrimaryBinding == 0 && this.RowIndex < 3.0)
			{
				this.RowTint++;
			}
			SceneBase.zh(this.CenterX - this.IconHalfSize, this.CenterY - this.IconHalfSize, 0.5, this.CenterX + this.IconHalfSize, this.CenterY + this.IconHalfSize, 0.5, SceneBase.zf((double)SceneBase.yh, this.RowTint), 1.0, 1.0);
			this.CenterY -= this.RowSpacing;
			this.RowIndex--;
		}
		SceneBase.bdx(SceneBase.qe);
		SceneBase.zj(this.FadeIn);
		// The panel shown in states 3 to 3.5 sits at ln / 2 + 1024 and is 46 each way from its
		// centre.
		this.CenterY = SceneBase.ln / 2.0 + 512.0 + 512.0;
		SceneBase.zh(this.CenterX - this.IconSize, this.CenterY - this.IconSize, 0.5, this.CenterX + this.IconSize, this.CenterY + this.IconSize, 0.5, SceneBase.zf((double)SceneBase.yf, 0.0), 1.0, 1.0);
		SceneBase.bdx(SceneBase.qe);
		SceneBase.zj(1.0);
	}

	public override void ResetState()
	{
		sg = -1.0;
		sj = 0.0;
		sk = 1.0;
		sn = -70.0;
		sm = 0.0;
		si = -1.0;
		sh = -1.0;
		sf = 30.0;
		sl = StringTable.azv(1422431142);
	}
}
