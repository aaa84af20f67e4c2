/*
 * Starts the game with AAmode=2 in its Video settings and checks that three content effects expose
 * the parameters the post-processor reads. It then draws flat grey scenes through the single
 * PostProcessor component and reads back the centre pixel. The Extract pass is checked below and
 * above the preset's threshold, and the Combined pass below it.
 */
using System.Linq;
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
            // Both blur arrays must hold exactly 15 elements.
            Assert.Equal(15, blur.Parameters["1422432691"].Elements.Count);
            Assert.Equal(15, blur.Parameters["1422432711"].Elements.Count);

            PostProcessor bloom = game.Components.OfType<PostProcessor>().Single();
            float threshold = bloom.GetPreset().Weight;
            bloom.SetQuality(PostProcessor.BlurPass.Extract);
            Assert.Equal(Color.Black, DrawScene(game, bloom, threshold / 2));
            // Extract scales the brightness above the threshold to the full range: with a
            // threshold of 0.25, grey 0.8 gives 255 × 0.55 / 0.75 ≈ 187, and ±3 allows for
            // rounding.
            Assert.InRange(DrawScene(game, bloom, 0.8f).G, 255 * (0.8f - threshold) / (1 - threshold) - 3, 255 * (0.8f - threshold) / (1 - threshold) + 3);

            // Under the threshold there is no bloom, so the combine pass shows the scene as it was.
            bloom.SetQuality(PostProcessor.BlurPass.Combined);
            Assert.InRange(DrawScene(game, bloom, threshold / 2).G, 255 * threshold / 2 - 3, 255 * threshold / 2 + 3);
        }
    }

    /// <summary>Captures a scene of one grey through the post-processor and reads the middle pixel.</summary>
    static Color DrawScene(MainGame game, PostProcessor bloom, float grey)
    {
        // Capture begins before the clear, so the grey fill is the scene that Draw then passes
        // through the selected pass.
        bloom.BeginSceneCapture();
        game.GraphicsDevice.Clear(new Color(grey, grey, grey));
        bloom.Draw(new GameTime());
        PresentationParameters size = game.GraphicsDevice.PresentationParameters;
        Color[] pixel = new Color[1];
        game.GraphicsDevice.GetBackBufferData(new Rectangle(size.BackBufferWidth / 2, size.BackBufferHeight / 2, 1, 1), pixel, 0, 1);
        return pixel[0];
    }
}
