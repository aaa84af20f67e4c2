/*
 * Builds and draws a box of four side faces, each stored as two corner points, with a 20-slot
 * visibility and colour table chosen by event 10. Initialize runs event 0 (geometry) and then
 * event 10 (tables). Restart reruns only event 0, so the hidden faces and colours picked at
 * Initialize stay in place. Events 11, 13 and 14 change shared SceneBase and GameState values.
 * Event 14 also spawns a ring of 24 vp objects, and event 15 reacts to a bdg test.
 */
using Microsoft.Xna.Framework.Graphics;
public sealed class EnemyWave : SpriteActor {
	/// <summary>
	/// Draw uses zoom / 80 times width and times depth as the last two arguments of each face's zj
	/// call; with zoom 2 these are 2/80*1024 = 25.6 each.
	/// </summary>
	public double zoom;
	public double width;
	public double halfWidth;
	public double height;
	public double halfHeight;
	public double paddedWidth;
	public double halfPaddedWidth;
	public double paddedHeight;
	public double halfPaddedHeight;
	public double startZ;
	public double depth;
	public double sway;
	/// <summary>
	/// Number of faces that event 0 has built: 4 once it has run, 0 before. Draw loops only up to
	/// it, so nothing is drawn until event 0 runs.
	/// </summary>
	public double faceCount;
	public double loopIndex;
	public double stepAngle;
	public double cosStep;
	public double sinStep;
	public double segmentTotal;
	public double angleStep;
	public double spawnAngle;
	public double reserveQ;
	public double reserveR;
	public double reserveS;
	public double reserveT;
	public PlanetScene projectile;
	/// <summary>
	/// Indexed per face. Event 10 fills all 20 slots, but Draw reads only the first faceCount.
	/// </summary>
	public ColorBuffer colors = new ColorBuffer();
	/// <summary>
	/// 1 means the face is drawn and 0 means it is skipped. Only event 10 writes this table.
	/// </summary>
	public DoubleBuffer visible = new DoubleBuffer();
	public DoubleBuffer pointAX = new DoubleBuffer();
	public DoubleBuffer pointAY = new DoubleBuffer();
	public DoubleBuffer pointAZ = new DoubleBuffer();
	public DoubleBuffer pointBX = new DoubleBuffer();
	public DoubleBuffer pointBY = new DoubleBuffer();
	public DoubleBuffer pointBZ = new DoubleBuffer();
	public DoubleBuffer faceTexture = new DoubleBuffer();
	public EnemyWave() {
	}
	public override void Initialize() {
		HandleEvent(0d);
		HandleEvent(10d);
	}
	public override void HandleEvent(double eventId) {
		// Every face starts visible with colour po. When Lives is above 0, each face for which
		// bbx(0.5) is true is hidden, and each face for which bbg() is true gets a bbp colour
		// built from three bby(255) values.
		if (eventId == 10d) {
			loopIndex = 0d;
			while (loopIndex < 20d) {
				visible.ch(loopIndex, 1d);
				loopIndex++;
			}
			loopIndex = 0d;
			while (loopIndex < 20d) {
				colors.ce(loopIndex, SceneBase.po);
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
			zoom = 2d;
			rs = 0d;
			width = 1024d;
			halfWidth = width / 2d;
			height = 128d;
			halfHeight = height / 2d;
			paddedWidth = width + 4d;
			halfPaddedWidth = paddedWidth / 2d;
			paddedHeight = height + 4d;
			halfPaddedHeight = paddedHeight / 2d;
			startZ = 0d;
			depth = 1024d;
			// rp starts below half of ln by Alpha plus half the height (64); for example ln 2048
			// and Alpha 256 give 1024 - 256 - 64 = 704.
			ro = SceneBase.lm / 2d;
			rp = SceneBase.ln / 2d - GameState.Alpha - halfHeight;
			// Only when HistoryA slot 1 and ScaleX are both 0 does rp follow va.rp. At or below
			// half of ln, the whole zero-or-negative difference is added. Above it, bce of the
			// difference is added, scaled by sway, which starts at 0.01 and grows with the zi
			// value.
			if (GameState.HistoryA.ch(1d) == 0d && GameState.ScaleX == 0d) {
				if (SceneBase.va.rp <= SceneBase.ln / 2d) {
					rp += SceneBase.va.rp - SceneBase.ln / 2d;
				} else {
					sway = 0.01 + 0.000193359375 * SceneBase.zi(SceneBase.va.rp, 0d, rp, 0d);
					rp += SceneBase.bce(SceneBase.va.rp - SceneBase.ln / 2d) * sway;
				}
			}
			bdg(StringTable.azv(1422431892));
			faceCount = 0d;
			loopIndex = 0d;
			// Builds faces at 0, 90, 180 and 270 degrees. Point A is the bcw/bdi offset at the
			// angle plus the offset at angle - 90, and point B uses angle + 90. A sits at z =
			// depth (1024) and B at z = 0.
			while (loopIndex < 4d) {
				stepAngle = loopIndex * 90d;
				cosStep = SceneBase.bcw(halfWidth, stepAngle);
				sinStep = SceneBase.bdi(halfHeight, stepAngle);
				pointAX.ch(faceCount, cosStep + SceneBase.bcw(halfWidth, stepAngle - 90d));
				pointAY.ch(faceCount, sinStep + SceneBase.bdi(halfHeight, stepAngle - 90d));
				pointAZ.ch(faceCount, depth);
				pointBX.ch(faceCount, cosStep + SceneBase.bcw(halfWidth, stepAngle + 90d));
				pointBY.ch(faceCount, sinStep + SceneBase.bdi(halfHeight, stepAngle + 90d));
				pointBZ.ch(faceCount, 0d);
				faceTexture.ch(faceCount, (double)SceneBase.xn);
				// Each face's two corner points are passed to zf under the same string key that
				// RotatingBarrier and ShieldedTurret use for their faces.
				this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
				faceCount++;
				loopIndex++;
			}
			return;
		}
		// Events 11 and 14 switch off the same set of objects that event 13 switches back on.
		// Event 11 sets vb.IsActive where 13 and 14 set vb.sk.
		if (eventId == 11d) {
			// Before the switch-off, sets Timer and Width to 1 and places va at the centre of lm
			// and ln with Pitch 0. It also gives va.ru[3] the value 30 and sets va.sd to
			// bbs(bby(4)) times 90.
			GameState.Timer = 1d;
			GameState.Width = 1d;
			SceneBase.va.ru[3] = 30d;
			SceneBase.va.ro = SceneBase.lm / 2d;
			SceneBase.va.rp = SceneBase.ln / 2d;
			SceneBase.va.Pitch = 0d;
			SceneBase.va.sd = SceneBase.bbs(SceneBase.bby(4d)) * 90;
			SceneBase.aad();
			SceneBase.bgq(GameState.Offset);
			SceneBase.bgr(GameState.Padding);
			// Every pg entry whose si equals vn.sf gets the same bdg call that this actor makes in
			// event 0 and Restart.
			for (int i = 0; i < SceneBase.pg.Count; i++) {
				if (SceneBase.pg[i].si == SceneBase.vn.sf) {
					SceneBase.pg[i].bdg(StringTable.azv(1422431892));
				}
			}
			SceneBase.vb.IsActive = 1d;
			SceneBase.vk.sk = 0d;
			SceneBase.vh.sk = 0d;
			SceneBase.vv.sk = 0d;
			SceneBase.vy.sk = 0d;
			SceneBase.wd.sk = 0d;
			SceneBase.vi.sk = 0d;
			for (int i = 0; i < SceneBase.pg.Count; i++) {
				if (SceneBase.pg[i].si == SceneBase.wf.sf) {
					SceneBase.pg[i].sk = 0d;
				}
			}
			SceneBase.wc.sk = 0d;
			SceneBase.wi.sk = 0d;
			return;
		}
		if (eventId == 13d) {
			// Sets va to Pitch 89, BaseSpeed 4, FreeMoveMode 0, IsRetracting 1 and rs 5120. va.rp
			// goes Alpha past half of ln, while event 0 puts this actor's rp Alpha below it.
			SceneBase.bbr(GameState.Cooldown);
			SceneBase.bgs(GameState.Padding);
			SceneBase.bgr(GameState.Charge);
			SceneBase.va.Pitch = 89d;
			SceneBase.va.BaseSpeed = 4d;
			SceneBase.va.FreeMoveMode = 0d;
			SceneBase.va.IsRetracting = 1d;
			SceneBase.va.rs = 5120d;
			SceneBase.va.sd = 90d;
			SceneBase.va.ro = SceneBase.lm / 2d;
			SceneBase.va.rp = SceneBase.ln / 2d + GameState.Alpha;
			SceneBase.va.ShakeAmount = 1d;
			SceneBase.vb.sk = 1d;
			SceneBase.vk.sk = 1d;
			SceneBase.vh.sk = 1d;
			SceneBase.vv.sk = 1d;
			SceneBase.vy.sk = 1d;
			SceneBase.wd.sk = 1d;
			SceneBase.vi.sk = 1d;
			SceneBase.wc.sk = 1d;
			SceneBase.wi.sk = 1d;
			SceneBase.zf((SceneBase)SceneBase.vr, (Binding)0d);
			SceneBase.zf((SceneBase)SceneBase.vs, (Binding)0d);
			SceneBase.zf((SceneBase)SceneBase.vp, (Binding)1d);
			return;
		}
		if (eventId == 14d) {
			SceneBase.va.ro = SceneBase.lm / 2d;
			SceneBase.va.rp = SceneBase.ln / 2d;
			SceneBase.va.Pitch = 0d;
			SceneBase.va.sd = 90d;
			SceneBase.va.FreeMoveMode = 1d;
			for (int i = 0; i < SceneBase.pg.Count; i++) {
				if (SceneBase.pg[i].si == SceneBase.vn.sf) {
					SceneBase.pg[i].bdg(StringTable.azv(1422431892));
				}
			}
			SceneBase.vb.sk = 0d;
			SceneBase.vk.sk = 0d;
			SceneBase.vh.sk = 0d;
			SceneBase.vv.sk = 0d;
			SceneBase.vy.sk = 0d;
			SceneBase.wd.sk = 0d;
			SceneBase.vi.sk = 0d;
			for (int i = 0; i < SceneBase.pg.Count; i++) {
				if (SceneBase.pg[i].si == SceneBase.wf.sf) {
					SceneBase.pg[i].sk = 0d;
				}
			}
			SceneBase.wc.sk = 0d;
			SceneBase.wi.sk = 0d;
			// One vs and one vr are created at the origin before the ring is spawned.
			SceneBase.zf(0d, 0d, SceneBase.vs);
			SceneBase.zf(0d, 0d, SceneBase.vr);
			// angleStep is 360 / 24 = 15. Each vp gets BaseAngle at the exact multiple, but its
			// placement angle is moved by -2 + bby(4); for index 2 that is 30 - 2 + bby(4). It is
			// placed 4608 units from the lm/ln centre, with rs at -1280 + bby(5120).
			segmentTotal = 24d;
			angleStep = 360d / segmentTotal;
			loopIndex = 0d;
			while (loopIndex < segmentTotal) {
				projectile = SceneBase.zf(0d, 0d, SceneBase.vp);
				spawnAngle = loopIndex * angleStep - 2d + SceneBase.bby(4d);
				projectile.BaseAngle = loopIndex * angleStep;
				projectile.ro = SceneBase.lm / 2d + SceneBase.bcw(4608d, spawnAngle);
				projectile.rp = SceneBase.ln / 2d + SceneBase.bdi(4608d, spawnAngle);
				projectile.rs = -1280d + SceneBase.bby(5120d);
				SceneBase.zf((SceneBase)projectile, 0d);
				// Index 6 is moved after zf has already been called on it at the ring position. It
				// goes to within 256 of (lm/2, ln/2 - 5632), gets rs within 256 of 0, and is
				// marked IsFading.
				if (loopIndex == 6d) {
					projectile.ro = SceneBase.lm / 2d - 256d + SceneBase.bby(512d);
					projectile.rp = SceneBase.ln / 2d - 5632d - 256d + SceneBase.bby(512d);
					projectile.rs = -256d + SceneBase.bby(512d);
					projectile.IsFading = 1d;
				}
				loopIndex++;
			}
			return;
		}
		if (eventId == 15d) {
			// With ScaleX 1, a true bdg result only sets Pan. Otherwise a true result runs event
			// 11 when HistoryA slot 1 is 0, and sets Pan only when that slot is not 0.
			if (GameState.ScaleX == 1d) {
				if ((bool)bdg(StringTable.azv(1422431907))) {
					GameState.Pan = 1d;
					return;
				}
			} else if ((bool)bdg(StringTable.azv(1422431907))) {
				if (GameState.HistoryA.ch(1d) == 0d) {
					HandleEvent(11d);
					return;
				}
				GameState.Pan = 1d;
			}
		}
	}
	public override void Restart() {
		bdg(StringTable.azv(1422431892));
		// Rebuilds geometry only while sk is 1. Event 10 is not rerun, so the visibility and
		// colours keep their Initialize choices.
		if (sk == 1d) {
			HandleEvent(0d);
		}
	}
	public override void Draw() {
		// Faces are drawn relative to ro, rp, rs through zg inside a zh pair. The colour is set
		// before each visibility check and reset to qe at the end, so later draws are not tinted.
		SceneBase.zh();
		SceneBase.zg(ro, rp, rs);
		loopIndex = 0d;
		while (loopIndex < faceCount) {
			SceneBase.bdx(colors.ce(loopIndex));
			if (visible.ch(loopIndex) == 1d) {
				SceneBase.zj(pointAX.ch(loopIndex), pointAY.ch(loopIndex), pointAZ.ch(loopIndex), pointBX.ch(loopIndex), pointBY.ch(loopIndex), pointBZ.ch(loopIndex), SceneBase.zf(faceTexture.ch(loopIndex), 0d), zoom / 80d * width, zoom / 80d * depth);
				// When Radius is 1, face 1 also gets an overlay spanning 32 to -32 in its first
				// coordinate at -(halfHeight + 1) = -65. Its texture frame is chosen by ScaleX.
				if (loopIndex == 1d && GameState.Radius == 1d) {
					SceneBase.bdx(SceneBase.qe);
					SceneBase.zj(32d, -(halfHeight + 1d), 128d, -32d, -(halfHeight + 1d), 64d, SceneBase.zf((double)SceneBase.ys, GameState.ScaleX), 1d, 1d);
				}
			}
			loopIndex++;
		}
		SceneBase.bdx(SceneBase.qe);
		SceneBase.zh();
	}
	public override void ResetState() {
		sg = -1d;
		sj = 0d;
		sk = 1d;
		sn = -30d;
		sm = 0d;
		// si is read from vn.sf, so vn must already exist when ResetState runs.
		si = SceneBase.vn.sf;
		sh = -1d;
		sf = 11d;
		sl = StringTable.azv(1422430896);
	}
}
