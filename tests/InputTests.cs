using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class InputTests : System.IDisposable
{
	public InputTests() { SceneBase.testKeyboard = new KeyboardState(); }

	public void Dispose() { SceneBase.testKeyboard = null; }

	static void Hold(MainGame game, params Keys[] keys)
	{
		SceneBase.testKeyboard = new KeyboardState(keys);
		game.RunOneFrame();
	}

	static void Press(MainGame game, Keys key)
	{
		Hold(game, key);
		// The empty frame releases the key; without it a second Press of the same key would act
		// like one long hold and, as the held-Up loop shows, not move the selection again.
		Hold(game);
	}

	static TitleMenu Menu() { return (TitleMenu)SceneBase.pg.Find(inst => inst is TitleMenu); }

	/// <summary>Starts the game and opens the title menu with the start key.</summary>
	static MainGame OpenMenu()
	{
		MainGame game = Running.Start();
		Running.Until(game, () => Menu() != null);
		Assert.Equal(0, Menu().MenuState);
		Press(game, Keys.Enter);
		Assert.NotEqual(0, Menu().MenuState);
		Running.Until(game, () => Menu().MenuState == 1);
		return game;
	}

	[Fact]
	public void MenuRowsMoveOncePerPressAndTheQuitRowEndsTheGame()
	{
		using (MainGame game = OpenMenu())
		{
			Assert.Equal(3, Menu().SelectedIndex);
			// Held for many steps, Up moves the selection once.
			for (int i = 0; i < 10; i++) Hold(game, Keys.Up);
			Assert.Equal(2, Menu().SelectedIndex);
			Hold(game);
			Press(game, Keys.Down);
			Assert.Equal(3, Menu().SelectedIndex);

			// keyboard_clear: the key reads up until released and pressed again.
			Hold(game, Keys.Up);
			// The Hold above is a fresh press and moves the selection from 3 to 2; after bgj the
			// held key reads false here and in the next frame, so only the two later presses move
			// it, from 2 to 1 to 0.
			SceneBase.bgj(Keys.Up);
			Assert.False(SceneBase.zh(Keys.Up));
			Hold(game, Keys.Up);
			Assert.False(SceneBase.zh(Keys.Up));
			Hold(game);
			Press(game, Keys.Up);
			Press(game, Keys.Up);
			Assert.Equal(0, Menu().SelectedIndex);

			// The step that reads Enter on the quit row ends the game; MainGame exits at its next Update.
			Hold(game, Keys.Enter);
			Assert.True(GameState.TertiaryBinding);
		}
	}

	[Fact]
	public void EscapeOnTheTitleEndsTheGame()
	{
		using (MainGame game = Running.StartInMainRoom())
		{
			Press(game, Keys.Escape);
			Assert.True(GameState.TertiaryBinding);
		}
	}

	[Fact]
	public void UpArrowWalksAndAWallStops()
	{
		using (MainGame game = OpenMenu())
		{
			Press(game, Keys.Enter);
			Running.Until(game, () => Menu() == null && GameState.Width == 0);
			PlayerController player = SceneBase.va;
			double startY = player.rp;
			for (int i = 0; i < 10; i++) Hold(game, Keys.Up);
			// Direction 90 walks toward smaller y.
			Assert.True(player.rp < startY - 10, "moved from " + startY + " to " + player.rp);

			double wallY = player.rp - 40;
			// The wall lies 40 above the player and reaches 200 to each side of its x, so 40 more
			// frames of walking must end between the wall and 20 below it.
			SpriteActor wall = SceneBase.zf(0, 0, SceneBase.vn);
			wall.si = SceneBase.vn.sf;
			wall.zf(StringTable.azv(1422431919), player.ro - 200, wallY, player.ro + 200, wallY);
			for (int i = 0; i < 40; i++) Hold(game, Keys.Up);
			Assert.True(player.rp > wallY && player.rp < wallY + 20, "stopped at " + player.rp + ", wall at " + wallY);
		}
	}

	[Fact]
	public void MissingSoundIsSilentAndVolumeReachesALoop()
	{
		using (MainGame game = Running.Start())
		{
			// No sound has that name, yet the returned id still indexes SceneBase.sounds and has a
			// looping instance that takes the volume.
			double id = SceneBase.zf("no-such-sound", 0, 1);
			SceneBase.bgq(id);
			SceneBase.bgr(id);
			SoundEffectInstance loop = SceneBase.sounds[(int)id].Loop;
			Assert.True(loop.IsLooped);
			SceneBase.bez(id, 0.25);
			Assert.Equal(0.25f, loop.Volume);
			SceneBase.aad();
			Assert.False(SceneBase.bbb());
		}
	}
}
