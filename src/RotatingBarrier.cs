/*
 * Builds and draws a barrier 128 wide and 1024 high, placed at lm/2 + Alpha + 64. Its faces
 * stretch back by depth (2560) while va is blocked by it, and it sets the Heat volume and Density
 * from va's distance. Each run of event 0 rebuilds the face list and updates the blocking and
 * touching latches, which carry over between runs. Restart runs event 0 while sk is 1. Tick fires
 * event 9 once va leaves the area after event 11 has set phase to 1, and while unguarded it spawns
 * a wm object every 30 ticks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
public sealed class RotatingBarrier : SpriteActor {
	public int segmentIndex;
	/// <summary>
	/// 0 until event 11 sets it to 1; Tick sets it to 2 when it fires event 9, and Tick checks only
	/// while it is 1.
	/// </summary>
	public double phase;
	/// <summary>
	/// Set to 1 the first time va comes within 512 of (ro - depth, rp) while touching. Only
	/// Initialize clears it, so the ru[1] step in event 0 happens at most once per Initialize.
	/// </summary>
	public double hitOnce;
	/// <summary>
	/// Recomputed in event 0: 1 when HistoryA slot 0, ScaleX or Radius is 1. A guarded barrier
	/// builds one full-height front face instead of a low face plus two rim faces, and Tick spawns
	/// no wm objects for it.
	/// </summary>
	public double guarded;
	public double spawnTimer;
	public double touching;
	/// <summary>
	/// Carried over between runs of event 0. touching can become 1 only if blocking was already 1,
	/// so va must first be seen past ro + halfWidth within the height span.
	/// </summary>
	public double blocking;
	public double depth;
	public double sideOffset;
	public double alpha;
	public double height;
	public double width;
	public double halfWidth;
	public double halfHeight;
	public double radius;
	public double rimTop;
	public double rimLow;
	public double faceCount;
	public double angle;
	public double cosOffset;
	public double sinOffset;
	public double volume;
	public double lightLevel;
	public double faceAlpha;
	public double reserveC;
	public double reserveD;
	public double reserveE;
	public double reserveF;
	public double reserveG;
	public double reserveH;
	public double reserveI;
	public double reserveJ;
	public Color tint;
	public DoubleBuffer pointAX = new DoubleBuffer();
	public DoubleBuffer pointAY = new DoubleBuffer();
	public DoubleBuffer pointAZ = new DoubleBuffer();
	public DoubleBuffer pointBX = new DoubleBuffer();
	public DoubleBuffer pointBY = new DoubleBuffer();
	public DoubleBuffer pointBZ = new DoubleBuffer();
	public DoubleBuffer faceShade = new DoubleBuffer();
	public ColorBuffer faceTexture = new ColorBuffer();
	public DoubleBuffer faceVisible = new DoubleBuffer();
	public RotatingBarrier() {
	}
	public override void Initialize() {
		phase = 0d;
		hitOnce = 0d;
		guarded = 0d;
		spawnTimer = 30d;
		touching = 0d;
		blocking = 0d;
		// Heat starts at volume 0 before any distance is measured.
		bez(GameState.Heat, 0d);
		SceneBase.bgr(GameState.Heat);
		tint = SceneBase.bbp(207d, 207d, 207d);
		tint = SceneBase.qe;
		HandleEvent(0d);
		// The vq object is placed from ro, halfWidth and depth, so event 0 has to run first to set
		// them. It sits halfWidth/2 before ro - halfWidth/2 offset when QuinaryBinding is 1, and
		// depth further back otherwise.
		if (GameState.QuinaryBinding == 1) {
			SceneBase.zf(ro - halfWidth / 2d, rp, SceneBase.vq);
		} else {
			SceneBase.zf(ro - depth - halfWidth / 2d, rp, SceneBase.vq);
		}
		HandleEvent(10d);
	}
	public override void HandleSignal(double signal) {
		if (signal == 0d) {
			SceneBase.zf(0d, 0d, SceneBase.wb);
		}
		if (signal == 1d) {
			GameState.Weight = GameState.AccelY;
		}
	}
	public override void Tick() {
		// After phase 1, once va is past ro + halfWidth, leaving the 128-unit band around rp or
		// going 128 beyond that edge moves phase to 2. Event 9 therefore fires only once.
		if (phase == 1d && SceneBase.va.ro > ro + halfWidth) {
			if (SceneBase.va.rp < rp - 128d || SceneBase.va.rp > rp + 128d || SceneBase.va.ro > ro + halfWidth + 128d) {
				phase = 2d;
				HandleEvent(9d);
			}
		}
		// The spawn countdown runs only while unguarded, HistoryA slot 0 and Radius are 0, and sk
		// is 1. Each wm spawns within 64 past the edge and within 128 of rp.
		if (guarded == 0d && GameState.HistoryA.ch(0d) == 0d && GameState.Radius == 0d && sk == 1d) {
			spawnTimer--;
			if (spawnTimer < 0d) {
				spawnTimer = 30d;
				SceneBase.zf(ro + halfWidth + SceneBase.bby(64d), rp - 128d + SceneBase.bby(256d), SceneBase.wm);
			}
		}
	}
	public override void TryCollect() {
		// The Ammo set here is read by Draw as lightLevel for the zf texture call.
		if (GameState.Level == 0d && GameState.Mass == 0d && (bool)SceneBase.zf((SceneBase)SceneBase.vq)) {
			GameState.Ammo = SceneBase.zv(GameState.Drag);
		}
	}
	public override void HandleEvent(double eventId) {
		// Same table setup as the other actors, with qe as the default colour. Draw treats qe as
		// "use tint".
		if (eventId == 10d) {
			segmentIndex = 0;
			while (segmentIndex < 20) {
				faceVisible.ch(segmentIndex, 1d);
				segmentIndex++;
			}
			segmentIndex = 0;
			while (segmentIndex < 20) {
				faceTexture.ce(segmentIndex, SceneBase.qe);
				segmentIndex++;
			}
			if (GameState.Lives > 0d) {
				segmentIndex = 0;
				while (segmentIndex < 20) {
					if (SceneBase.bbx(0.5)) {
						faceVisible.ch(segmentIndex, 0d);
					}
					segmentIndex++;
				}
				segmentIndex = 0;
				while (segmentIndex < 20) {
					if (SceneBase.bbg()) {
						faceTexture.ce(segmentIndex, SceneBase.bbp(SceneBase.bby(255d), SceneBase.bby(255d), SceneBase.bby(255d)));
					}
					segmentIndex++;
				}
			}
		}
		if (eventId == 0d) {
			depth = 2560d;
			sideOffset = 0d;
			alpha = 2d;
			rs = 0d;
			height = 1024d;
			width = 128d;
			halfWidth = width / 2d;
			halfHeight = height / 2d;
			radius = 128d;
			ro = SceneBase.lm / 2d + GameState.Alpha + halfWidth;
			rp = SceneBase.ln / 2d;
			rimTop = 1024d;
			rimLow = 256d;
			faceCount = 0d;
			bdg(StringTable.azv(1422431892));
			guarded = 0d;
			// Any of the three flags makes the barrier guarded, with no priority between them.
			if (GameState.HistoryA.ch(0d) == 1d) {
				guarded = 1d;
			}
			if (GameState.ScaleX == 1d) {
				guarded = 1d;
			}
			if (GameState.Radius == 1d) {
				guarded = 1d;
			}
			angle = 0d;
			cosOffset = SceneBase.bcw(width / 2d, angle);
			sinOffset = SceneBase.bdi(height / 2d, angle);
			pointAX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle - 90d));
			pointAY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle - 90d));
			pointAZ.ch(faceCount, rimTop);
			pointBX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle + 90d));
			pointBY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle + 90d));
			// Unguarded, face 0 spans z 1024 down to rimLow (256) and is not registered with zf.
			// The two rim faces built next cover the gap below it, using radius (128) instead of
			// the half-width.
			if (guarded == 0d) {
				pointBZ.ch(faceCount, rimLow);
			} else {
				pointBZ.ch(faceCount, 0d);
				this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
			}
			faceShade.ch(faceCount, SceneBase.zi(pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount)));
			faceCount++;
			if (guarded == 0d) {
				cosOffset = SceneBase.bcw(width / 2d, angle);
				sinOffset = SceneBase.bdi(height / 2d, angle);
				pointAX.ch(faceCount, cosOffset + SceneBase.bcw(radius, angle + 90d));
				pointAY.ch(faceCount, sinOffset + SceneBase.bdi(radius, angle + 90d));
				pointAZ.ch(faceCount, rimLow);
				pointBX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle + 90d));
				pointBY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle + 90d));
				pointBZ.ch(faceCount, 0d);
				faceShade.ch(faceCount, SceneBase.zi(pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount)));
				this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
				faceCount++;
				cosOffset = SceneBase.bcw(width / 2d, angle);
				sinOffset = SceneBase.bdi(height / 2d, angle);
				pointAX.ch(faceCount, cosOffset + SceneBase.bcw(radius, angle - 90d));
				pointAY.ch(faceCount, sinOffset + SceneBase.bdi(radius, angle - 90d));
				pointAZ.ch(faceCount, rimLow);
				pointBX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle - 90d));
				pointBY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle - 90d));
				pointBZ.ch(faceCount, 0d);
				faceShade.ch(faceCount, SceneBase.zi(pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount)));
				this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
				faceCount++;
			}
			// If va is past ro + halfWidth, blocking records whether va.rp is within halfHeight of
			// rp. Otherwise va counts as touching only when bgf accepts its position against the
			// span that reaches depth beyond ro - halfWidth and blocking was already set. Entering
			// any other way clears both.
			touching = 0d;
			if (SceneBase.va.ro > ro + halfWidth) {
				if (SceneBase.va.rp > rp - halfHeight && SceneBase.va.rp < rp + halfHeight) {
					blocking = 1d;
				} else {
					blocking = 0d;
				}
			} else if ((bool)SceneBase.bgf(SceneBase.va.ro, SceneBase.va.rp, ro - halfWidth - depth, rp - halfHeight, ro + halfWidth, rp + halfHeight) && blocking == 1d) {
				touching = 1d;
			} else {
				blocking = 0d;
				touching = 0d;
			}
			blocking = SceneBase.zi(touching, blocking);
			if (GameState.Radius == 1d) {
				blocking = 0d;
			}
			// Faces for 90, 180 and 270 degrees are full height; angle 0 was built above. While
			// blocking, the 180 face has both X points moved back by depth, and the 90 and 270
			// faces each have one point moved back, so the sides follow the stretched box.
			segmentIndex = 1;
			while (segmentIndex < 4) {
				angle = segmentIndex * 90;
				cosOffset = SceneBase.bcw(width / 2d, angle);
				sinOffset = SceneBase.bdi(height / 2d, angle);
				pointAX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle - 90d));
				pointAY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle - 90d));
				pointAZ.ch(faceCount, rimTop);
				pointBX.ch(faceCount, cosOffset + SceneBase.bcw(width / 2d, angle + 90d));
				pointBY.ch(faceCount, sinOffset + SceneBase.bdi(height / 2d, angle + 90d));
				pointBZ.ch(faceCount, 0d);
				if (blocking == 1d) {
					if (segmentIndex == 3) {
						pointAX.ch(faceCount, pointAX.ch(faceCount) - depth);
						pointAY.ch(faceCount, pointAY.ch(faceCount) - sideOffset);
					} else if (segmentIndex == 1) {
						pointBX.ch(faceCount, pointBX.ch(faceCount) - depth);
						pointBY.ch(faceCount, pointBY.ch(faceCount) + sideOffset);
					} else {
						pointAX.ch(faceCount, pointAX.ch(faceCount) - depth);
						pointBX.ch(faceCount, pointBX.ch(faceCount) - depth);
					}
				}
				faceShade.ch(faceCount, SceneBase.zi(pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount)));
				if (segmentIndex == 0) {
					pointBZ.ch(faceCount, 80d);
				}
				this.zf(StringTable.azv(1422431504), pointAX.ch(faceCount), pointAY.ch(faceCount), pointBX.ch(faceCount), pointBY.ch(faceCount));
				faceCount++;
				segmentIndex++;
			}
			// Mass 1, ScaleX 1, zf(vq) returning 0 or Radius 1 end event 0 before the volume step.
			// All but the Radius case set the Heat volume to 0, and ScaleX also clears blocking.
			if (GameState.Mass == 1d) {
				bez(GameState.Heat, 0d);
				return;
			}
			if (GameState.ScaleX == 1d) {
				bez(GameState.Heat, 0d);
				GameState.Density = 0d;
				blocking = 0d;
				return;
			}
			if (SceneBase.zf((SceneBase)SceneBase.vq) == 0) {
				bez(GameState.Heat, 0d);
				GameState.Density = 0d;
				return;
			}
			if (GameState.Radius == 1d) {
				blocking = 0d;
				return;
			}
			if (touching == 0d) {
				// 0.00048638132295719845 is 0.5/1028 and 0.0001953125 is 0.5/2560. When zh returns
				// 0 the outside branch gives 0.5 and the touching branch gives 1.0; when zh
				// returns 1028 or 2560 they give 0 and 0.5.
				volume = 0.00048638132295719845 * (1028d - SceneBase.zh(1028d, SceneBase.zi(SceneBase.va.ro, SceneBase.va.rp, ro + halfWidth, rp)));
			} else {
				volume = 0.5 + 0.0001953125 * (2560d - SceneBase.zh(2560d, SceneBase.zi(SceneBase.va.ro, SceneBase.va.rp, ro - depth, rp)));
			}
			bez(GameState.Heat, volume);
			// Density follows volume at one fifth, but is held at 0.2 whenever touching.
			GameState.Density = volume / 5d;
			if (touching == 1d) {
				GameState.Density = 0.2;
				if (hitOnce == 0d && SceneBase.zi(SceneBase.va.ro, SceneBase.va.rp, ro - depth, rp) < 512d) {
					hitOnce = 1d;
					if (GameState.Energy == 0d) {
						ru[1] = 30d;
						return;
					}
				}
			}
		} else {
			if (eventId == 9d) {
				// Sets Ramp and passes it to bgr, then switches this actor and a fixed group of
				// SceneBase objects off through sk. ru[0] is set to 90.
				bez(GameState.Ramp, 1d);
				bfb(GameState.Ramp, -1d);
				SceneBase.bgr(GameState.Ramp);
				sk = 0d;
				blocking = 0d;
				SceneBase.vk.sk = 0d;
				SceneBase.vh.sk = 0d;
				SceneBase.vv.sk = 0d;
				SceneBase.vy.sk = 0d;
				SceneBase.wd.sk = 0d;
				SceneBase.vt.sk = 0d;
				SceneBase.wi.sk = 0d;
				ru[0] = 90d;
				return;
			}
			if (eventId == 11d) {
				phase = 1d;
				return;
			}
			if (eventId == 15d) {
				segmentIndex = 0;
				// Tests each of the us entries of ut, uu, uv and uw against va through zf; the
				// first positive result sets Pan and stops the search.
				while (segmentIndex < us) {
					if ((double)SceneBase.zf(ut[segmentIndex], uu[segmentIndex], uv[segmentIndex], uw[segmentIndex], (SceneBase)SceneBase.va, 1d, 1d) > 0d) {
						GameState.Pan = 1d;
						return;
					}
					segmentIndex++;
				}
			}
		}
	}
	public override void Restart() {
		bdg(StringTable.azv(1422431892));
		if (sk == 1d) {
			HandleEvent(0d);
		}
	}
	public override void Draw() {
		lightLevel = GameState.Ammo;
		// The linear sampler is restored to anisotropic at the end of Draw, so these two lines
		// must stay paired.
		MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.LinearSampler;
		// Colour and visibility slots 10 and 11 are used for the two caps at z 0.5 and at rimTop.
		// Each cap reaches depth further back while blocking; with blocking 1 the texture scale is
		// 2/128 * (128 + 2560) = 42.
		if (faceTexture.ce(10d) != SceneBase.qe) {
			SceneBase.bdx(faceTexture.ce(10d));
		} else {
			SceneBase.bdx(tint);
		}
		if (faceVisible.ch(10d) == 1d) {
			SceneBase.zh(ro - halfWidth - depth * blocking, rp - halfHeight, 0.5, ro + halfWidth, rp + halfHeight, 0.5, SceneBase.zf((double)SceneBase.xl, lightLevel), alpha / 128d * (width + depth * blocking), alpha / 128d * height);
		}
		if (faceTexture.ce(11d) != SceneBase.qe) {
			SceneBase.bdx(faceTexture.ce(11d));
		} else {
			SceneBase.bdx(tint);
		}
		if (faceVisible.ch(11d) == 1d) {
			SceneBase.zh(ro - halfWidth - depth * blocking, rp - halfHeight, rimTop, ro + halfWidth, rp + halfHeight, rimTop, SceneBase.zf((double)SceneBase.xl, lightLevel), alpha / 128d * (width + depth * blocking), alpha / 128d * height);
		}
		segmentIndex = 0;
		while (segmentIndex < faceCount) {
			faceAlpha = alpha / 128d * rimTop;
			// Under exactly the three conditions that leave the barrier unguarded, faces 1 and 2
			// are the rim faces. They use the rimLow height for their texture scale instead of
			// rimTop.
			if (GameState.ScaleX == 0d && GameState.HistoryA.ch(0d) == 0d && GameState.Radius == 0d) {
				if (segmentIndex == 1 || segmentIndex == 2) {
					faceAlpha = alpha / 128d * rimLow;
				}
			}
			if (faceTexture.ce(segmentIndex) != SceneBase.qe) {
				SceneBase.bdx(faceTexture.ce(segmentIndex));
			} else {
				SceneBase.bdx(tint);
			}
			if (faceVisible.ch(segmentIndex) == 1d) {
				// Points are stored relative to the actor, so ro, rp and rs are added here.
				SceneBase.zj(ro + pointAX.ch(segmentIndex), rp + pointAY.ch(segmentIndex), rs + pointAZ.ch(segmentIndex), ro + pointBX.ch(segmentIndex), rp + pointBY.ch(segmentIndex), rs + pointBZ.ch(segmentIndex), SceneBase.zf((double)SceneBase.xl, lightLevel), alpha / 128d * faceShade.ch(segmentIndex), faceAlpha);
			}
			segmentIndex++;
		}
		SceneBase.bdx(SceneBase.qe);
		MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.AnisotropicSampler;
	}
	public override void ResetState() {
		sg = -1d;
		sj = 0d;
		sk = 1d;
		sn = -15d;
		sm = 0d;
		si = SceneBase.vn.sf;
		sh = -1d;
		sf = 15d;
		sl = StringTable.azv(1422430932);
	}
}
