/*
 * Tests game rules in the main room by setting state directly and stepping frames: an instance
 * created on a timer, the trial prompt, room changes, a barrier stopping the player and a planet's
 * tint. Dispose clears SceneBase.testKeyboard, because several tests hold a key through it; there
 * is no constructor that sets it first.
 */
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class WorldTests : System.IDisposable
{
    public void Dispose() { SceneBase.testKeyboard = null; }

    [Fact]
    public void TopTurretSetsItsSlotWhenThePlayersAlarmCreatesIt()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            Assert.Equal(0, GameState.HistoryA.ch(1));
            // Setting SceneBase.va.ru[0] to 1 must, within five frames, create the instance the
            // test waits for, which then sets slot 1 of HistoryA and Level to 1.
            SceneBase.va.ru[0] = 1;
            Running.Until(game, () => SceneBase.zf((SceneBase)SceneBase.vt) == 1, 5);
            Assert.Equal(1, GameState.HistoryA.ch(1));
            Assert.Equal(1, SceneBase.wd.Level);
        }
    }

    [Fact]
    public void TrialPromptWithTwoSlotsSetOffersBuyAndTheGameStaysUnpaid()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            PlayScene play = (PlayScene)SceneBase.pg.Find(inst => inst is PlayScene);
            // Slots 0 and 2 are set and Width is 0, so one step raises isTargeting; X is then held
            // for two steps.
            GameState.HistoryA.ch(0, 1);
            GameState.HistoryA.ch(2, 1);
            GameState.Width = 0;
            Running.Steps(game, 1);
            Assert.Equal(1, play.isTargeting);
            SceneBase.testKeyboard = new KeyboardState(Keys.X);
            Running.Steps(game, 2);
            Assert.True(GameState.PrimaryBinding);
            Assert.True(Guide.IsTrialMode);
        }
    }

    [Fact]
    public void ShockwaveAlarmsLeadToTheEndingRoom()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            SceneBase.zf(0, 0, SceneBase.wh);
            Running.Until(game, () => SceneBase.room == SceneBase.ws, 1000);
            Assert.Contains(SceneBase.pg, inst => inst is SpinningRing);
        }
    }

    [Fact]
    public void MessageScreenKeyReturnsToTheMainRoomWithRadiusOne()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            // Radius starts at 0, so the 1 asserted after Escape can only come from the return to
            // the main room.
            GameState.Radius = 0;
            SceneBase.bgn(SceneBase.NextRoom);
            Running.Until(game, () => SceneBase.pg.Exists(inst => inst is MessageScreen), 5);
            SceneBase.testKeyboard = new KeyboardState(Keys.Escape);
            Running.Until(game, () => SceneBase.room == SceneBase.wt, 5);
            Assert.Equal(1, GameState.Radius);
        }
    }

    [Fact]
    public void RotatingBarrierStopsThePlayerWalkingIntoIt()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            SceneBase.pg.Find(inst => inst is TitleMenu).bbh();
            GameState.Width = 0;
            // Placed at (6050, 5120) with sd at 0 and Up held for 60 steps, the player must end
            // between x 6100 and 6144.
            SceneBase.va.ro = 6050;
            SceneBase.va.rp = 5120;
            SceneBase.va.sd = 0;
            SceneBase.testKeyboard = new KeyboardState(Keys.Up);
            Running.Steps(game, 60);
            Assert.InRange(SceneBase.va.ro, 6100, 6144);
        }
    }

    [Fact]
    public void PlanetTintKeepsTheHueOfItsChosenColour()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            PlanetScene planet = SceneBase.zf(0, 0, new PlanetScene());
            planet.HandleEvent(0);
            double[] channels = { SceneBase.zf(planet.TintColor), SceneBase.zg(planet.TintColor), SceneBase.zh(planet.TintColor) };
            // Each chosen tint has channels 160 apart; shifts of up to 32 each leave them 96 apart.
            Assert.True(channels.Max() - channels.Min() >= 96);
        }
    }
}
