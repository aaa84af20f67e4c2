/*
 * Draws a body from three textured layers (planet, halo and glow), plus two extra layers above and
 * below it whose extent follows GlowLevel. Initialize places it at lm/2 and ln/2 + 4608 with rs
 * 512, loads the three textures and sets GlowLevel to 1. Event 0 clears IsFading. Event 1 first
 * re-rolls placement through HandleEvent(0) and then sets IsFading, which turns the per-call
 * GlowLevel step in __n2fa190ecab0491ca03aca394 from +0.25·HalfValue into −0.25·HalfValue.
 * HandleEvent(0) picks an angle near BaseAngle, a position at distance 4608, a depth, a scale, a
 * tracking flag and a jittered tint. HandleEvent(5) and Draw render the same three layers, but
 * Draw also rotates them by Bearing and RelativeAngle and scales them by ScaleFactor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// HalfWidth, HalfHeight, HalfDepth, LowerDepth and the Ring fields are overwritten before every
/// use, so their values between calls mean nothing.
/// </summary>
public sealed class PlanetScene : SceneBase
{
    public Texture2D PlanetTexture;
    public Texture2D GlowTexture;
    public Texture2D HaloTexture;
    public Color TintColor;
    public double Opacity;
    /// <summary>
    /// A value of 1 makes Draw measure Bearing from vs instead of va.
    /// </summary>
    public double TracksAlternate;
    public double IsFading;
    /// <summary>
    /// Draw skips both extra layers once this is 0 or less.
    /// </summary>
    public double GlowLevel;
    public double OrbitAngle;
    public double ScaleFactor;
    public double BaseAngle;
    public double HalfWidth;
    public double HalfHeight;
    public double HalfDepth;
    public double RelativeAngle;
    public double Bearing;
    public double LowerDepth;
    public double RingRadius;
    public double RingSpan;
    public double RingHeight;
    public double GlowOffsetX;
    public double GlowOffsetY;
    public double GlowOffsetZ;
    public double HaloOffsetX;
    public double HaloOffsetY;
    public double HaloOffsetZ;
    public double ShadowScale;
    public double ShadowOffset;
    public double ShadowAlpha;

    public PlanetScene()
    {
    }

    public override void Initialize()
    {
        this.ro = SceneBase.lm / 2.0;
        // 5120 − 512 = 4608, the same distance HandleEvent(0) later uses for bcw/bdi placement.
        this.rp = SceneBase.ln / 2.0 + 5120.0 - 512.0;
        this.rs = 512.0;
        this.PlanetTexture = SceneBase.zf((double)SceneBase.xp, 0.0);
        this.GlowTexture = SceneBase.zf((double)SceneBase.xn, 0.0);
        this.HaloTexture = SceneBase.zf((double)SceneBase.xo, 0.0);
        this.Opacity = 32.0;
        this.TracksAlternate = 0.0;
        this.IsFading = 0.0;
        this.ru[0] = 30.0 + SceneBase.bby(45.0);
        this.GlowLevel = 1.0;
    }

    public override void __nada03dc77375c8cc78a67a6b(double eventId)
    {
        if (eventId == 0.0)
        {
            this.IsFading = 0.0;
            this.ru[1] = 30.0 + SceneBase.bby(30.0);
        }
        else if (eventId == 1.0)
        {
            // Placement, scale and tint are re-rolled before IsFading is set, so the decreasing
            // GlowLevel plays out at the new spot.
            this.HandleEvent(0.0);
            this.IsFading = 1.0;
            this.ru[0] = 30.0 + SceneBase.bby(90.0);
        }
    }

    public override void HandleEvent(double eventId)
    {
        if (eventId == 0.0)
        {
            // Example: BaseAngle 10 with bby(4) returning 1 gives OrbitAngle 9.
            this.OrbitAngle = this.BaseAngle - 2.0 + SceneBase.bby(4.0);
            this.ro = SceneBase.lm / 2.0 + SceneBase.bcw(4608.0, this.OrbitAngle);
            this.rp = SceneBase.ln / 2.0 + SceneBase.bdi(4608.0, this.OrbitAngle);
            // Example: bby(5120) returning 2560 gives rs 1280.
            this.rs = -1280.0 + SceneBase.bby(5120.0);
            this.TracksAlternate = 0.0;
            // The draw is compared against vr.Fraction on a 0–100 scale. With Fraction 25, draws
            // under 25 set the flag.
            if (SceneBase.bby(100.0) < SceneBase.vr.Fraction)
            {
                this.TracksAlternate = 1.0;
            }
            this.ScaleFactor = 0.25 + SceneBase.bby(0.75);
            this.TintColor = SceneBase.zf(SceneBase.bbp(224.0, 64.0, 64.0), SceneBase.bbp(64.0, 224.0, 64.0), SceneBase.bbp(64.0, 64.0, 224.0), SceneBase.bbp(224.0, 224.0, 64.0));
            // Each channel read back through zf, zg and zh is shifted by −32 + bby(64) and passed
            // through bgh with bounds 0 and 255. Example: a 224 channel with bby returning 48
            // becomes bgh(0, 240, 255).
            this.TintColor = SceneBase.bbp(SceneBase.bgh(0.0, SceneBase.zf(this.TintColor) - 32.0 + SceneBase.bby(64.0), 255.0), SceneBase.bgh(0.0, SceneBase.zg(this.TintColor) - 32.0 + SceneBase.bby(64.0), 255.0), SceneBase.bgh(0.0, SceneBase.zh(this.TintColor) - 32.0 + SceneBase.bby(64.0), 255.0));
        }
        else if (eventId == 5.0)
        {
            // The layers use these sizes as width×height×depth: planet 256×256×256, halo
            // 192×192×288, glow 64×320×64. This event applies neither ScaleFactor nor Bearing.
            this.HalfWidth = 256.0;
            this.HalfHeight = 256.0;
            this.HalfDepth = 256.0;
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zh();
            SceneBase.zf(90.0);
            SceneBase.zg(this.ro, this.rp, this.rs);
            SceneBase.zf(-this.HalfWidth, -this.HalfHeight, -this.HalfDepth, this.HalfWidth, this.HalfHeight, this.HalfDepth, this.PlanetTexture, 1.0, 1.0, this.Opacity);
            SceneBase.zh();
            SceneBase.bdx(SceneBase.pp);
            this.HalfDepth = 288.0;
            this.HalfWidth = 192.0;
            this.HalfHeight = 192.0;
            SceneBase.zh();
            SceneBase.zf(90.0);
            SceneBase.zg(this.ro, this.rp, this.rs);
            SceneBase.zf(-this.HalfWidth, -this.HalfHeight, -this.HalfDepth, this.HalfWidth, this.HalfHeight, this.HalfDepth, this.HaloTexture, 1.0, 1.0, this.Opacity);
            SceneBase.zh();
            SceneBase.bdx(SceneBase.po);
            this.HalfHeight = 320.0;
            this.HalfWidth = 64.0;
            this.HalfDepth = 64.0;
            // Unlike the other two layers, the glow gets world bounds around ro, rp and rs
            // directly, with no zg call before it.
            SceneBase.zf(this.ro - this.HalfWidth, this.rp - this.HalfHeight, this.rs - this.HalfDepth, this.ro + this.HalfWidth, this.rp + this.HalfHeight, this.rs + this.HalfDepth, this.GlowTexture, 1.0, 1.0, this.Opacity);
            SceneBase.bdx(SceneBase.qe);
        }
    }

    public override void __n2fa190ecab0491ca03aca394()
    {
        if (this.sk == 1.0)
        {
            if (this.IsFading == 0.0)
            {
                // IsFading only chooses the direction of the step, and both directions are scaled
                // by GameState.HalfValue.
                this.GlowLevel = SceneBase.zh(1.0, this.GlowLevel + 0.25 * GameState.HalfValue);
            }
            else
            {
                this.GlowLevel = SceneBase.zi(0.0, this.GlowLevel - 0.25 * GameState.HalfValue);
            }
        }
    }

    public override void Draw()
    {
        this.RelativeAngle = SceneBase.bdz(this.ro, this.rp, SceneBase.va.ro, SceneBase.va.rp) - 90f;
        // This choice decides whose position the planet and halo are turned toward.
        if (this.TracksAlternate == 1.0)
        {
            this.Bearing = SceneBase.bgg(SceneBase.vs.ro, SceneBase.vs.rp, SceneBase.vs.rs, this.ro, this.rp, this.rs) - 90.0;
        }
        else
        {
            this.Bearing = SceneBase.bgg(SceneBase.va.ro, SceneBase.va.rp, SceneBase.va.rs, this.ro, this.rp, this.rs) - 90.0;
        }
        // LowerDepth replaces one bound of each of the next two layers, so the halo's depth runs
        // −288 to 224 and the glow's height runs −320 to 224.
        this.LowerDepth = 224.0;
        this.HalfWidth = 256.0;
        this.HalfHeight = 256.0;
        this.HalfDepth = 256.0;
        SceneBase.bdx(SceneBase.qe);
        SceneBase.zh();
        // The planet and halo turn by 90 + Bearing, while the glow below turns by Bearing alone.
        SceneBase.zf(90.0 + this.Bearing);
        SceneBase.zh(this.RelativeAngle);
        SceneBase.zf(this.ScaleFactor, this.ScaleFactor, this.ScaleFactor);
        SceneBase.zg(this.ro, this.rp, this.rs);
        SceneBase.zf(-this.HalfWidth, -this.HalfHeight, -this.HalfDepth, this.HalfWidth, this.HalfHeight, this.HalfDepth, this.PlanetTexture, 1.0, 1.0, this.Opacity);
        // The tint is set after the planet is drawn, so the planet uses qe and the halo uses
        // TintColor.
        SceneBase.bdx(this.TintColor);
        this.HalfDepth = 288.0;
        this.HalfWidth = 192.0;
        this.HalfHeight = 192.0;
        SceneBase.zh();
        SceneBase.zf(90.0 + this.Bearing);
        SceneBase.zh(this.RelativeAngle);
        SceneBase.zf(this.ScaleFactor, this.ScaleFactor, this.ScaleFactor);
        SceneBase.zg(this.ro, this.rp, this.rs);
        SceneBase.zf(-this.HalfWidth, -this.HalfHeight, -this.HalfDepth, this.HalfWidth, this.HalfHeight, this.LowerDepth, this.HaloTexture, 1.0, 1.0, this.Opacity);
        SceneBase.bdx(SceneBase.po);
        this.HalfHeight = 320.0;
        this.HalfWidth = 64.0;
        this.HalfDepth = 64.0;
        SceneBase.zh();
        SceneBase.zf(this.Bearing);
        SceneBase.zh(this.RelativeAngle);
        SceneBase.zf(this.ScaleFactor, this.ScaleFactor, this.ScaleFactor);
        SceneBase.zg(this.ro, this.rp, this.rs);
        SceneBase.zf(-this.HalfWidth, -this.HalfHeight, -this.HalfDepth, this.HalfWidth, this.LowerDepth, this.HalfDepth, this.GlowTexture, 1.0, 1.0, this.Opacity);
        SceneBase.zh();
        SceneBase.bdx(SceneBase.qe);
        SceneBase.bdx(SceneBase.po);
        this.RingRadius = 256.0;
        this.RingSpan = 512.0;
        this.RingHeight = 320.0;
        // The two extra layers sit at rs ± 320 and span ro/rp ± 512. Their inner depth bound moves
        // toward rs as GlowLevel grows. Example: at GlowLevel 1 the upper layer runs from rs + 320
        // to rs, and at 0.5 it runs to rs + 160.
        if (this.GlowLevel > 0.0)
        {
            SceneBase.zg(this.ro - this.RingSpan, this.rp - this.RingSpan, this.rs + this.RingHeight, this.ro + this.RingSpan, this.rp + this.RingSpan, this.rs + this.RingHeight - this.GlowLevel * this.RingHeight, SceneBase.zf((double)SceneBase.xn, 0.0), 1.0, 1.0);
            SceneBase.zg(this.ro - this.RingSpan, this.rp - this.RingSpan, this.rs - this.RingHeight, this.ro + this.RingSpan, this.rp + this.RingSpan, this.rs - this.RingHeight + this.GlowLevel * this.RingHeight, SceneBase.zf((double)SceneBase.xn, 0.0), 1.0, 1.0);
        }
    }

    public override void ResetDefaults()
    {
        this.sg = -1.0;
        this.sj = 0.0;
        this.sk = 1.0;
        this.sn = 0.0;
        this.sm = 0.0;
        this.si = -1.0;
        this.sh = -1.0;
        this.sf = 20.0;
        this.sl = StringTable.azv(1422430755);
    }
}
