/*
 * Starts in the main room and checks three paths through SceneBase. A user event sent under one
 * name reaches the name the class overrides, an alarm sets itself to -1 when it fires so it fires
 * once, and CreateInstance runs the reset, defaults and Initialize steps and repoints the object
 * reference.
 */
using Xunit;

public class DispatchTests
{
    [Fact]
    public void UserEventSentAsOnTriggerReachesTheDronesHandleEvent()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            Drone drone = SceneBase.CreateInstance(0, 0, SceneBase.DroneObject);
            drone.ShowHalo = 0;
            GameState.Lives = 0;
            // The base OnTrigger finds the overridden user-event name by reflection and forwards
            // the call to it.
            drone.OnTrigger(10);
            Assert.Equal(1, drone.ShowHalo);
        }
    }

    [Fact]
    public void AlarmFiresItsEventOnce()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            MessageScreen screen = SceneBase.zf(0, 0, new MessageScreen());
            Running.Until(game, () => screen.Message != string.Empty, 100);
            // At -1 the step loop skips the alarm, so the 60 steps below must leave Message empty.
            Assert.Equal(-1, screen.ru[0]);
            screen.Message = string.Empty;
            Running.Steps(game, 60);
            Assert.Equal(string.Empty, screen.Message);
        }
    }

    [Fact]
    public void CreateInstanceRunsDefaultsAndInitializeBeforeReturning()
    {
        using (MainGame game = Running.StartInMainRoom())
        {
            Drone drone = SceneBase.CreateInstance(10, 20, SceneBase.DroneObject);
            Assert.Equal(StringTable.azv(1422430978), drone.ObjectName);
            Assert.Equal(1, drone.Fade);
            Assert.Equal(10, drone.rq);
            Assert.Contains(drone, SceneBase.pg);
            // The reference held the prototype, which is never live, so SetRef moved it to this
            // first live instance.
            Assert.Same(drone, SceneBase.wf);
        }
    }
}
