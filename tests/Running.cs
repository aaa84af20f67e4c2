using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the real MainGame in this process (under Xvfb) and steps it frame by frame.
/// </summary>
public static class Running
{
    /// <summary>Makes a new game with the given settings file text, not yet started.</summary>
    public static MainGame Create(string ini = null)
    {
        if (ini != null) System.IO.File.WriteAllText("videoSettings.ini", ini);
        else System.IO.File.Delete("videoSettings.ini");
        // A process runs one game in play; the next test's game gets fresh sampler states, as
        // a new process would.
        MainGame.AnisotropicSampler = new SamplerState { Filter = TextureFilter.Anisotropic, MaxAnisotropy = 8 };
        MainGame.LinearSampler = new SamplerState { Filter = TextureFilter.Point, MaxAnisotropy = 8 };
        // Disposing an earlier game shut MonoGame's audio down; a new process would have it.
        typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController").GetMethod("EnsureInitialized").Invoke(null, null);
        GameState.TertiaryBinding = (Binding)0.0;
        SceneBase.room = -1;
        SceneBase.bgn(0);
        MainGame game = new MainGame();
        game.IsFixedTimeStep = false;
        return game;
    }

    /// <summary>Starts a new game from the first room and runs its first frame.</summary>
    public static MainGame Start(string ini = null)
    {
        MainGame game = Create(ini);
        game.RunOneFrame();
        return game;
    }

    /// <summary>Starts a new game and runs it until the Loader has gone to the main room.</summary>
    public static MainGame StartInMainRoom()
    {
        MainGame game = Start();
        Until(game, () => SceneBase.room == SceneBase.wt);
        return game;
    }

    /// <summary>Runs game steps, without drawing, until the condition holds or the limit.</summary>
    public static void Until(MainGame game, Func<bool> condition, int limit = 2000)
    {
        for (int frame = 0; frame < limit && !condition(); frame++) Steps(game, 1);
        Assert.True(condition(), "condition not reached in " + limit + " frames");
    }

    /// <summary>Runs the given number of game steps without drawing.</summary>
    public static void Steps(MainGame game, int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            game.SuppressDraw();
            game.RunOneFrame();
        }
    }
}
