/*
 * Runs a multi-pass post effect over the drawn scene. The scene is captured into a full-size
 * target. An extract pass draws it into half-size target A, a horizontal blur copies A into B, and
 * a vertical blur copies B back into A. A combine pass then draws A together with the scene onto
 * the back buffer. The current Preset supplies the shader values and the blur spread, and the
 * quality setting decides which passes run their effect. LoadContent must run first, then
 * BeginSceneCapture before the scene is drawn, then Draw afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed partial class PostProcessor : DrawableGameComponent
{
    private SpriteBatch spriteBatch;
    private Effect extractEffect;
    private Effect combineEffect;
    private Effect blurEffect;
    private RenderTarget2D sceneTarget;
    private RenderTarget2D halfTargetA;
    private RenderTarget2D halfTargetB;
    /// <summary>
    /// Starts from the first entry of Preset.Presets until SetPreset replaces it.
    /// </summary>
    private Preset preset = Preset.Presets[0];
    /// <summary>
    /// Any pass that ranks above this value is drawn without its effect; see DrawQuad.
    /// </summary>
    private BlurPass quality = BlurPass.Combined;

    public PostProcessor(Game game) : base(game)
    {
        if (game == null)
        {
            throw new ArgumentNullException(StringTable.Get(1422432262));
        }
    }

    public Preset GetPreset()
    {
        return preset;
    }

    public void SetPreset(Preset value)
    {
        preset = value;
    }

    public BlurPass GetQuality()
    {
        return quality;
    }

    public void SetQuality(BlurPass value)
    {
        quality = value;
    }

    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        extractEffect = Game.Content.Load<Effect>(StringTable.Get(1422432269));
        combineEffect = Game.Content.Load<Effect>(StringTable.Get(1422432288));
        blurEffect = Game.Content.Load<Effect>(StringTable.Get(1422432311));

        // The scene target copies the back buffer's size, format, depth-stencil and multisample
        // settings, so drawing into it matches drawing to the screen. DiscardContents means its
        // old contents are not kept when it is bound again.
        PresentationParameters parameters = GraphicsDevice.PresentationParameters;
        int width = parameters.BackBufferWidth;
        int height = parameters.BackBufferHeight;
        SurfaceFormat format = parameters.BackBufferFormat;
        sceneTarget = new RenderTarget2D(GraphicsDevice, width, height, false, format,
            parameters.DepthStencilFormat, parameters.MultiSampleCount, RenderTargetUsage.DiscardContents);

        // Integer halving: a 1280×720 back buffer gives two 640×360 targets, and an odd width such
        // as 1279 rounds down to 639. The half targets need no depth buffer because they only
        // receive full-screen quads.
        width /= 2;
        height /= 2;
        halfTargetA = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
        halfTargetB = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
    }

    protected override void UnloadContent()
    {
        // Only the render targets are disposed here; the three effects were loaded through
        // Game.Content.
        sceneTarget.Dispose();
        halfTargetA.Dispose();
        halfTargetB.Dispose();
    }

    public void BeginSceneCapture()
    {
        // When the component is hidden, the scene goes to whatever target is already bound, and
        // the game's component loop does not call Draw.
        if (Visible)
        {
            GraphicsDevice.SetRenderTarget(sceneTarget);
        }
    }

    public override void Draw(GameTime gameTime)
    {
        // Linear, clamped filtering for sampler 1, which the combine pass uses for the scene.
        GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;

        extractEffect.Parameters[StringTable.Get(1422432330)].SetValue(GetPreset().Weight);
        // The quad draw shrinks the full-size scene into the half-size target A.
        DrawPass(sceneTarget, halfTargetA, extractEffect, BlurPass.Extract);

        // Offsets are one texel of the half-size target, first along x and then along y. B has the
        // same size as A, so A's height also serves the vertical pass.
        SetBlurOffsets(1f / halfTargetA.Width, 0f);
        DrawPass(halfTargetA, halfTargetB, blurEffect, BlurPass.Horizontal);

        SetBlurOffsets(0f, 1f / halfTargetA.Height);
        DrawPass(halfTargetB, halfTargetA, blurEffect, BlurPass.Vertical);

        // Unbinding the target sends the combine pass to the back buffer.
        GraphicsDevice.SetRenderTarget(null);

        EffectParameterCollection parameters = combineEffect.Parameters;
        parameters[StringTable.Get(1422432351)].SetValue(GetPreset().Rate);
        parameters[StringTable.Get(1422432368)].SetValue(GetPreset().Factor);
        parameters[StringTable.Get(1422432644)].SetValue(GetPreset().Bias);
        parameters[StringTable.Get(1422432670)].SetValue(GetPreset().Limit);

        // Applying the pass binds every sampler slot from the effect's own texture parameters, so
        // the scene reaches slot 1 through the combine effect's BaseTexture parameter.
        parameters["BaseTexture"].SetValue(sceneTarget);
        Viewport viewport = GraphicsDevice.Viewport;
        // The quad spans the viewport, so the half-size blur result is stretched back to full
        // size.
        DrawQuad(halfTargetA, viewport.Width, viewport.Height, combineEffect, BlurPass.Combined);
    }

    /// <summary>
    /// Binds the target first so that the quad sized to it fills it exactly.
    /// </summary>
    private void DrawPass(Texture2D source, RenderTarget2D target, Effect effect, BlurPass pass)
    {
        GraphicsDevice.SetRenderTarget(target);
        DrawQuad(source, target.Width, target.Height, effect, pass);
    }

    /// <summary>
    /// When quality ranks below the pass, the effect is dropped and SpriteBatch uses its default
    /// shading. That pass then becomes a plain copy, scaled to width by height.
    /// </summary>
    private void DrawQuad(Texture2D texture, int width, int height, Effect effect, BlurPass pass)
    {
        if (quality < pass)
        {
            effect = null;
        }
        // Opaque blending overwrites the target instead of mixing with what it held.
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, effect);
        spriteBatch.Draw(texture, new Rectangle(0, 0, width, height), Color.White);
        spriteBatch.End();
    }

    /// <summary>
    /// Builds a symmetric Gaussian kernel whose tap count comes from the shader's weight array. Tap
    /// 0 is the centre, and each pair of taps shares one weight at plus and minus the same offset.
    /// </summary>
    private void SetBlurOffsets(float dx, float dy)
    {
        EffectParameter weightsParameter = blurEffect.Parameters[StringTable.Get(1422432691)];
        EffectParameter offsetsParameter = blurEffect.Parameters[StringTable.Get(1422432711)];

        int count = weightsParameter.Elements.Count;
        float[] weights = new float[count];
        Vector2[] offsets = new Vector2[count];

        weights[0] = Gaussian(0f);
        offsets[0] = new Vector2(0f);
        float total = weights[0];

        // Example with 15 taps: seven pairs fill indices 1 to 14 at 1.5, 3.5 … 13.5 texels, with
        // weights taken at 1, 2 … 7.
        for (int i = 0; i < count / 2; i++)
        {
            float weight = Gaussian(i + 1);
            weights[i * 2 + 1] = weight;
            weights[i * 2 + 2] = weight;
            total += weight * 2f;

            float distance = i * 2 + 1.5f;
            Vector2 offset = new Vector2(dx, dy) * distance;
            offsets[i * 2 + 1] = offset;
            offsets[i * 2 + 2] = -offset;
        }

        // Dividing by the centre weight plus both sides of every pair makes the weights add up to
        // 1, so the blur keeps overall brightness.
        for (int i = 0; i < weights.Length; i++)
        {
            weights[i] /= total;
        }

        weightsParameter.SetValue(weights);
        offsetsParameter.SetValue(offsets);
    }

    /// <summary>
    /// Evaluates a Gaussian at n with the spread taken from the preset's Scale. The leading factor
    /// is the same for every tap, so normalizing in SetBlurOffsets cancels it. With Scale 2, n = 2
    /// gives e^−0.5 ≈ 0.61 of the centre weight.
    /// </summary>
    private float Gaussian(float n)
    {
        float theta = GetPreset().Scale;
        return (float)(1.0 / Math.Sqrt(2.0 * Math.PI * theta) * Math.Exp(-(n * n) / (2f * theta * theta)));
    }
}
