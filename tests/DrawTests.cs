using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

public class DrawTests
{
	/// <summary>Draws into an 800x600 target set up as MainGame.Draw sets the device, and returns its pixels.</summary>
	static Color[] Frame(MainGame game, Action draw)
	{
		GraphicsDevice device = game.GraphicsDevice;
		using (RenderTarget2D target = new RenderTarget2D(device, 800, 600, false, SurfaceFormat.Color, DepthFormat.Depth24))
		{
			device.SetRenderTarget(target);
			device.Clear(Color.Black);
			device.BlendState = BlendState.AlphaBlend;
			device.DepthStencilState = DepthStencilState.Default;
			device.RasterizerState = RasterizerState.CullNone;
			draw();
			device.SetRenderTarget(null);
			Color[] pixels = new Color[800 * 600];
			target.GetData(pixels);
			return pixels;
		}
	}

	static bool Lit(Color[] pixels, int x, int y)
	{
		Color c = pixels[y * 800 + x];
		return c.R + c.G + c.B > 60;
	}

	static Texture2D Blank { get { return SceneBase.zf((double)SceneBase.yd, 0.0); } }

	/// <summary>3-D on, eye at the origin looking along +x with a 90° view.</summary>
	static void Camera()
	{
		SceneBase.bay();
		SceneBase.zh();
		SceneBase.zj(1.0);
		SceneBase.bdx(Color.White);
		SceneBase.zf(0, 0, 0, 100, 0, 0, 0, 0, 1, 90, 800 / 600.0, 1, 1000);
	}

	[Fact]
	public void TitleMenuPanelsAppearWhereTheMenuPlacesThem()
	{
		using (MainGame game = Running.Start())
		{
			Running.Until(game, () => SceneBase.room == SceneBase.wt && SceneBase.pg.Exists(inst => inst is TitleMenu));
			game.RunOneFrame();
			foreach (SceneBase inst in SceneBase.pg) inst.sk = inst is TitleMenu || inst is PlayerController ? 1 : 0;
			Color[] pixels = Frame(game, SceneBase.drawComponents);
			// The eye is at (5120, 6144, 54) looking along direction 90, 22° up. The white centre
			// panel (x 5120 ± 256, z 0 to 512) stands 1617 ahead: centred, from y ≈ 333 to 433.
			Assert.True(Lit(pixels, 400, 345) && Lit(pixels, 365, 420) && Lit(pixels, 435, 420));
			Assert.False(Lit(pixels, 400, 300) || Lit(pixels, 400, 460) || Lit(pixels, 480, 380));
			// The grey panel at x 6077 shows on the right; the left one at x 4163 is black.
			Assert.True(Lit(pixels, 700, 350));
			Assert.False(Lit(pixels, 100, 350));
		}
	}

	[Fact]
	public void FloorWithEqualXStandsUpright()
	{
		using (MainGame game = Running.Start())
		{
			// GM8's floor slopes along x, so x1 == x2 gives a 20 × 20 square across the view.
			Color[] pixels = Frame(game, () => { Camera(); SceneBase.zh(50, -10, 10, 50, 10, -10, Blank, 1, 1); });
			Assert.True(Lit(pixels, 400, 300) && Lit(pixels, 400, 250) && Lit(pixels, 360, 300));
		}
	}

	[Fact]
	public void TransformsApplyInTheCallersOrder()
	{
		using (MainGame game = Running.Start())
		{
			Func<bool, Color[]> draw = scaleFirst => Frame(game, () =>
			{
				SceneBase.zf(0, 0, 800, 600, 0);
				SceneBase.zh();
				if (scaleFirst) { SceneBase.zf(2.0, 2.0, 1.0); SceneBase.zg(100.0, 0.0, 0.0); }
				else { SceneBase.zg(100.0, 0.0, 0.0); SceneBase.zf(2.0, 2.0, 1.0); }
				SceneBase.zh(10, 10, 0, 20, 20, 0, Blank, 1, 1);
				SceneBase.zh();
			});
			// Scale then translate covers x 120 to 140; translate then scale covers 220 to 240.
			Color[] scaled = draw(true), moved = draw(false);
			Assert.True(Lit(scaled, 130, 30) && !Lit(scaled, 230, 30));
			Assert.True(Lit(moved, 230, 30) && !Lit(moved, 130, 30));
		}
	}

	[Fact]
	public void HudPassDrawsOverTheScene()
	{
		using (MainGame game = Running.Start())
		{
			Color[] pixels = Frame(game, () =>
			{
				Camera();
				// A block filling the view 1.5 ahead, nearer in depth than the HUD's plane.
				SceneBase.zg(1.5, -100, -100, 2, 100, 100, Blank, 1, 1);
				SceneBase.zf((Binding)0d);
				SceneBase.zf(0, 0, 800, 600, 0);
				SceneBase.bdx(Color.Red);
				SceneBase.zh(0, 0, 99, 99, 0);
				SceneBase.bdx(Color.White);
				SceneBase.zf((Binding)1d);
			});
			Color hud = pixels[50 * 800 + 50];
			Assert.True(hud.R > 200 && hud.G < 50, "HUD rectangle: " + hud);
			Assert.True(pixels[300 * 800 + 400].G > 200);
		}
	}

	[Fact]
	public void PlaySceneDrawsItsHudTextsAtTheCentreTheSecondInGrey()
	{
		using (MainGame game = Running.StartInMainRoom())
		{
			PlayScene play = (PlayScene)SceneBase.pg.Find(inst => inst is PlayScene);
			Color[] none = Frame(game, play.Render);
			GameState.PlayerName = StringTable.azv(1422433165);
			Color[] player = Frame(game, play.Render);
			GameState.PlayerName = string.Empty;
			GameState.LevelName = StringTable.azv(1422433165);
			Color[] level = Frame(game, play.Render);
			GameState.LevelName = string.Empty;
			Func<Color[], Func<Color, bool>, bool> text = (pixels, colour) =>
			{
				for (int y = 290; y < 310; y++)
					for (int x = 300; x < 500; x++)
						if (pixels[y * 800 + x] != none[y * 800 + x] && colour(pixels[y * 800 + x])) return true;
				return false;
			};
			Assert.True(text(player, c => c == Color.White));
			Assert.True(text(level, c => c.R == 128 && c.G == 128 && c.B == 128));
		}
	}
}
