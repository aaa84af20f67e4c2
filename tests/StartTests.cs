/*
 * Checks two start-up results: the Loader reaching the main room with its instances in
 * SceneBase.pg, and a partial settings file being read and saved again.
 */
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoaderLeadsToTheMainRoomWithItsObjects()
    {
        using (MainGame game = Running.Start())
        {
            Running.Until(game, () => SceneBase.room == SceneBase.wt);
            game.RunOneFrame();
            Assert.Contains(SceneBase.pg, inst => inst is PlayerController);
            Assert.Contains(SceneBase.pg, inst => inst is TitleMenu);
            Assert.Contains(SceneBase.pg, inst => inst is RoadScene);
            Assert.Same(SceneBase.va, SceneBase.pg.Find(inst => inst is PlayerController));
        }
    }

    [Fact]
    public void SettingsAreClampedAndWrittenBack()
    {
        using (MainGame game = Running.Start("[Video]\nAAmode=5\ngamma=250\n"))
        {
            // The file gives only AAmode and gamma; the written copy keeps AAmode=5 and gains
            // screenWidth=800.
            Assert.Equal(2, GameState.Speed);
            Assert.Equal(1, GameState.Health);
            string written = File.ReadAllText("videoSettings.ini");
            Assert.Contains("screenWidth=800", written);
            Assert.Contains("AAmode=5", written);
        }
    }
}
