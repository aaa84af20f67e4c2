using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

public class BloomTests
{
    const string Full = "[Video]\nAAmode=2\n";

    [Fact]
    public void FullModeLoadsTheEffectsAndItsPassesDrawTheScene()
    {
        using (MainGame game = Running.Start(Full))
        {
            Effect extract = game.Content.Load<Effect>("1422432269");
            Effect combine = game.Content.Load<Effect>("1422432288");
            Effect blur = game.Content.Load<Effect>("1422432311");
            Assert.NotNull(extract.Parameters["1422432330"]);
            foreach (string name in new[] { "1422432351", "1422432368", "1422432644", "1422432670", "BaseTexture" })
            {
                Assert.NotNull(combine.Parameters[name]);
            }
            Assert.Equal(15, blur.Parameters["1422432691"].Elements.Count);
            Assert.Equal(15, blur.Parameters["1422432711"].Elements.Count);

            PostProcessor bloom = game.Components.OfType<PostProcessor>().Single();
            float threshold = bloom.GetPreset().Weight;
            bloom.SetQuality(PostProcessor.BlurPass.Extract);
            Assert.Equal(Color.Black, DrawScene(game, bloom, threshold / 2));
            Assert.InRange(DrawScene(game, bloom, 0.8f).G, 255 * (0.8f - threshold) / (1 - threshold) - 3, 255 * (0.8f - threshold) / (1 - threshold) + 3);

            // Under the threshold there is no bloom, so the combine pass shows the scene as it was.
            bloom.SetQuality(PostProcessor.BlurPass.Combined);
            Assert.InRange(DrawScene(game, bloom, threshold / 2).G, 255 * threshold / 2 - 3, 255 * threshold / 2 + 3);
        }
    }

    [Fact]
    public void KeysCycleThePresetsToggleAndCycleTheQuality()
    {
        using (MainGame game = Running.Start(Full))
        {
            PostProcessor bloom = game.Components.OfType<PostProcessor>().Single();
            List<int> presets = new List<int>();
            List<Action> steps = new List<Action>();
            for (int i = 0; i < Preset.Presets.Length; i++)
            {
                Press(steps, '1', () => presets.Add(Array.IndexOf(Preset.Presets, bloom.GetPreset())));
            }
            Press(steps, '2', () => Assert.False(bloom.Visible));
            Press(steps, '3', () => Assert.True(bloom.Visible));
            Run(game, steps);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0 }, presets);
            Assert.Equal(PostProcessor.BlurPass.Extract, bloom.GetQuality());
        }
    }

    [Fact]
    public void WithoutBloomTheKeysChangeNothing()
    {
        using (MainGame game = Running.Start("[Video]\nAAmode=0\n"))
        {
            List<Action> steps = new List<Action>();
            foreach (char key in "123")
            {
                Press(steps, key, () => { });
            }
            Run(game, steps);
            Assert.False(MainGame.OverlayEnabled);
            Assert.Empty(game.Components.OfType<PostProcessor>());
        }
    }

    /// <summary>Captures a scene of one grey through the post-processor and reads the middle pixel.</summary>
    static Color DrawScene(MainGame game, PostProcessor bloom, float grey)
    {
        bloom.BeginSceneCapture();
        game.GraphicsDevice.Clear(new Color(grey, grey, grey));
        bloom.Draw(new GameTime());
        PresentationParameters size = game.GraphicsDevice.PresentationParameters;
        Color[] pixel = new Color[1];
        game.GraphicsDevice.GetBackBufferData(new Rectangle(size.BackBufferWidth / 2, size.BackBufferHeight / 2, 1, 1), pixel, 0, 1);
        return pixel[0];
    }

    // Key events go into SDL's queue, which MonoGame's loop reads before each frame; MainGame's
    // updateControls then sees them through Keyboard.GetState().
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    struct SdlKeyEvent
    {
        public uint Type, Timestamp, WindowId;
        public byte State, Repeat, Padding2, Padding3;
        public int Scancode, Sym;
    }

    [DllImport("libSDL2-2.0.so.0")]
    static extern int SDL_PushEvent(ref SdlKeyEvent e);

    static void Send(char key, bool down)
    {
        SdlKeyEvent e = new SdlKeyEvent { Type = down ? 0x300u : 0x301u, State = (byte)(down ? 1 : 0), Sym = key };
        Assert.Equal(1, SDL_PushEvent(ref e));
    }

    /// <summary>Adds two frames: the key goes down, then (after MainGame saw it) up, and check runs.</summary>
    static void Press(List<Action> steps, char key, Action check)
    {
        steps.Add(() => Send(key, true));
        steps.Add(() => { Send(key, false); check(); });
    }

    /// <summary>
    /// Runs one frame per step as MonoGame's own loop does (read SDL's events, then a frame); each
    /// step runs after that frame's MainGame.Update.
    /// </summary>
    static void Run(MainGame game, List<Action> steps)
    {
        game.IsFixedTimeStep = false; // one Update per frame
        object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        MethodInfo readEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (Action step in steps)
        {
            readEvents.Invoke(platform, null);
            game.RunOneFrame();
            step();
        }
        readEvents.Invoke(platform, null);
        game.RunOneFrame();
    }
}
