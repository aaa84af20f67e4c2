/*
 * Builds and draws a 128 by 1024 panel at lm/2 - Alpha - 64, whose four faces rise and fall with
 * liftHeight, plus a beam marker placed by an orbit and turned toward va. Initialize sets the
 * sizes and ro/rp and spawns a vy. When Radius is 0 it also places four vx gates, then runs events
 * 0 and 10. Update advances the orbit and reruns event 0 unless sk is 0 or vk.blocking is 1, so
 * liftHeight moves toward targetLift on each call. When liftHeight reaches 4, the activated latch
 * fires once.
 */
using Microsoft.Xna.Framework.Graphics;
public sealed class ShieldedTurret : SpriteActor {
	public double glowPulse;
	public double spinAngle;
	public double spinSpeed;
	public double orbitY;
	public double orbitX;
	public double panelWidth;
	public double halfPanel;
	public double sideLength;
	public double halfSide;
	public double liftHeight;
	public double previousLift;
	/// <summary>
	/// Ensures zf(vy, 0) in event 0 happens only the first time liftHeight reaches 4.
	/// </summary>
	public double activated;
	public double targetLift;
	public double reserveR;
	public double brightness;
	public double paddedWidth;
	public double halfPaddedWidth;
	public double paddedSide;
	public double halfPaddedSide;
	public double flash;
	public double faceCount;
	public double loopIndex;
	public double angle;
	public double cosAngle;
	public double sinAngle;
	public double beamTargetX;
	public double beamTargetY;
	public double beamHeight;
	public double aimAngle;
	public double beamHalf;
	public double reserveI;
	public double reserveJ;
	public double reserveK;
	public double reserveL;
	public double pulseOffset;
	public InputController gate;
	public ColorBuffer colors = new ColorBuffer();
	public DoubleBuffer visible = new DoubleBuffer();
	public DoubleBuffer pointAX = new DoubleBuffer();
	public DoubleBuffer pointAY = new DoubleBuffer();
	public DoubleBuffer pointZ = new DoubleBuffer();
	public DoubleBuffer pointBX = new DoubleBuffer();
	public DoubleBuffer pointBY = new DoubleBuffer();
	public DoubleBuffer pointBZ = new DoubleBuffer();
	public DoubleBuffer faceTexture = new DoubleBuffer();
	public DoubleBuffer faceShade = new DoubleBuffer();
	public ShieldedTurret() {
	}
	public override void Initialize() {
		glowPulse = 0d;
		activated = 0d;
		spinAngle = 0d;
		spinSpeed = 1d;
		orbitY = 672d;
		orbitX = 128d;
		GameState.Pulse = -100d;
		GameState.ScaleX = 0d;
		panelWidth = 128d;
		halfPanel = panelWidth / 2d;
		sideLength = 1024d;
		halfSide = sideLength / 2d;
		liftHeight = 1024d;
		previousLift = liftHeight;
		targetLift = liftHeight;
		ro = SceneBase.lm / 2d - GameState.Alpha - halfPanel;
		rp = SceneBase.ln / 2d;
		SceneBase.zf(SceneBase.lm / 2d, SceneBase.ln / 2d, SceneBase.vy);
		if (GameState.Radius == 0d) {
			reserveR = 512d;
			// Each gate sits on one side of the panel, with its LastX or LastY reserveR (512)
			// further out on that side. LastSlot runs 0 to 3 for the +ro, -rp, -ro and +rp sides.
			// gate ends up holding only the last one created.
			gate = SceneBase.zf(ro + halfPanel, rp, SceneBase.vx);
			gate.LastX = gate.ro + reserveR;
			gate.LastY = rp;
			gate.LastSlot = 0d;
			gate = SceneBase.zf(ro, rp - halfSide, SceneBase.vx);
			gate.LastY = gate.rp - reserveR;
			gate.LastX = ro;
			gate.LastSlot = 1d;
			gate = SceneBase.zf(ro - halfPanel, rp, SceneBase.vx);
			gate.LastX = gate.ro - reserveR;
			gate.LastY = rp;
			gate.LastSlot = 2d;
			gate = SceneBase.zf(ro, rp + halfSide, SceneBase.vx);
			gate.LastY = gate.rp + reserveR;
			gate.LastX = ro;
			gate.LastSlot = 3d;
		}
		HandleEvent(0d);
		HandleEvent(10d);
	}
	/// <summary>
	/// Signal 0 clears Width and ScaleX, which the beam and spin checks read, and sets va.sd to 90
	/// and va.Pitch to 0.
	/// </summary>
	public override void HandleSignal(double signal) {
		if (signal == 0d) {
			SceneBase.zf((SceneBase)SceneBase.vb, 3d);
			GameState.Width = 0d;
			GameState.ScaleX = 0d;
			SceneBase.va.sd = 90d;
			SceneBase.va.Pitch = 0d;
			return;
		}
		if (signal == 1d) {
			GameState.Weight = GameState.AccelY;
		}
	}
	public override void Tick() {
	}
	public override void Update() {
		// spinAngle grows by spinSpeed times HalfValue per call. The beam target is ro, rp offset
		// by bcw(128, spinAngle) and bdi(672, spinAngle). It is frozen while Level, HistoryA slot
		// 2 or ScaleX is nonzero.
		if (GameState.Level == 0d && GameState.HistoryA.ch(2d) == 0d && GameState.ScaleX == 0d) {
			spinAngle += spinSpeed * GameState.HalfValue;
			beamTargetX = ro + SceneBase.bcw(orbitX, spinAngle);
			beamTargetY = rp + SceneBase.bdi(orbitY, spinAngle);
		}
		bdg(StringTable.azv(1422431892));
		if (sk == 0d || SceneBase.vk.blocking == 1d) {
			return;
		}
		HandleEvent(0d);
	}
	public override void HandleEvent(double eventId) {
		if (eventId == 10d) {
			loopIndex = 0d;
			while (loopIndex < 20d) {
				visible.ch(loopIndex, 1d);
				loopIndex++;
			}
			loopIndex = 0d;
			while (loopIndex < 20d) {
				colors.ce(loopIndex, SceneBase.qe);
				loopIndex++;
			}
			if (GameState.Lives > 0d) {
				loopIndex = 0d;
				while (loopIndex < 20d) {
					if (SceneBase.bbx(0.5)) {
						visible.ch(loopIndex, 0d);
					}
					loopIndex++;
				}
				loopIndex = 0d;
				while (loopIndex < 20d) {
					if (SceneBase.bbg()) {
						colors.ce(loopIndex, SceneBase.bbp(SceneBase.bby(255d), SceneBase.bby(255d), SceneBase.bby(255d)));
					}
					loopIndex++;
				}
			}
		}
		if (eventId == 0d) {
			brightness = 2d;
			rs = 0d;
			paddedWidth = panelWidth + 4d;
			halfPaddedWidth = paddedWidth / 2d;
			paddedSide = sideLength + 4d;
			halfPaddedSide = paddedSide / 2d;
			flash = 0d;
			previousLift = liftHeight;
			// zl moves liftHeight toward targetLift using 16, and bgh then bounds it to 4..2560.
			// Any change from previousLift calls bgm.
			liftHeight = SceneBase.zl(liftHeight, targetLift, 16d);
			liftHeight = SceneBase.bgh(4d, liftHeight, 2560d);
			if (liftHeight != previousLift) {
				SceneBase.bgm(0d, 0.25, 0.25);
			}
			if (liftHeight == 4d && activated == 0d) {
				activated = 1d;
				SceneBase.zf((SceneBase)SceneBase.vy, 0d);
			}
			bdg(StringTable.azv(1422431892));
			faceCount = 0d;
			loopIndex = 0d;
			while (loopIndex < 4d) {
				angle = loopIndex * 90d;
				cosAngle = SceneBase.bcw(halfPanel, angle);
				sinAngle = SceneBase.bdi(halfSide, angle);
				pointAX.ch(faceCount, cosAngle + SceneBase.bcw(halfPanel, angle - 90d));
				pointAY.ch(faceCount, sinAngle + SceneBase.bdi(halfSide, angle - 90d));
				pointZ.ch(faceCount, liftHeight);
				pointBX.ch(faceCount, cosAngle + SceneBase.bcw(halfPanel, angle + 90d));
				pointBY.ch(faceCount, sinAngle + SceneBase.bdi(halfSide, angle + 90d));
				pointBZ.ch(faceCount, 0d);
				faceTexture.ch(faceCount, (double)SceneBase.xs);
				faceShade.ch(faceCount, SceneBase.zi(pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount)));
				// Faces are registered with zf only while liftHeight is not at its lower bound of
				// 4, so a fully lowered panel registers none.
				if (liftHeight != 4d) {
					this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
				}
				faceCount++;
				loopIndex++;
			}
			return;
		}
		if (eventId == 15d && (bool)bdg(StringTable.azv(1422431907))) {
			GameState.Pan = 1d;
		}
	}
	public override void Draw() {
		// Draws nothing under the same vk.blocking condition that makes Update skip rebuilding.
		if (SceneBase.vk.blocking == 1d) {
			return;
		}
		SceneBase.zh();
		SceneBase.zg(ro, rp, liftHeight);
		// Table slot 4 colours the top cap at liftHeight and slot 5 the beam marker, while slots 0
		// to 3 are the faces. The cap texture scale is 2/256*128 = 1 by 2/256*1024 = 8.
		SceneBase.bdx(colors.ce(4d));
		if (visible.ch(4d) == 1d) {
			SceneBase.zh(-halfPanel, -halfSide, 0d, halfPanel, halfSide, 0d, SceneBase.zf((double)SceneBase.xs, 0d), brightness / 256d * panelWidth, brightness / 256d * sideLength);
		}
		loopIndex = 0d;
		while (loopIndex < faceCount) {
			SceneBase.zh();
			// Faces use z 0 and 1 in their points, and each face's pointZ value goes to zf(1, 1,
			// …) before the zg offset.
			SceneBase.zf(1d, 1d, pointZ.ch(loopIndex));
			SceneBase.zg(ro, rp, rs);
			SceneBase.bdx(colors.ce(loopIndex));
			if (visible.ch(loopIndex) == 1d) {
				SceneBase.zj(pointAX.ch(loopIndex), pointAY.ch(loopIndex), 0d, pointBX.ch(loopIndex), pointBY.ch(loopIndex), 1d, SceneBase.zf(faceTexture.ch(loopIndex), 0d), brightness / 256d * faceShade.ch(loopIndex), brightness / 256d * 256d);
			}
			loopIndex++;
		}
		SceneBase.zh();
		// A positive glowPulse drops by 0.05 per Draw, clamped to 0..1, and draws a po overlay
		// grown by bce(glowPulse - 1) * 256. A negative one rises by 0.05 toward 0 and draws with
		// qe. For example 0.5 becomes 0.45 with growth bce(-0.55) * 256.
		if (glowPulse > 0d) {
			glowPulse = SceneBase.bgh(0d, glowPulse - 0.05, 1d);
			pulseOffset = SceneBase.bce(glowPulse - 1d) * 256d;
			SceneBase.zj(glowPulse);
			SceneBase.bdx(SceneBase.po);
			SceneBase.zi(ro - halfPanel - pulseOffset, rp - halfSide - pulseOffset, 1d, ro + halfPanel + pulseOffset, rp + halfSide + pulseOffset, 1d, SceneBase.zf((double)SceneBase.xn, 0d), 1d, 1d);
		}
		if (glowPulse < 0d) {
			glowPulse = SceneBase.bgh(-1d, glowPulse + 0.05, 0d);
			pulseOffset = SceneBase.bce(glowPulse) * 256d;
			SceneBase.zj(SceneBase.bce(SceneBase.bce(glowPulse) - 1d));
			SceneBase.bdx(SceneBase.qe);
			SceneBase.zi(ro - halfPanel - pulseOffset, rp - halfSide - pulseOffset, 1d, ro + halfPanel + pulseOffset, rp + halfSide + pulseOffset, 1d, SceneBase.zf((double)SceneBase.xn, 0d), 1d, 1d);
		}
		SceneBase.zj(1d);
		SceneBase.bdx(SceneBase.qe);
		// The marker is drawn only while HistoryA slot 2 and ScaleX are 0. It uses height 64 and
		// is turned with bdz and bgg toward va. zj gets 0.00048828125 (1/2048) times bce(2048 -
		// zh(2048, distance)).
		if (GameState.HistoryA.ch(2d) == 0d && GameState.ScaleX == 0d) {
			beamHeight = 64d;
			aimAngle = SceneBase.bdz(SceneBase.va.ro, SceneBase.va.rp, beamTargetX, beamTargetY);
			SceneBase.zj(0.00048828125 * SceneBase.bce(2048d - SceneBase.zh(2048d, SceneBase.zi(beamTargetX, beamTargetY, SceneBase.va.ro, SceneBase.va.rp))));
			beamHalf = 32d;
			SceneBase.zh();
			SceneBase.zf(SceneBase.bgg(SceneBase.va.ro, SceneBase.va.rp, SceneBase.va.rs, beamTargetX, beamTargetY, beamHeight) - 90d);
			SceneBase.zh(aimAngle + 90d);
			SceneBase.zg(beamTargetX, beamTargetY, beamHeight);
			SceneBase.bdx(colors.ce(5d));
			if (visible.ch(5d) == 1d) {
				SceneBase.zj(-beamHalf, 0d, beamHalf, beamHalf, 0d, -beamHalf, SceneBase.zf((double)SceneBase.yd, 0d), 1d, 1d);
			}
			SceneBase.zh();
		}
		SceneBase.zj(1d);
		SceneBase.bdx(SceneBase.qe);
	}
	public override void ResetState() {
		sg = -1d;
		sj = 0d;
		sk = 1d;
		sn = -50d;
		sm = 0d;
		si = SceneBase.vn.sf;
		sh = -1d;
		sf = 26d;
		sl = StringTable.azv(1422430836);
	}
}
