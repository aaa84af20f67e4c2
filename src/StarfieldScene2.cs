/*
 * Builds and animates a scene of particles, stacked tiled planes, a four-armed structure with
 * swinging pieces, and a spinning box. Initialize fills the per-particle, per-layer, per-arm and
 * palette tables, then calls HandleEvent with ids 0, 3 and 10 to load the face tables, pick
 * colours and set visibility and colour overrides. Each frame, Step advances particle angles, fade
 * progress and the target point. Draw sets the centre ro/rp, draws the arms through HandleEvent(2)
 * when IsActive is 1, then draws particles, layers and glows. HandleEvent(1) draws the particles
 * in a second, separate pass, and DrawBorders emits the arm outline as segments.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Most state is public doubles plus DoubleBuffer and ColorBuffer tables indexed by a double. Flag
/// fields use 0.0 and 1.0 as false and true. ParticleIndex is the loop counter in every method, so
/// a loop body must never call another method that also walks ParticleIndex; no shown loop does.
/// </summary>
public sealed class StarfieldScene2 : SpriteActor
{
    /// <summary>
    /// The order of steps matters. ParticleCount must be set before the particle loop and before
    /// HandleEvent(10). LayerCount must also be set before HandleEvent(10), Variant before
    /// HandleEvent(0), and PaletteChoices before HandleEvent(3).
    /// </summary>
    public override void Initialize()
    {
        // IsActive and WarpEnabled start at 0. Draw therefore skips the arm pass, and every warp
        // blend stays off until these fields become 1.
        this.IsActive = 0.0;
        this.ScrollOffset = 0.0;
        this.WarpEnabled = 0.0;
        // Variant 2 selects the third face table in HandleEvent(0), and the check below adds 17
        // particles for it.
        this.Variant = 2.0;
        this.CenterX = (double)SceneBase.lm / 2.0;
        this.CenterY = (double)SceneBase.ln / 2.0;
        // 44 matches the 44 entries (0–43) of the Variant 0 and Variant 1 face tables. Variant 2
        // raises the count to 61, matching that table's entries 0–60, so each particle index has
        // exactly one face entry.
        this.ParticleCount = 44.0;
        bool flag = this.Variant == 2.0;
        if (flag)
        {
            this.ParticleCount += 17.0;
        }
        this.ParticleIndex = 0.0;
        // Each particle gets three size values of 32 plus bby(32) and a depth of 640 plus
        // bby(2560). Its X/Y start at CenterX/CenterY, offset by bcw/bdi of SpawnRadius at
        // SpawnAngle. Both SpawnAngle and SpawnRadius are scratch values that are redrawn for
        // every particle.
        while (this.ParticleIndex < this.ParticleCount)
        {
            this.ParticleX.ch(this.ParticleIndex, 32.0 + SceneBase.bby(32.0));
            this.ParticleY.ch(this.ParticleIndex, 32.0 + SceneBase.bby(32.0));
            this.ParticleZ.ch(this.ParticleIndex, 32.0 + SceneBase.bby(32.0));
            this.WorldZ.ch(this.ParticleIndex, 640.0 + SceneBase.bby(2560.0));
            this.SpawnAngle = SceneBase.bby(360.0);
            this.SpawnRadius = 2560.0 + SceneBase.bby(2304.0);
            this.WorldX.ch(this.ParticleIndex, this.CenterX + SceneBase.bcw(this.SpawnRadius, this.SpawnAngle));
            this.WorldY.ch(this.ParticleIndex, this.CenterY + SceneBase.bdi(this.SpawnRadius, this.SpawnAngle));
            // The Trail values start at bby(360). Step adds the matching velocity to them, and
            // Draw passes them to zf, zg and zh before placing the particle.
            this.TrailX.ch(this.ParticleIndex, SceneBase.bby(360.0));
            this.TrailY.ch(this.ParticleIndex, SceneBase.bby(360.0));
            this.TrailZ.ch(this.ParticleIndex, SceneBase.bby(360.0));
            // Each velocity component is 1 plus bby(1), multiplied by the integer that bcp(1, -1)
            // returns. Step adds it to the trail value once per frame.
            this.VelocityX.ch(this.ParticleIndex, (1.0 + SceneBase.bby(1.0)) * (double)SceneBase.bcp(1, -1));
            this.VelocityY.ch(this.ParticleIndex, (1.0 + SceneBase.bby(1.0)) * (double)SceneBase.bcp(1, -1));
            this.VelocityZ.ch(this.ParticleIndex, (1.0 + SceneBase.bby(1.0)) * (double)SceneBase.bcp(1, -1));
            this.ParticleAlpha.ch(this.ParticleIndex, SceneBase.bby(255.0));
            // FadeProgress starts at 0. Only Step raises it, by FadeRate times HalfValue, and only
            // while WarpEnabled is 1 and GameState.Level is 0.
            this.FadeRate.ch(this.ParticleIndex, 0.0025 + SceneBase.bby(0.0025));
            this.FadeProgress.ch(this.ParticleIndex, 0.0);
            this.ParticleIndex += 1.0;
        }
        // Fills FaceAngle, FaceLength and FaceKind for the Variant chosen above.
        this.HandleEvent(0.0);
        // WarpScale multiplies FaceLength into a distance from ro/rp; for example, length 4.12
        // times 80 gives 329.6. LayerSpacing of 64 is the depth gap between tiled planes.
        this.WarpScale = 80.0;
        this.WarpPhase = 0.0;
        this.LayerSpacing = 64.0;
        // With QuaternaryBinding true, Speed 0 gives 10 layers, Speed 1 gives 15 and any other
        // Speed gives 20. With it false, there are 15 layers.
        bool hd = (bool)GameState.QuaternaryBinding;
        if (hd)
        {
            bool flag2 = GameState.Speed == 0.0;
            if (flag2)
            {
                this.LayerCount = 10.0;
            }
            else
            {
                bool flag3 = GameState.Speed == 1.0;
                if (flag3)
                {
                    this.LayerCount = 15.0;
                }
                else
                {
                    this.LayerCount = 20.0;
                }
            }
        }
        else
        {
            this.LayerCount = 15.0;
        }
        // For example, 15 layers give a LayerStep of 1/15 ≈ 0.0667.
        this.LayerStep = 1.0 / this.LayerCount;
        this.ParticleIndex = 0.0;
        // Every layer starts at angle 0. Indices where zn(index, 2) is 0 get direction -0.5; the
        // rest get +0.5.
        while (this.ParticleIndex < this.LayerCount)
        {
            this.LayerAngle.ch(this.ParticleIndex, 0.0);
            bool flag4 = SceneBase.zn(this.ParticleIndex, 2.0) == 0.0;
            if (flag4)
            {
                this.LayerDirection.ch(this.ParticleIndex, -0.5);
            }
            else
            {
                this.LayerDirection.ch(this.ParticleIndex, 0.5);
            }
            this.ParticleIndex += 1.0;
        }
        // All four arm slots start at open value 0. HandleEvent(2) keeps a slot at 0 until
        // SceneBase.va comes within 128 of that slot's point.
        this.ParticleIndex = 0.0;
        while (this.ParticleIndex < 4.0)
        {
            this.ArmOpenAngles.ch(this.ParticleIndex, 0.0);
            this.ParticleIndex += 1.0;
        }
        // Base angles per slot are 0 → 270, 1 → 0, 2 → 90 and 3 → 180. HandleEvent(2) adds each
        // slot's open value to its base angle to aim that arm's 128-long swinging piece.
        this.ArmBaseAngles.ch(0.0, 270.0);
        this.ArmBaseAngles.ch(1.0, 0.0);
        this.ArmBaseAngles.ch(2.0, 90.0);
        this.ArmBaseAngles.ch(3.0, 180.0);
        // Each test draws a fresh bby(100), and the first result below 20 picks that ordering; if
        // none hits, the final else applies. The six branches cover all six orderings of 0, 1 and
        // 2. The results become the ym frames for the end pieces of slots 0, 1 and 2.
        bool flag5 = SceneBase.bby(100.0) < 20.0;
        if (flag5)
        {
            this.ArmFrames.ch(0.0, 0.0);
            this.ArmFrames.ch(1.0, 1.0);
            this.ArmFrames.ch(2.0, 2.0);
        }
        else
        {
            bool flag6 = SceneBase.bby(100.0) < 20.0;
            if (flag6)
            {
                this.ArmFrames.ch(0.0, 1.0);
                this.ArmFrames.ch(1.0, 2.0);
                this.ArmFrames.ch(2.0, 0.0);
            }
            else
            {
                bool flag7 = SceneBase.bby(100.0) < 20.0;
                if (flag7)
                {
                    this.ArmFrames.ch(0.0, 2.0);
                    this.ArmFrames.ch(1.0, 0.0);
                    this.ArmFrames.ch(2.0, 1.0);
                }
                else
                {
                    bool flag8 = SceneBase.bby(100.0) < 20.0;
                    if (flag8)
                    {
                        this.ArmFrames.ch(0.0, 2.0);
                        this.ArmFrames.ch(1.0, 1.0);
                        this.ArmFrames.ch(2.0, 0.0);
                    }
                    else
                    {
                        bool flag9 = SceneBase.bby(100.0) < 20.0;
                        if (flag9)
                        {
                            this.ArmFrames.ch(0.0, 0.0);
                            this.ArmFrames.ch(1.0, 2.0);
                            this.ArmFrames.ch(2.0, 1.0);
                        }
                        else
                        {
                            this.ArmFrames.ch(0.0, 1.0);
                            this.ArmFrames.ch(1.0, 0.0);
                            this.ArmFrames.ch(2.0, 2.0);
                        }
                    }
                }
            }
        }
        // Arm walls sit 448 from the centre, with a gap from -64 to +64 between wall halves.
        // Beyond each wall, an end piece 256 wide (±ArmWidth) extends 384 further. The marker
        // offsets shift the two large marker quads drawn in HandleEvent(2).
        this.ArmLength = 448.0;
        this.ArmWidth = 128.0;
        this.ArmTail = 384.0;
        this.ArmInset = 64.0;
        this.MarkerOffsetX = 64.0;
        this.MarkerOffsetY = -448.0;
        // The target starts at the centre, offset by ArmLength + ArmTail/2 = 448 + 192 = 640
        // through bcw/bdi at angle TargetSlot × 90. TargetSlot comes from bbs(bby(4.0)) and is
        // used as one of the four arm slots.
        this.TargetX = (double)SceneBase.lm / 2.0;
        this.TargetY = (double)SceneBase.ln / 2.0;
        // RotationTimer is passed as the third coordinate when the spinning box is placed. Step
        // raises it by HalfValue × 20, through bgh with 9999 as the upper argument.
        this.RotationTimer = 64.0;
        this.TargetSlot = SceneBase.bbs(SceneBase.bby(4.0));
        this.TargetX += SceneBase.bcw(this.ArmLength + this.ArmTail / 2.0, this.TargetSlot * 90.0);
        this.TargetY += SceneBase.bdi(this.ArmLength + this.ArmTail / 2.0, this.TargetSlot * 90.0);
        // Starts at -1 so that the first HandleEvent(3) steps it to 0.
        this.PaletteIndex = -1.0;
        // There are nine pairs, numbered 0–8. Pair i links PrimaryPalette[i] with
        // SecondaryPalette[i], and each colour is built by bbp from three values out of 0, 128 and
        // 255.
        this.PrimaryPalette.ce(0.0, SceneBase.bbp(255.0, 0.0, 0.0));
        this.SecondaryPalette.ce(0.0, SceneBase.bbp(0.0, 255.0, 255.0));
        this.PrimaryPalette.ce(1.0, SceneBase.bbp(0.0, 255.0, 0.0));
        this.SecondaryPalette.ce(1.0, SceneBase.bbp(255.0, 0.0, 255.0));
        this.PrimaryPalette.ce(2.0, SceneBase.bbp(0.0, 0.0, 255.0));
        this.SecondaryPalette.ce(2.0, SceneBase.bbp(255.0, 255.0, 0.0));
        this.PrimaryPalette.ce(3.0, SceneBase.bbp(255.0, 128.0, 0.0));
        this.SecondaryPalette.ce(3.0, SceneBase.bbp(0.0, 128.0, 255.0));
        this.PrimaryPalette.ce(4.0, SceneBase.bbp(0.0, 255.0, 128.0));
        this.SecondaryPalette.ce(4.0, SceneBase.bbp(255.0, 0.0, 128.0));
        this.PrimaryPalette.ce(5.0, SceneBase.bbp(128.0, 0.0, 255.0));
        this.SecondaryPalette.ce(5.0, SceneBase.bbp(128.0, 255.0, 0.0));
        this.PrimaryPalette.ce(6.0, SceneBase.bbp(255.0, 0.0, 128.0));
        this.SecondaryPalette.ce(6.0, SceneBase.bbp(0.0, 255.0, 128.0));
        this.PrimaryPalette.ce(7.0, SceneBase.bbp(128.0, 255.0, 0.0));
        this.SecondaryPalette.ce(7.0, SceneBase.bbp(128.0, 0.0, 255.0));
        this.PrimaryPalette.ce(8.0, SceneBase.bbp(0.0, 128.0, 255.0));
        this.SecondaryPalette.ce(8.0, SceneBase.bbp(255.0, 128.0, 0.0));
        // Slot 0 is fixed at palette 3. Each later slot is seeded with slot 0's value, so its loop
        // runs at least once. It is then redrawn from zu(8.0) until it differs from every earlier
        // slot, which leaves four distinct palette numbers.
        this.PaletteChoices.ch(0.0, 3.0);
        this.PaletteChoices.ch(1.0, this.PaletteChoices.ch(0.0));
        while (this.PaletteChoices.ch(1.0) == this.PaletteChoices.ch(0.0))
        {
            this.PaletteChoices.ch(1.0, SceneBase.zu(8.0));
        }
        this.PaletteChoices.ch(2.0, this.PaletteChoices.ch(0.0));
        while (this.PaletteChoices.ch(2.0) == this.PaletteChoices.ch(0.0) || this.PaletteChoices.ch(2.0) == this.PaletteChoices.ch(1.0))
        {
            this.PaletteChoices.ch(2.0, SceneBase.zu(8.0));
        }
        this.PaletteChoices.ch(3.0, this.PaletteChoices.ch(0.0));
        while (this.PaletteChoices.ch(3.0) == this.PaletteChoices.ch(0.0) || (this.PaletteChoices.ch(3.0) == this.PaletteChoices.ch(1.0) || this.PaletteChoices.ch(3.0) == this.PaletteChoices.ch(2.0)))
        {
            this.PaletteChoices.ch(3.0, SceneBase.zu(8.0));
        }
        // HandleEvent(3) takes the colours for PaletteIndex 0, which is palette pair 3.
        // HandleEvent(10) then sets the layer and particle flags, using the LayerCount and
        // ParticleCount fixed above.
        this.HandleEvent(3.0);
        this.HandleEvent(10.0);
    }

    /// <summary>
    /// Ids 10, 3, 0, 1, 2 and 15 are tested by separate, consecutive ifs, so an id matching none of
    /// them does nothing. Only id 15 reaches base.HandleEvent.
    /// </summary>
    public override void HandleEvent(double eventId)
    {
        // Event 10 first resets everything: every layer is visible with colour qe, both ShowFlags
        // are 1, every particle flag is 1, and every tint and overlay is qe. Draw and event 1
        // apply a stored colour only when it differs from qe, so qe means no override.
        bool flag = eventId == 10.0;
        if (flag)
        {
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.LayerCount)
            {
                this.LayerVisible.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.LayerCount)
            {
                this.LayerColors.ce(this.ParticleIndex, SceneBase.qe);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < 2.0)
            {
                this.ShowFlags.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleVisible.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleFlash.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleTints.ce(this.ParticleIndex, SceneBase.qe);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleBreak.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleMirror.ch(this.ParticleIndex, 1.0);
                this.ParticleIndex += 1.0;
            }
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleOverlays.ce(this.ParticleIndex, SceneBase.qe);
                this.ParticleIndex += 1.0;
            }
            // With Lives above 0, each flag is cleared on its own whenever bbx(0.25), bbx(0.5) or
            // bbg() returns true. Colours are replaced by bbp of three bby(255) values under the
            // same kind of test. With Lives at 0 or below, every value keeps its reset state.
            bool flag2 = GameState.Lives > 0.0;
            if (flag2)
            {
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.LayerCount)
                {
                    bool flag3 = SceneBase.bbx(0.25);
                    if (flag3)
                    {
                        this.LayerVisible.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.LayerCount)
                {
                    bool flag4 = SceneBase.bbg();
                    if (flag4)
                    {
                        this.LayerColors.ce(this.ParticleIndex, SceneBase.bbp(SceneBase.bby(255.0), SceneBase.bby(255.0), SceneBase.bby(255.0)));
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < 2.0)
                {
                    bool flag5 = SceneBase.bbg();
                    if (flag5)
                    {
                        this.ShowFlags.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag6 = SceneBase.bbx(0.5);
                    if (flag6)
                    {
                        this.ParticleVisible.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag7 = SceneBase.bbx(0.25);
                    if (flag7)
                    {
                        this.ParticleFlash.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag8 = SceneBase.bbg();
                    if (flag8)
                    {
                        this.ParticleTints.ce(this.ParticleIndex, SceneBase.bbp(SceneBase.bby(255.0), SceneBase.bby(255.0), SceneBase.bby(255.0)));
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag9 = SceneBase.bbx(0.5);
                    if (flag9)
                    {
                        this.ParticleBreak.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag10 = SceneBase.bbx(0.25);
                    if (flag10)
                    {
                        this.ParticleMirror.ch(this.ParticleIndex, 0.0);
                    }
                    this.ParticleIndex += 1.0;
                }
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    bool flag11 = SceneBase.bbg();
                    if (flag11)
                    {
                        this.ParticleOverlays.ce(this.ParticleIndex, SceneBase.bbp(SceneBase.bby(255.0), SceneBase.bby(255.0), SceneBase.bby(255.0)));
                    }
                    this.ParticleIndex += 1.0;
                }
            }
        }
        // PaletteIndex cycles 0, 1, 2, 3, then back to 0, and looks up a palette number in
        // PaletteChoices. For example, index 0 gives choice 3, which is primary bbp(255,128,0)
        // with secondary bbp(0,128,255).
        bool flag12 = eventId == 3.0;
        if (flag12)
        {
            this.PaletteIndex += 1.0;
            bool flag13 = this.PaletteIndex > 3.0;
            if (flag13)
            {
                this.PaletteIndex = 0.0;
            }
            this.PrimaryColor = this.PrimaryPalette.ce(this.PaletteChoices.ch(this.PaletteIndex));
            this.SecondaryColor = this.SecondaryPalette.ce(this.PaletteChoices.ch(this.PaletteIndex));
            // The six half fields are recomputed here from zf, zg and zh of the new colours,
            // divided by 2. Draw and event 1 build particle and base tints from the secondary
            // halves, so these must follow every palette change.
            this.SecondaryHalfR = SceneBase.zf(this.SecondaryColor) / 2.0;
            this.SecondaryHalfG = SceneBase.zg(this.SecondaryColor) / 2.0;
            this.SecondaryHalfB = SceneBase.zh(this.SecondaryColor) / 2.0;
            this.PrimaryHalfR = SceneBase.zf(this.PrimaryColor) / 2.0;
            this.PrimaryHalfG = SceneBase.zg(this.PrimaryColor) / 2.0;
            this.PrimaryHalfB = SceneBase.zh(this.PrimaryColor) / 2.0;
        }
        // Exactly one table is written, chosen by Variant: Variants 0 and 1 fill entries 0–43,
        // Variant 2 fills 0–60, and any other Variant writes nothing. Each entry holds an angle, a
        // length later scaled by WarpScale, and a kind from 0 to 4 that indexes FaceColors.
        bool flag14 = eventId == 0.0;
        if (flag14)
        {
            bool flag15 = this.Variant == 0.0;
            if (flag15)
            {
                // Variant 0 table: 44 entries whose kinds 0–4 each appear at least once.
                this.FaceAngle.ch(0.0, 135.0);
                this.FaceLength.ch(0.0, 4.95);
                this.FaceKind.ch(0.0, 1.0);
                this.FaceAngle.ch(1.0, 144.46);
                this.FaceLength.ch(1.0, 4.3);
                this.FaceKind.ch(1.0, 1.0);
                this.FaceAngle.ch(2.0, 156.8);
                this.FaceLength.ch(2.0, 3.81);
                this.FaceKind.ch(2.0, 1.0);
                this.FaceAngle.ch(3.0, 171.87);
                this.FaceLength.ch(3.0, 3.54);
                this.FaceKind.ch(3.0, 1.0);
                this.FaceAngle.ch(4.0, 188.13);
                this.FaceLength.ch(4.0, 3.54);
                this.FaceKind.ch(4.0, 4.0);
                this.FaceAngle.ch(5.0, 203.2);
                this.FaceLength.ch(5.0, 3.81);
                this.FaceKind.ch(5.0, 4.0);
                this.FaceAngle.ch(6.0, 215.54);
                this.FaceLength.ch(6.0, 4.3);
                this.FaceKind.ch(6.0, 4.0);
                this.FaceAngle.ch(7.0, 225.0);
                this.FaceLength.ch(7.0, 4.95);
                this.FaceKind.ch(7.0, 4.0);
                this.FaceAngle.ch(8.0, 135.0);
                this.FaceLength.ch(8.0, 3.54);
                this.FaceKind.ch(8.0, 1.0);
                this.FaceAngle.ch(9.0, 149.04);
                this.FaceLength.ch(9.0, 2.92);
                this.FaceKind.ch(9.0, 1.0);
                this.FaceAngle.ch(10.0, 168.69);
                this.FaceLength.ch(10.0, 2.55);
                this.FaceKind.ch(10.0, 2.0);
                this.FaceAngle.ch(11.0, 191.31);
                this.FaceLength.ch(11.0, 2.55);
                this.FaceKind.ch(11.0, 2.0);
                this.FaceAngle.ch(12.0, 210.96);
                this.FaceLength.ch(12.0, 2.92);
                this.FaceKind.ch(12.0, 4.0);
                this.FaceAngle.ch(13.0, 225.0);
                this.FaceLength.ch(13.0, 3.54);
                this.FaceKind.ch(13.0, 4.0);
                this.FaceAngle.ch(14.0, 161.57);
                this.FaceLength.ch(14.0, 1.58);
                this.FaceKind.ch(14.0, 2.0);
                this.FaceAngle.ch(15.0, 198.43);
                this.FaceLength.ch(15.0, 1.58);
                this.FaceKind.ch(15.0, 2.0);
                this.FaceAngle.ch(16.0, 108.43);
                this.FaceLength.ch(16.0, 1.58);
                this.FaceKind.ch(16.0, 2.0);
                this.FaceAngle.ch(17.0, 135.0);
                this.FaceLength.ch(17.0, 0.71);
                this.FaceKind.ch(17.0, 2.0);
                this.FaceAngle.ch(18.0, 225.0);
                this.FaceLength.ch(18.0, 0.71);
                this.FaceKind.ch(18.0, 2.0);
                this.FaceAngle.ch(19.0, 251.57);
                this.FaceLength.ch(19.0, 1.58);
                this.FaceKind.ch(19.0, 2.0);
                this.FaceAngle.ch(20.0, 81.87);
                this.FaceLength.ch(20.0, 3.54);
                this.FaceKind.ch(20.0, 0.0);
                this.FaceAngle.ch(21.0, 78.69);
                this.FaceLength.ch(21.0, 2.55);
                this.FaceKind.ch(21.0, 0.0);
                this.FaceAngle.ch(22.0, 71.57);
                this.FaceLength.ch(22.0, 1.58);
                this.FaceKind.ch(22.0, 0.0);
                this.FaceAngle.ch(23.0, 45.0);
                this.FaceLength.ch(23.0, 0.71);
                this.FaceKind.ch(23.0, 0.0);
                this.FaceAngle.ch(24.0, 315.0);
                this.FaceLength.ch(24.0, 0.71);
                this.FaceKind.ch(24.0, 0.0);
                this.FaceAngle.ch(25.0, 288.43);
                this.FaceLength.ch(25.0, 1.58);
                this.FaceKind.ch(25.0, 0.0);
                this.FaceAngle.ch(26.0, 281.31);
                this.FaceLength.ch(26.0, 2.55);
                this.FaceKind.ch(26.0, 0.0);
                this.FaceAngle.ch(27.0, 278.13);
                this.FaceLength.ch(27.0, 3.54);
                this.FaceKind.ch(27.0, 0.0);
                this.FaceAngle.ch(28.0, 66.8);
                this.FaceLength.ch(28.0, 3.81);
                this.FaceKind.ch(28.0, 0.0);
                this.FaceAngle.ch(29.0, 59.04);
                this.FaceLength.ch(29.0, 2.92);
                this.FaceKind.ch(29.0, 0.0);
                this.FaceAngle.ch(30.0, 45.0);
                this.FaceLength.ch(30.0, 2.12);
                this.FaceKind.ch(30.0, 1.0);
                this.FaceAngle.ch(31.0, 18.43);
                this.FaceLength.ch(31.0, 1.58);
                this.FaceKind.ch(31.0, 1.0);
                this.FaceAngle.ch(32.0, 341.57);
                this.FaceLength.ch(32.0, 1.58);
                this.FaceKind.ch(32.0, 3.0);
                this.FaceAngle.ch(33.0, 315.0);
                this.FaceLength.ch(33.0, 2.12);
                this.FaceKind.ch(33.0, 3.0);
                this.FaceAngle.ch(34.0, 300.96);
                this.FaceLength.ch(34.0, 2.92);
                this.FaceKind.ch(34.0, 0.0);
                this.FaceAngle.ch(35.0, 293.2);
                this.FaceLength.ch(35.0, 3.81);
                this.FaceKind.ch(35.0, 0.0);
                this.FaceAngle.ch(36.0, 30.96);
                this.FaceLength.ch(36.0, 2.92);
                this.FaceKind.ch(36.0, 1.0);
                this.FaceAngle.ch(37.0, 11.31);
                this.FaceLength.ch(37.0, 2.55);
                this.FaceKind.ch(37.0, 1.0);
                this.FaceAngle.ch(38.0, 348.69);
                this.FaceLength.ch(38.0, 2.55);
                this.FaceKind.ch(38.0, 3.0);
                this.FaceAngle.ch(39.0, 329.04);
                this.FaceLength.ch(39.0, 2.92);
                this.FaceKind.ch(39.0, 3.0);
                this.FaceAngle.ch(40.0, 23.2);
                this.FaceLength.ch(40.0, 3.81);
                this.FaceKind.ch(40.0, 2.0);
                this.FaceAngle.ch(41.0, 8.13);
                this.FaceLength.ch(41.0, 3.54);
                this.FaceKind.ch(41.0, 2.0);
                this.FaceAngle.ch(42.0, 351.87);
                this.FaceLength.ch(42.0, 3.54);
                this.FaceKind.ch(42.0, 2.0);
                this.FaceAngle.ch(43.0, 336.8);
                this.FaceLength.ch(43.0, 3.81);
                this.FaceKind.ch(43.0, 2.0);
            }
            else
            {
                bool flag16 = this.Variant == 1.0;
                if (flag16)
                {
                    // Variant 1 table: 44 entries using the same angle-and-length layout, with
                    // kinds 0–3.
                    this.FaceAngle.ch(0.0, 171.87);
                    this.FaceLength.ch(0.0, 3.54);
                    this.FaceKind.ch(0.0, 2.0);
                    this.FaceAngle.ch(1.0, 188.13);
                    this.FaceLength.ch(1.0, 3.54);
                    this.FaceKind.ch(1.0, 2.0);
                    this.FaceAngle.ch(2.0, 168.69);
                    this.FaceLength.ch(2.0, 2.55);
                    this.FaceKind.ch(2.0, 2.0);
                    this.FaceAngle.ch(3.0, 191.31);
                    this.FaceLength.ch(3.0, 2.55);
                    this.FaceKind.ch(3.0, 2.0);
                    this.FaceAngle.ch(4.0, 135.0);
                    this.FaceLength.ch(4.0, 2.12);
                    this.FaceKind.ch(4.0, 2.0);
                    this.FaceAngle.ch(5.0, 161.57);
                    this.FaceLength.ch(5.0, 1.58);
                    this.FaceKind.ch(5.0, 2.0);
                    this.FaceAngle.ch(6.0, 198.43);
                    this.FaceLength.ch(6.0, 1.58);
                    this.FaceKind.ch(6.0, 2.0);
                    this.FaceAngle.ch(7.0, 225.0);
                    this.FaceLength.ch(7.0, 2.12);
                    this.FaceKind.ch(7.0, 2.0);
                    this.FaceAngle.ch(8.0, 108.43);
                    this.FaceLength.ch(8.0, 1.58);
                    this.FaceKind.ch(8.0, 2.0);
                    this.FaceAngle.ch(9.0, 135.0);
                    this.FaceLength.ch(9.0, 0.71);
                    this.FaceKind.ch(9.0, 2.0);
                    this.FaceAngle.ch(10.0, 225.0);
                    this.FaceLength.ch(10.0, 0.71);
                    this.FaceKind.ch(10.0, 2.0);
                    this.FaceAngle.ch(11.0, 251.57);
                    this.FaceLength.ch(11.0, 1.58);
                    this.FaceKind.ch(11.0, 2.0);
                    this.FaceAngle.ch(12.0, 81.87);
                    this.FaceLength.ch(12.0, 3.54);
                    this.FaceKind.ch(12.0, 0.0);
                    this.FaceAngle.ch(13.0, 78.69);
                    this.FaceLength.ch(13.0, 2.55);
                    this.FaceKind.ch(13.0, 0.0);
                    this.FaceAngle.ch(14.0, 71.57);
                    this.FaceLength.ch(14.0, 1.58);
                    this.FaceKind.ch(14.0, 0.0);
                    this.FaceAngle.ch(15.0, 45.0);
                    this.FaceLength.ch(15.0, 0.71);
                    this.FaceKind.ch(15.0, 0.0);
                    this.FaceAngle.ch(16.0, 315.0);
                    this.FaceLength.ch(16.0, 0.71);
                    this.FaceKind.ch(16.0, 0.0);
                    this.FaceAngle.ch(17.0, 288.43);
                    this.FaceLength.ch(17.0, 1.58);
                    this.FaceKind.ch(17.0, 0.0);
                    this.FaceAngle.ch(18.0, 281.31);
                    this.FaceLength.ch(18.0, 2.55);
                    this.FaceKind.ch(18.0, 0.0);
                    this.FaceAngle.ch(19.0, 278.13);
                    this.FaceLength.ch(19.0, 3.54);
                    this.FaceKind.ch(19.0, 0.0);
                    this.FaceAngle.ch(20.0, 71.57);
                    this.FaceLength.ch(20.0, 4.74);
                    this.FaceKind.ch(20.0, 0.0);
                    this.FaceAngle.ch(21.0, 66.8);
                    this.FaceLength.ch(21.0, 3.81);
                    this.FaceKind.ch(21.0, 0.0);
                    this.FaceAngle.ch(22.0, 59.04);
                    this.FaceLength.ch(22.0, 2.92);
                    this.FaceKind.ch(22.0, 0.0);
                    this.FaceAngle.ch(23.0, 45.0);
                    this.FaceLength.ch(23.0, 2.12);
                    this.FaceKind.ch(23.0, 0.0);
                    this.FaceAngle.ch(24.0, 18.43);
                    this.FaceLength.ch(24.0, 1.58);
                    this.FaceKind.ch(24.0, 0.0);
                    this.FaceAngle.ch(25.0, 341.57);
                    this.FaceLength.ch(25.0, 1.58);
                    this.FaceKind.ch(25.0, 0.0);
                    this.FaceAngle.ch(26.0, 315.0);
                    this.FaceLength.ch(26.0, 2.12);
                    this.FaceKind.ch(26.0, 0.0);
                    this.FaceAngle.ch(27.0, 300.96);
                    this.FaceLength.ch(27.0, 2.92);
                    this.FaceKind.ch(27.0, 0.0);
                    this.FaceAngle.ch(28.0, 293.2);
                    this.FaceLength.ch(28.0, 3.81);
                    this.FaceKind.ch(28.0, 0.0);
                    this.FaceAngle.ch(29.0, 288.43);
                    this.FaceLength.ch(29.0, 4.74);
                    this.FaceKind.ch(29.0, 0.0);
                    this.FaceAngle.ch(30.0, 54.46);
                    this.FaceLength.ch(30.0, 4.3);
                    this.FaceKind.ch(30.0, 0.0);
                    this.FaceAngle.ch(31.0, 45.0);
                    this.FaceLength.ch(31.0, 3.54);
                    this.FaceKind.ch(31.0, 0.0);
                    this.FaceAngle.ch(32.0, 30.96);
                    this.FaceLength.ch(32.0, 2.92);
                    this.FaceKind.ch(32.0, 1.0);
                    this.FaceAngle.ch(33.0, 11.31);
                    this.FaceLength.ch(33.0, 2.55);
                    this.FaceKind.ch(33.0, 1.0);
                    this.FaceAngle.ch(34.0, 348.69);
                    this.FaceLength.ch(34.0, 2.55);
                    this.FaceKind.ch(34.0, 3.0);
                    this.FaceAngle.ch(35.0, 329.04);
                    this.FaceLength.ch(35.0, 2.92);
                    this.FaceKind.ch(35.0, 3.0);
                    this.FaceAngle.ch(36.0, 315.0);
                    this.FaceLength.ch(36.0, 3.54);
                    this.FaceKind.ch(36.0, 0.0);
                    this.FaceAngle.ch(37.0, 305.54);
                    this.FaceLength.ch(37.0, 4.3);
                    this.FaceKind.ch(37.0, 0.0);
                    this.FaceAngle.ch(38.0, 23.2);
                    this.FaceLength.ch(38.0, 3.81);
                    this.FaceKind.ch(38.0, 1.0);
                    this.FaceAngle.ch(39.0, 8.13);
                    this.FaceLength.ch(39.0, 3.54);
                    this.FaceKind.ch(39.0, 1.0);
                    this.FaceAngle.ch(40.0, 351.87);
                    this.FaceLength.ch(40.0, 3.54);
                    this.FaceKind.ch(40.0, 3.0);
                    this.FaceAngle.ch(41.0, 336.8);
                    this.FaceLength.ch(41.0, 3.81);
                    this.FaceKind.ch(41.0, 3.0);
                    this.FaceAngle.ch(42.0, 6.34);
                    this.FaceLength.ch(42.0, 4.53);
                    this.FaceKind.ch(42.0, 2.0);
                    this.FaceAngle.ch(43.0, 353.66);
                    this.FaceLength.ch(43.0, 4.53);
                    this.FaceKind.ch(43.0, 2.0);
                }
                else
                {
                    bool flag17 = this.Variant == 2.0;
                    if (flag17)
                    {
                        // Variant 2 table, the one Initialize selects: 61 entries. Entry 23 has
                        // length 0, so its warp offset is bcw/bdi of a zero distance.
                        this.FaceAngle.ch(0.0, 180.0);
                        this.FaceLength.ch(0.0, 5.0);
                        this.FaceKind.ch(0.0, 2.0);
                        this.FaceAngle.ch(1.0, 165.96);
                        this.FaceLength.ch(1.0, 4.12);
                        this.FaceKind.ch(1.0, 2.0);
                        this.FaceAngle.ch(2.0, 180.0);
                        this.FaceLength.ch(2.0, 4.0);
                        this.FaceKind.ch(2.0, 2.0);
                        this.FaceAngle.ch(3.0, 194.04);
                        this.FaceLength.ch(3.0, 4.12);
                        this.FaceKind.ch(3.0, 2.0);
                        this.FaceAngle.ch(4.0, 146.31);
                        this.FaceLength.ch(4.0, 3.61);
                        this.FaceKind.ch(4.0, 2.0);
                        this.FaceAngle.ch(5.0, 161.57);
                        this.FaceLength.ch(5.0, 3.16);
                        this.FaceKind.ch(5.0, 2.0);
                        this.FaceAngle.ch(6.0, 180.0);
                        this.FaceLength.ch(6.0, 3.0);
                        this.FaceKind.ch(6.0, 2.0);
                        this.FaceAngle.ch(7.0, 198.43);
                        this.FaceLength.ch(7.0, 3.16);
                        this.FaceKind.ch(7.0, 2.0);
                        this.FaceAngle.ch(8.0, 213.69);
                        this.FaceLength.ch(8.0, 3.61);
                        this.FaceKind.ch(8.0, 2.0);
                        this.FaceAngle.ch(9.0, 135.0);
                        this.FaceLength.ch(9.0, 2.83);
                        this.FaceKind.ch(9.0, 2.0);
                        this.FaceAngle.ch(10.0, 153.43);
                        this.FaceLength.ch(10.0, 2.24);
                        this.FaceKind.ch(10.0, 2.0);
                        this.FaceAngle.ch(11.0, 180.0);
                        this.FaceLength.ch(11.0, 2.0);
                        this.FaceKind.ch(11.0, 2.0);
                        this.FaceAngle.ch(12.0, 206.57);
                        this.FaceLength.ch(12.0, 2.24);
                        this.FaceKind.ch(12.0, 2.0);
                        this.FaceAngle.ch(13.0, 225.0);
                        this.FaceLength.ch(13.0, 2.83);
                        this.FaceKind.ch(13.0, 2.0);
                        this.FaceAngle.ch(14.0, 116.57);
                        this.FaceLength.ch(14.0, 2.24);
                        this.FaceKind.ch(14.0, 2.0);
                        this.FaceAngle.ch(15.0, 135.0);
                        this.FaceLength.ch(15.0, 1.41);
                        this.FaceKind.ch(15.0, 2.0);
                        this.FaceAngle.ch(16.0, 180.0);
                        this.FaceLength.ch(16.0, 1.0);
                        this.FaceKind.ch(16.0, 2.0);
                        this.FaceAngle.ch(17.0, 225.0);
                        this.FaceLength.ch(17.0, 1.41);
                        this.FaceKind.ch(17.0, 2.0);
                        this.FaceAngle.ch(18.0, 243.43);
                        this.FaceLength.ch(18.0, 2.24);
                        this.FaceKind.ch(18.0, 2.0);
                        this.FaceAngle.ch(19.0, 90.0);
                        this.FaceLength.ch(19.0, 4.0);
                        this.FaceKind.ch(19.0, 0.0);
                        this.FaceAngle.ch(20.0, 90.0);
                        this.FaceLength.ch(20.0, 3.0);
                        this.FaceKind.ch(20.0, 0.0);
                        this.FaceAngle.ch(21.0, 90.0);
                        this.FaceLength.ch(21.0, 2.0);
                        this.FaceKind.ch(21.0, 0.0);
                        this.FaceAngle.ch(22.0, 90.0);
                        this.FaceLength.ch(22.0, 1.0);
                        this.FaceKind.ch(22.0, 0.0);
                        this.FaceAngle.ch(23.0, 0.0);
                        this.FaceLength.ch(23.0, 0.0);
                        this.FaceKind.ch(23.0, 0.0);
                        this.FaceAngle.ch(24.0, 270.0);
                        this.FaceLength.ch(24.0, 1.0);
                        this.FaceKind.ch(24.0, 0.0);
                        this.FaceAngle.ch(25.0, 270.0);
                        this.FaceLength.ch(25.0, 2.0);
                        this.FaceKind.ch(25.0, 0.0);
                        this.FaceAngle.ch(26.0, 270.0);
                        this.FaceLength.ch(26.0, 3.0);
                        this.FaceKind.ch(26.0, 0.0);
                        this.FaceAngle.ch(27.0, 270.0);
                        this.FaceLength.ch(27.0, 4.0);
                        this.FaceKind.ch(27.0, 0.0);
                        this.FaceAngle.ch(28.0, 78.69);
                        this.FaceLength.ch(28.0, 5.1);
                        this.FaceKind.ch(28.0, 0.0);
                        this.FaceAngle.ch(29.0, 75.96);
                        this.FaceLength.ch(29.0, 4.12);
                        this.FaceKind.ch(29.0, 0.0);
                        this.FaceAngle.ch(30.0, 71.57);
                        this.FaceLength.ch(30.0, 3.16);
                        this.FaceKind.ch(30.0, 0.0);
                        this.FaceAngle.ch(31.0, 63.43);
                        this.FaceLength.ch(31.0, 2.24);
                        this.FaceKind.ch(31.0, 0.0);
                        this.FaceAngle.ch(32.0, 45.0);
                        this.FaceLength.ch(32.0, 1.41);
                        this.FaceKind.ch(32.0, 0.0);
                        this.FaceAngle.ch(33.0, 0.0);
                        this.FaceLength.ch(33.0, 1.0);
                        this.FaceKind.ch(33.0, 0.0);
                        this.FaceAngle.ch(34.0, 315.0);
                        this.FaceLength.ch(34.0, 1.41);
                        this.FaceKind.ch(34.0, 0.0);
                        this.FaceAngle.ch(35.0, 296.57);
                        this.FaceLength.ch(35.0, 2.24);
                        this.FaceKind.ch(35.0, 0.0);
                        this.FaceAngle.ch(36.0, 288.43);
                        this.FaceLength.ch(36.0, 3.16);
                        this.FaceKind.ch(36.0, 0.0);
                        this.FaceAngle.ch(37.0, 284.04);
                        this.FaceLength.ch(37.0, 4.12);
                        this.FaceKind.ch(37.0, 0.0);
                        this.FaceAngle.ch(38.0, 281.31);
                        this.FaceLength.ch(38.0, 5.1);
                        this.FaceKind.ch(38.0, 0.0);
                        this.FaceAngle.ch(39.0, 63.43);
                        this.FaceLength.ch(39.0, 4.47);
                        this.FaceKind.ch(39.0, 0.0);
                        this.FaceAngle.ch(40.0, 56.31);
                        this.FaceLength.ch(40.0, 3.61);
                        this.FaceKind.ch(40.0, 0.0);
                        this.FaceAngle.ch(41.0, 45.0);
                        this.FaceLength.ch(41.0, 2.83);
                        this.FaceKind.ch(41.0, 1.0);
                        this.FaceAngle.ch(42.0, 26.57);
                        this.FaceLength.ch(42.0, 2.24);
                        this.FaceKind.ch(42.0, 1.0);
                        this.FaceAngle.ch(43.0, 0.0);
                        this.FaceLength.ch(43.0, 2.0);
                        this.FaceKind.ch(43.0, 3.0);
                        this.FaceAngle.ch(44.0, 333.43);
                        this.FaceLength.ch(44.0, 2.24);
                        this.FaceKind.ch(44.0, 3.0);
                        this.FaceAngle.ch(45.0, 315.0);
                        this.FaceLength.ch(45.0, 2.83);
                        this.FaceKind.ch(45.0, 3.0);
                        this.FaceAngle.ch(46.0, 303.69);
                        this.FaceLength.ch(46.0, 3.61);
                        this.FaceKind.ch(46.0, 0.0);
                        this.FaceAngle.ch(47.0, 296.57);
                        this.FaceLength.ch(47.0, 4.47);
                        this.FaceKind.ch(47.0, 0.0);
                        this.FaceAngle.ch(48.0, 33.69);
                        this.FaceLength.ch(48.0, 3.61);
                        this.FaceKind.ch(48.0, 1.0);
                        this.FaceAngle.ch(49.0, 18.43);
                        this.FaceLength.ch(49.0, 3.16);
                        this.FaceKind.ch(49.0, 1.0);
                        this.FaceAngle.ch(50.0, 0.0);
                        this.FaceLength.ch(50.0, 3.0);
                        this.FaceKind.ch(50.0, 3.0);
                        this.FaceAngle.ch(51.0, 341.57);
                        this.FaceLength.ch(51.0, 3.16);
                        this.FaceKind.ch(51.0, 3.0);
                        this.FaceAngle.ch(52.0, 326.31);
                        this.FaceLength.ch(52.0, 3.61);
                        this.FaceKind.ch(52.0, 3.0);
                        this.FaceAngle.ch(53.0, 26.57);
                        this.FaceLength.ch(53.0, 4.47);
                        this.FaceKind.ch(53.0, 1.0);
                        this.FaceAngle.ch(54.0, 14.04);
                        this.FaceLength.ch(54.0, 4.12);
                        this.FaceKind.ch(54.0, 2.0);
                        this.FaceAngle.ch(55.0, 0.0);
                        this.FaceLength.ch(55.0, 4.0);
                        this.FaceKind.ch(55.0, 2.0);
                        this.FaceAngle.ch(56.0, 345.96);
                        this.FaceLength.ch(56.0, 4.12);
                        this.FaceKind.ch(56.0, 2.0);
                        this.FaceAngle.ch(57.0, 333.43);
                        this.FaceLength.ch(57.0, 4.47);
                        this.FaceKind.ch(57.0, 3.0);
                        this.FaceAngle.ch(58.0, 11.31);
                        this.FaceLength.ch(58.0, 5.1);
                        this.FaceKind.ch(58.0, 2.0);
                        this.FaceAngle.ch(59.0, 0.0);
                        this.FaceLength.ch(59.0, 5.0);
                        this.FaceKind.ch(59.0, 2.0);
                        this.FaceAngle.ch(60.0, 348.69);
                        this.FaceLength.ch(60.0, 5.1);
                        this.FaceKind.ch(60.0, 2.0);
                    }
                }
            }
        }
        // Event 1 runs only while PauseState is 0. It brackets the particle loop with two zl calls
        // on StringTable entries and with the qq and qr settings, and it ends with zh().
        bool flag18 = eventId == 1.0 && this.PauseState == 0.0;
        if (flag18)
        {
            SceneBase.zj(1.0);
            SceneBase.zh();
            SceneBase.bdx(this.CurrentColor);
            SceneBase.zf(SceneBase.qq);
            SceneBase.zl(StringTable.azv(1422431836));
            // For each particle, zh() runs only when the particle is visible. DrawScale becomes zi
            // of its three size values times 10, and the start position is copied from WorldX/Y/Z.
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                bool flag19 = this.ParticleVisible.ch(this.ParticleIndex) == 1.0;
                if (flag19)
                {
                    SceneBase.zh();
                }
                this.DrawScale = SceneBase.zi(this.ParticleX.ch(this.ParticleIndex), this.ParticleY.ch(this.ParticleIndex), this.ParticleZ.ch(this.ParticleIndex)) * 10.0;
                this.DrawX = this.WorldX.ch(this.ParticleIndex);
                this.DrawY = this.WorldY.ch(this.ParticleIndex);
                this.DrawZ = this.WorldZ.ch(this.ParticleIndex);
                // While IsFirstStage is 0, the tint is recomputed per particle. With ScaleX 1 it
                // is grey at 64 + alpha/2, so alpha 200 gives 164 per component; otherwise it is
                // the secondary halves plus alpha/4.
                bool flag20 = this.IsFirstStage == 0.0;
                if (flag20)
                {
                    bool flag21 = GameState.ScaleX == 1.0;
                    if (flag21)
                    {
                        this.CurrentColor = SceneBase.bbp(64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0, 64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0, 64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0);
                    }
                    else
                    {
                        this.CurrentColor = SceneBase.bbp(this.SecondaryHalfR + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0, this.SecondaryHalfG + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0, this.SecondaryHalfB + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0);
                    }
                    SceneBase.bdx(this.CurrentColor);
                }
                // While warping, the colour comes from zf(CurrentColor, FaceColors[kind],
                // FadeProgress). bbq is then given the start, a target and FadeProgress for each
                // axis. The Z target is -1920, starting from -WorldZ. The X/Y targets are ro/rp
                // plus bcw/bdi of FaceLength × WarpScale at FaceAngle + WarpPhase; for example,
                // length 5 gives a distance of 400.
                bool flag22 = this.WarpEnabled == 1.0;
                if (flag22)
                {
                    SceneBase.bdx(SceneBase.zf(this.CurrentColor, this.FaceColors[SceneBase.bcc(this.FaceKind.ch(this.ParticleIndex))], this.FadeProgress.ch(this.ParticleIndex)));
                    this.DrawZ = bbq(-(this.DrawZ * 1.0), -1920.0, this.FadeProgress.ch(this.ParticleIndex));
                    this.DrawX = bbq(this.DrawX, this.ro + SceneBase.bcw(this.FaceLength.ch(this.ParticleIndex) * this.WarpScale, this.FaceAngle.ch(this.ParticleIndex) + this.WarpPhase), this.FadeProgress.ch(this.ParticleIndex));
                    this.DrawY = bbq(this.DrawY, this.rp + SceneBase.bdi(this.FaceLength.ch(this.ParticleIndex) * this.WarpScale, this.FaceAngle.ch(this.ParticleIndex) + this.WarpPhase), this.FadeProgress.ch(this.ParticleIndex));
                }
                // Orientation is set from va.Pitch and va.sd + 90 before zg places the particle at
                // DrawX/DrawY/DrawZ.
                SceneBase.zf(SceneBase.va.Pitch);
                SceneBase.zh(SceneBase.va.sd + 90.0);
                SceneBase.zg(this.DrawX, this.DrawY, this.DrawZ);
                // Only a tint that event 10 replaced, meaning one not equal to qe, overrides the
                // colour chosen above.
                bool flag23 = this.ParticleTints.ce(this.ParticleIndex) != SceneBase.qe;
                if (flag23)
                {
                    SceneBase.bdx(this.ParticleTints.ce(this.ParticleIndex));
                }
                // Only particles whose ParticleFlash is still 1 emit the shape. It spans corners
                // (-s, 0, s) to (s, 0, -s) with s = DrawScale, using frame 0 of yd.
                bool flag24 = this.ParticleFlash.ch(this.ParticleIndex) == 1.0;
                if (flag24)
                {
                    SceneBase.zj(-this.DrawScale, 0.0, this.DrawScale, this.DrawScale, 0.0, -this.DrawScale, SceneBase.zf((double)SceneBase.yd, 0.0), 1.0, 1.0);
                }
                this.ParticleIndex += 1.0;
            }
            SceneBase.zh();
            SceneBase.zl(StringTable.azv(1422433515));
            SceneBase.zf(SceneBase.qr);
        }
        // Each slot stays at 0 until zi between va.ro/rp and that slot's point drops below 128,
        // and then becomes 1. From then on, each call passes the open value plus 3 to bgh with
        // bounds 0 and 90. Slot points are 0 at (ro+448, rp), 1 at (ro, rp-448), 2 at (ro-448, rp)
        // and 3 at (ro, rp+448).
        bool flag25 = eventId == 2.0;
        if (flag25)
        {
            bool flag26 = this.ArmOpenAngles.ch(0.0) == 0.0;
            if (flag26)
            {
                bool flag27 = SceneBase.zi((double)SceneBase.va.ro, (double)SceneBase.va.rp, this.ro + this.ArmLength, this.rp) < 128.0;
                if (flag27)
                {
                    this.ArmOpenAngles.ch(0.0, 1.0);
                }
            }
            else
            {
                this.ArmOpenAngles.ch(0.0, SceneBase.bgh(0.0, this.ArmOpenAngles.ch(0.0) + 3.0, 90.0));
            }
            bool flag28 = this.ArmOpenAngles.ch(1.0) == 0.0;
            if (flag28)
            {
                bool flag29 = SceneBase.zi((double)SceneBase.va.ro, (double)SceneBase.va.rp, this.ro, this.rp - this.ArmLength) < 128.0;
                if (flag29)
                {
                    this.ArmOpenAngles.ch(1.0, 1.0);
                }
            }
            else
            {
                this.ArmOpenAngles.ch(1.0, SceneBase.bgh(0.0, this.ArmOpenAngles.ch(1.0) + 3.0, 90.0));
            }
            bool flag30 = this.ArmOpenAngles.ch(2.0) == 0.0;
            if (flag30)
            {
                bool flag31 = SceneBase.zi((double)SceneBase.va.ro, (double)SceneBase.va.rp, this.ro - this.ArmLength, this.rp) < 128.0;
                if (flag31)
                {
                    this.ArmOpenAngles.ch(2.0, 1.0);
                }
            }
            else
            {
                this.ArmOpenAngles.ch(2.0, SceneBase.bgh(0.0, this.ArmOpenAngles.ch(2.0) + 3.0, 90.0));
            }
            bool flag32 = this.ArmOpenAngles.ch(3.0) == 0.0;
            if (flag32)
            {
                bool flag33 = SceneBase.zi((double)SceneBase.va.ro, (double)SceneBase.va.rp, this.ro, this.rp + this.ArmLength) < 128.0;
                if (flag33)
                {
                    this.ArmOpenAngles.ch(3.0, 1.0);
                }
            }
            else
            {
                this.ArmOpenAngles.ch(3.0, SceneBase.bgh(0.0, this.ArmOpenAngles.ch(3.0) + 3.0, 90.0));
            }
            // This first half draws the top arm (slot 1, end frame ArmFrames[1]) and the right arm
            // (slot 0, end frame ArmFrames[0]). Each arm gets two wall pieces, a gap piece at 192
            // with 0.25, the 128-long swinging piece at its base angle plus open value, an end
            // piece and that piece's two sides.
            SceneBase.zj(this.ro - this.ArmLength, this.rp - this.ArmLength, 256.0, this.ro - this.ArmInset, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro - this.ArmInset, this.rp - this.ArmLength, 256.0, this.ro + this.ArmInset, this.rp - this.ArmLength, 192.0, SceneBase.zf((double)SceneBase.yl, 1.0), 1.0, 0.25);
            SceneBase.zk(this.ro - this.ArmInset, this.rp - this.ArmLength, 192.0, this.ro - this.ArmInset + SceneBase.bcw(128.0, this.ArmBaseAngles.ch(1.0) + this.ArmOpenAngles.ch(1.0)), this.rp - this.ArmLength + SceneBase.bdi(128.0, this.ArmBaseAngles.ch(1.0) + this.ArmOpenAngles.ch(1.0)), 0.0, SceneBase.zf((double)SceneBase.yl, 2.0), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmInset, this.rp - this.ArmLength, 256.0, this.ro + this.ArmLength, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 256.0, this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 0.0, SceneBase.zf((double)SceneBase.ym, this.ArmFrames.ch(1.0)), 1.0, 1.0);
            SceneBase.zj(this.ro - this.ArmWidth, this.rp - this.ArmLength, 256.0, this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 256.0, this.ro + this.ArmWidth, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmLength, 256.0, this.ro + this.ArmLength, this.rp - this.ArmInset, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmInset, 256.0, this.ro + this.ArmLength, this.rp + this.ArmInset, 192.0, SceneBase.zf((double)SceneBase.yl, 1.0), 1.0, 0.25);
            SceneBase.zk(this.ro + this.ArmLength, this.rp - this.ArmInset, 192.0, this.ro + this.ArmLength + SceneBase.bcw(128.0, this.ArmBaseAngles.ch(0.0) + this.ArmOpenAngles.ch(0.0)), this.rp - this.ArmInset + SceneBase.bdi(128.0, this.ArmBaseAngles.ch(0.0) + this.ArmOpenAngles.ch(0.0)), 0.0, SceneBase.zf((double)SceneBase.yl, 2.0), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp + this.ArmInset, 256.0, this.ro + this.ArmLength, this.rp + this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, 256.0, this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.ym, this.ArmFrames.ch(0.0)), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmWidth, 256.0, this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, 256.0, this.ro + this.ArmLength, this.rp + this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            // Negating the four sizes mirrors every coordinate through ro/rp, so the same
            // statements draw the bottom arm (slot 3) and the left arm (slot 2). The bottom end
            // piece uses fixed frame 1 under colour po instead of an ArmFrames entry.
            this.ArmLength = -this.ArmLength;
            this.ArmTail = -this.ArmTail;
            this.ArmWidth = -this.ArmWidth;
            this.ArmInset = -this.ArmInset;
            SceneBase.zj(this.ro - this.ArmLength, this.rp - this.ArmLength, 256.0, this.ro - this.ArmInset, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro - this.ArmInset, this.rp - this.ArmLength, 256.0, this.ro + this.ArmInset, this.rp - this.ArmLength, 192.0, SceneBase.zf((double)SceneBase.yl, 1.0), 1.0, 0.25);
            SceneBase.zk(this.ro - this.ArmInset, this.rp - this.ArmLength, 192.0, this.ro - this.ArmInset + SceneBase.bcw(128.0, this.ArmBaseAngles.ch(3.0) + this.ArmOpenAngles.ch(3.0)), this.rp - this.ArmLength + SceneBase.bdi(128.0, this.ArmBaseAngles.ch(3.0) + this.ArmOpenAngles.ch(3.0)), 0.0, SceneBase.zf((double)SceneBase.yl, 2.0), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmInset, this.rp - this.ArmLength, 256.0, this.ro + this.ArmLength, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.bdx(SceneBase.po);
            SceneBase.zj(this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 256.0, this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 0.0, SceneBase.zf((double)SceneBase.ym, 1.0), 1.0, 1.0);
            SceneBase.zj(this.ro - this.ArmWidth, this.rp - this.ArmLength, 256.0, this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, 256.0, this.ro + this.ArmWidth, this.rp - this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmLength, 256.0, this.ro + this.ArmLength, this.rp - this.ArmInset, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmInset, 256.0, this.ro + this.ArmLength, this.rp + this.ArmInset, 192.0, SceneBase.zf((double)SceneBase.yl, 1.0), 1.0, 0.25);
            SceneBase.zk(this.ro + this.ArmLength, this.rp - this.ArmInset, 192.0, this.ro + this.ArmLength + SceneBase.bcw(128.0, this.ArmBaseAngles.ch(2.0) + this.ArmOpenAngles.ch(2.0)), this.rp - this.ArmInset + SceneBase.bdi(128.0, this.ArmBaseAngles.ch(2.0) + this.ArmOpenAngles.ch(2.0)), 0.0, SceneBase.zf((double)SceneBase.yl, 2.0), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp + this.ArmInset, 256.0, this.ro + this.ArmLength, this.rp + this.ArmLength, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, 256.0, this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.ym, this.ArmFrames.ch(2.0)), 1.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength, this.rp - this.ArmWidth, 256.0, this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            SceneBase.zj(this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, 256.0, this.ro + this.ArmLength, this.rp + this.ArmWidth, 0.0, SceneBase.zf((double)SceneBase.yl, 1.0), 3.0, 1.0);
            // Restores the positive sizes. Step, DrawBorders and the next call all read these
            // fields, so any added early return between the two flips would leave them negated.
            this.ArmLength = -this.ArmLength;
            this.ArmTail = -this.ArmTail;
            this.ArmWidth = -this.ArmWidth;
            this.ArmInset = -this.ArmInset;
            // Two marker quads span ±896 (ArmLength × 2) around (ro + 64, rp − 448), at depths 1
            // and 256. After them come two po-coloured quads covering x ±448 and y from rp+448 to
            // rp+896.
            SceneBase.zh(this.MarkerOffsetX + this.ro - this.ArmLength * 2.0, this.MarkerOffsetY + this.rp - this.ArmLength * 2.0, 1.0, this.MarkerOffsetX + this.ro + this.ArmLength * 2.0, this.MarkerOffsetY + this.rp + this.ArmLength * 2.0, 1.0, SceneBase.zf((double)SceneBase.yl, 0.0), 14.0, 14.0);
            SceneBase.zh(this.MarkerOffsetX + this.ro + this.ArmLength * 2.0, this.MarkerOffsetY + this.rp - this.ArmLength * 2.0, 256.0, this.MarkerOffsetX + this.ro - this.ArmLength * 2.0, this.MarkerOffsetY + this.rp + this.ArmLength * 2.0, 256.0, SceneBase.zf((double)SceneBase.yl, 3.0), 14.0, 14.0);
            SceneBase.bdx(SceneBase.po);
            SceneBase.zh(this.ro - this.ArmLength, this.rp + this.ArmLength, 1.0, this.ro + this.ArmLength, this.rp + this.ArmLength + this.ArmLength, 1.0, SceneBase.zf((double)SceneBase.yl, 0.0), 14.0, 14.0);
            SceneBase.zh(this.ro - this.ArmLength, this.rp + this.ArmLength, 256.0, this.ro + this.ArmLength, this.rp + this.ArmLength + this.ArmLength, 256.0, SceneBase.zf((double)SceneBase.yl, 0.0), 14.0, 14.0);
            SceneBase.bdx(SceneBase.qe);
            // SpinAngle grows by 2 × HalfValue and drops by 360 once it passes 360; for example,
            // 359 + 2 = 361 becomes 1. The ±32 box is then placed at TargetX, TargetY and
            // RotationTimer after three calls take SpinAngle.
            this.SpinAngle += GameState.HalfValue * 2.0;
            bool flag34 = this.SpinAngle > 360.0;
            if (flag34)
            {
                this.SpinAngle -= 360.0;
            }
            SceneBase.zh();
            SceneBase.zf(this.SpinAngle);
            SceneBase.zh(this.SpinAngle);
            SceneBase.zg(this.SpinAngle);
            SceneBase.zg(this.TargetX, this.TargetY, this.RotationTimer);
            SceneBase.zf(-32.0, -32.0, -32.0, 32.0, 32.0, 32.0, SceneBase.zf((double)SceneBase.yn, 0.0), 1.0, 1.0, 16.0);
            SceneBase.zh();
        }
        // Id 15 is the only event forwarded to the SpriteActor implementation.
        bool flag35 = eventId == 15.0;
        if (flag35)
        {
            base.HandleEvent(eventId);
        }
    }

    /// <summary>
    /// After bdg runs on a StringTable entry, and only when IsActive is 1, ten segments are emitted
    /// per half. They reuse the wall, end-piece and side coordinates from HandleEvent(2), without
    /// the gap and swinging pieces. The halves are mirrored with the same negate-and-restore
    /// pattern.
    /// </summary>
    public override void DrawBorders()
    {
        this.bdg(StringTable.azv(1422431892));
        bool flag = this.IsActive == 1.0;
        if (flag)
        {
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmLength, this.rp - this.ArmLength, this.ro - this.ArmInset, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmInset, this.rp - this.ArmLength, this.ro + this.ArmLength, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail);
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmWidth, this.rp - this.ArmLength, this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, this.ro + this.ArmWidth, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp - this.ArmLength, this.ro + this.ArmLength, this.rp - this.ArmInset);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp + this.ArmInset, this.ro + this.ArmLength, this.rp + this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp - this.ArmWidth, this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, this.ro + this.ArmLength, this.rp + this.ArmWidth);
            this.ArmLength = -this.ArmLength;
            this.ArmTail = -this.ArmTail;
            this.ArmWidth = -this.ArmWidth;
            this.ArmInset = -this.ArmInset;
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmLength, this.rp - this.ArmLength, this.ro - this.ArmInset, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmInset, this.rp - this.ArmLength, this.ro + this.ArmLength, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail);
            this.zf(StringTable.azv(1422431919), this.ro - this.ArmWidth, this.rp - this.ArmLength, this.ro - this.ArmWidth, this.rp - this.ArmLength - this.ArmTail);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmWidth, this.rp - this.ArmLength - this.ArmTail, this.ro + this.ArmWidth, this.rp - this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp - this.ArmLength, this.ro + this.ArmLength, this.rp - this.ArmInset);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp + this.ArmInset, this.ro + this.ArmLength, this.rp + this.ArmLength);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth, this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength, this.rp - this.ArmWidth, this.ro + this.ArmLength + this.ArmTail, this.rp - this.ArmWidth);
            this.zf(StringTable.azv(1422431919), this.ro + this.ArmLength + this.ArmTail, this.rp + this.ArmWidth, this.ro + this.ArmLength, this.rp + this.ArmWidth);
            this.ArmLength = -this.ArmLength;
            this.ArmTail = -this.ArmTail;
            this.ArmWidth = -this.ArmWidth;
            this.ArmInset = -this.ArmInset;
            // This test runs after the sizes are restored, so the limit is rp + 448 + 16 = rp +
            // 464. Once va.rp passes it, IsActive drops to 0, which stops the arm drawing and
            // these borders, and SceneBase.zf(vh, 14.0) runs.
            bool flag2 = SceneBase.va.rp > this.rp + this.ArmLength + 16.0;
            if (flag2)
            {
                this.IsActive = 0.0;
                SceneBase.zf((SceneBase)SceneBase.vh, 14.0);
            }
        }
    }

    /// <summary>
    /// The three stage flags are refreshed every call from zi(HistoryA[i], Mass) for i = 0, 1 and
    /// 2; everything after that runs only while Level is 0. ro and rp here are whatever Draw last
    /// assigned.
    /// </summary>
    public override void Step()
    {
        this.IsFirstStage = SceneBase.zi(GameState.HistoryA.ch(0.0), GameState.Mass);
        this.IsSecondStage = SceneBase.zi(GameState.HistoryA.ch(1.0), GameState.Mass);
        this.PauseState = SceneBase.zi(GameState.HistoryA.ch(2.0), GameState.Mass);
        bool flag = GameState.Level == 0.0;
        if (flag)
        {
            bool flag2 = this.WarpEnabled == 1.0;
            if (flag2)
            {
                // FadeProgress is passed to bgh with bounds 0 and 1. For example, at rate 0.0025
                // and HalfValue 1, the sum reaches 1.0 after 400 calls.
                this.ParticleIndex = 0.0;
                while (this.ParticleIndex < this.ParticleCount)
                {
                    this.FadeProgress.ch(this.ParticleIndex, SceneBase.bgh(0.0, this.FadeProgress.ch(this.ParticleIndex) + this.FadeRate.ch(this.ParticleIndex) * GameState.HalfValue, 1.0));
                    this.ParticleIndex += 1.0;
                }
            }
            // ParticleAlpha is redrawn from bby(255) on every call. Trail values advance by their
            // velocity only while IsSecondStage is 0; otherwise the particles keep their current
            // angles.
            this.ParticleIndex = 0.0;
            while (this.ParticleIndex < this.ParticleCount)
            {
                this.ParticleAlpha.ch(this.ParticleIndex, SceneBase.bby(255.0));
                bool flag3 = this.IsSecondStage == 0.0;
                if (flag3)
                {
                    this.TrailX.ch(this.ParticleIndex, this.TrailX.ch(this.ParticleIndex) + this.VelocityX.ch(this.ParticleIndex));
                    this.TrailY.ch(this.ParticleIndex, this.TrailY.ch(this.ParticleIndex) + this.VelocityY.ch(this.ParticleIndex));
                    this.TrailZ.ch(this.ParticleIndex, this.TrailZ.ch(this.ParticleIndex) + this.VelocityZ.ch(this.ParticleIndex));
                }
                this.ParticleIndex += 1.0;
            }
            // This applies only while IsActive is 1. The first branch needs TargetX and TargetY to
            // equal ro and rp exactly. Then, if bce of zp(bdz(va to centre), va.sd) is under 22.5,
            // or va is within 64 of the centre, RotationTimer rises by HalfValue × 20 and Step
            // returns.
            bool flag4 = this.IsActive == 1.0;
            if (flag4)
            {
                bool flag5 = this.TargetX == this.ro && this.TargetY == this.rp;
                if (flag5)
                {
                    bool flag6 = SceneBase.bce(SceneBase.zp((double)SceneBase.bdz(SceneBase.va.ro, SceneBase.va.rp, this.ro, this.rp), SceneBase.va.sd)) < 22.5 || SceneBase.zi(SceneBase.va.ro, SceneBase.va.rp, this.ro, this.rp) < 64.0;
                    if (flag6)
                    {
                        this.RotationTimer = SceneBase.bgh(0.0, this.RotationTimer + GameState.HalfValue * 20.0, 9999.0);
                        return;
                    }
                }
                else
                {
                    // Until the target reaches the centre, it moves only once its arm's open value
                    // exceeds 45. Each call then passes TargetX/TargetY, ro/rp and a step of
                    // HalfValue × 24 to zl, and calls bgm(0, 0.5, 0.5).
                    bool flag7 = this.ArmOpenAngles.ch(this.TargetSlot) > 45.0;
                    if (flag7)
                    {
                        this.TargetX = SceneBase.zl(this.TargetX, this.ro, GameState.HalfValue * 24.0);
                        this.TargetY = SceneBase.zl(this.TargetY, this.rp, GameState.HalfValue * 24.0);
                        SceneBase.bgm(0.0, 0.5, 0.5);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets ro/rp to half of lm and ln every frame before anything reads them. Drawing then runs in
    /// this order: arms, base colour, FaceColors, particles, layers back to front, floor plane,
    /// glows, and finally a reset to qe.
    /// </summary>
    public override void Draw()
    {
        this.ro = (double)SceneBase.lm / 2.0;
        this.rp = (double)SceneBase.ln / 2.0;
        bool flag = this.IsActive == 1.0;
        if (flag)
        {
            this.HandleEvent(2.0);
        }
        // Colour precedence: pp first, replaced by the secondary halves when IsFirstStage is 1,
        // and replaced by ps when ScaleX is 1, which overrides both.
        this.CurrentColor = SceneBase.pp;
        bool flag2 = this.IsFirstStage == 1.0;
        if (flag2)
        {
            this.CurrentColor = SceneBase.bbp(this.SecondaryHalfR, this.SecondaryHalfG, this.SecondaryHalfB);
        }
        bool flag3 = GameState.ScaleX == 1.0;
        if (flag3)
        {
            this.CurrentColor = SceneBase.ps;
        }
        SceneBase.bdx(this.CurrentColor);
        // BackdropTexture is frame 0 of xn. It textures the mirrored particle boxes in the loop
        // below.
        this.BackdropTexture = SceneBase.zf((double)SceneBase.xn, 0.0);
        bool flag4 = this.WarpEnabled == 1.0;
        if (flag4)
        {
            // While warping, WarpPhase becomes bdz from the centre to va, minus 180, every frame.
            // It rotates every face target together.
            this.WarpPhase = (double)SceneBase.bdz(this.ro, this.rp, SceneBase.va.ro, SceneBase.va.rp) - 180f;
        }
        // Only FaceColors 0–4 are written, and the tables' FaceKind values stay within 0–4. While
        // IsFirstStage is 0 they are redrawn every frame as base + bby(32), with bases 16, 48, 91,
        // 180 and 112. Otherwise they are fixed at 32, 64, 107, 192 and 128.
        bool flag5 = this.IsFirstStage == 0.0;
        if (flag5)
        {
            this.ShadeTemp = 16.0 + SceneBase.bby(32.0);
            this.FaceColors[0] = SceneBase.bbp(this.ShadeTemp, this.ShadeTemp, this.ShadeTemp);
            this.ShadeTemp = 48.0 + SceneBase.bby(32.0);
            this.FaceColors[1] = SceneBase.bbp(this.ShadeTemp, this.ShadeTemp, this.ShadeTemp);
            this.ShadeTemp = 91.0 + SceneBase.bby(32.0);
            this.FaceColors[2] = SceneBase.bbp(this.ShadeTemp, this.ShadeTemp, this.ShadeTemp);
            this.ShadeTemp = 180.0 + SceneBase.bby(32.0);
            this.FaceColors[3] = SceneBase.bbp(this.ShadeTemp, this.ShadeTemp, this.ShadeTemp);
            this.ShadeTemp = 112.0 + SceneBase.bby(32.0);
            this.FaceColors[4] = SceneBase.bbp(this.ShadeTemp, this.ShadeTemp, this.ShadeTemp);
        }
        else
        {
            this.FaceColors[0] = SceneBase.bbp(32.0, 32.0, 32.0);
            this.FaceColors[1] = SceneBase.bbp(64.0, 64.0, 64.0);
            this.FaceColors[2] = SceneBase.bbp(107.0, 107.0, 107.0);
            this.FaceColors[3] = SceneBase.bbp(192.0, 192.0, 192.0);
            this.FaceColors[4] = SceneBase.bbp(128.0, 128.0, 128.0);
        }
        // This loop matches event 1's colour and warp steps. It differs in four ways:
        // ParticleBreak triggers zh(), trail angles are applied, ParticleOverlays replaces
        // ParticleTints, and ParticleMirror gates a textured box in place of the flat shape.
        this.ParticleIndex = 0.0;
        while (this.ParticleIndex < this.ParticleCount)
        {
            bool flag6 = this.ParticleBreak.ch(this.ParticleIndex) == 1.0;
            if (flag6)
            {
                SceneBase.zh();
            }
            SceneBase.zf(this.TrailX.ch(this.ParticleIndex));
            SceneBase.zg(this.TrailY.ch(this.ParticleIndex));
            SceneBase.zh(this.TrailZ.ch(this.ParticleIndex));
            bool flag7 = this.IsFirstStage == 0.0;
            if (flag7)
            {
                bool flag8 = GameState.ScaleX == 1.0;
                if (flag8)
                {
                    this.CurrentColor = SceneBase.bbp(64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0, 64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0, 64.0 + this.ParticleAlpha.ch(this.ParticleIndex) / 2.0);
                }
                else
                {
                    this.CurrentColor = SceneBase.bbp(this.SecondaryHalfR + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0, this.SecondaryHalfG + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0, this.SecondaryHalfB + this.ParticleAlpha.ch(this.ParticleIndex) / 4.0);
                }
                SceneBase.bdx(this.CurrentColor);
            }
            this.DrawX = this.WorldX.ch(this.ParticleIndex);
            this.DrawY = this.WorldY.ch(this.ParticleIndex);
            this.DrawZ = this.WorldZ.ch(this.ParticleIndex);
            bool flag9 = this.WarpEnabled == 1.0;
            if (flag9)
            {
                SceneBase.bdx(SceneBase.zf(this.CurrentColor, this.FaceColors[SceneBase.bcc(this.FaceKind.ch(this.ParticleIndex))], this.FadeProgress.ch(this.ParticleIndex)));
                this.DrawZ = bbq(-(this.DrawZ * 1.0), -1920.0, this.FadeProgress.ch(this.ParticleIndex));
                this.DrawX = bbq(this.DrawX, this.ro + SceneBase.bcw(this.FaceLength.ch(this.ParticleIndex) * this.WarpScale, this.FaceAngle.ch(this.ParticleIndex) + this.WarpPhase), this.FadeProgress.ch(this.ParticleIndex));
                this.DrawY = bbq(this.DrawY, this.rp + SceneBase.bdi(this.FaceLength.ch(this.ParticleIndex) * this.WarpScale, this.FaceAngle.ch(this.ParticleIndex) + this.WarpPhase), this.FadeProgress.ch(this.ParticleIndex));
            }
            bool flag10 = this.ParticleOverlays.ce(this.ParticleIndex) != SceneBase.qe;
            if (flag10)
            {
                SceneBase.bdx(this.ParticleOverlays.ce(this.ParticleIndex));
            }
            SceneBase.zg(this.DrawX, this.DrawY, this.DrawZ);
            bool flag11 = this.ParticleMirror.ch(this.ParticleIndex) == 1.0;
            if (flag11)
            {
                // The box extents are passed as ±ParticleX, ±ParticleZ, ±ParticleY, in that order.
                SceneBase.zf(-this.ParticleX.ch(this.ParticleIndex), -this.ParticleZ.ch(this.ParticleIndex), -this.ParticleY.ch(this.ParticleIndex), this.ParticleX.ch(this.ParticleIndex), this.ParticleZ.ch(this.ParticleIndex), this.ParticleY.ch(this.ParticleIndex), this.BackdropTexture, 1.0, 1.0);
            }
            this.ParticleIndex += 1.0;
        }
        SceneBase.zj(1.0);
        SceneBase.zh();
        SceneBase.bdx(SceneBase.qe);
        // ScrollOffset is OffsetY × 256. DrawScale holds lm here until event 1 recomputes it per
        // particle.
        this.ScrollOffset = GameState.OffsetY * 256.0;
        this.DrawScale = (double)SceneBase.lm;
        this.ScreenWidth = (double)SceneBase.ln;
        // Each plane is 10240 across (half-size 5120), and its texture repeats 5120 / 32 = 160
        // times on each axis.
        this.PlaneHalfWidth = 5120.0;
        this.PlaneHalfHeight = 5120.0;
        this.TileU = this.PlaneHalfWidth / 32.0;
        this.TileV = this.PlaneHalfHeight / 32.0;
        // ColorMode is 2 in both branches. ActiveColor is PrimaryColor when ScaleX is 0 and qe
        // otherwise; it fills every layer whose LayerColors entry is qe.
        bool flag12 = GameState.ScaleX == 0.0;
        if (flag12)
        {
            this.ColorMode = 2.0;
            this.ActiveColor = this.PrimaryColor;
        }
        else
        {
            this.ColorMode = 2.0;
            this.ActiveColor = SceneBase.qe;
        }
        // FaceSprite ends as yo only when QuaternaryBinding is true and Speed is above 2; every
        // other case uses yp.
        bool hd = (bool)GameState.QuaternaryBinding;
        if (hd)
        {
            this.FaceSprite = SceneBase.yo;
        }
        else
        {
            this.FaceSprite = SceneBase.yp;
        }
        bool flag13 = GameState.Speed <= 2.0;
        if (flag13)
        {
            this.FaceSprite = SceneBase.yp;
        }
        SceneBase.zf(SceneBase.qq);
        // Layers are drawn from LayerCount−1 down to 1, with DrawZ = −64 × index. With 15 layers,
        // that runs from −896 at index 14 to −64 at index 1. Warping flips the sign, and a layer
        // whose LayerVisible was cleared is skipped.
        this.ParticleIndex = this.LayerCount - 1.0;
        while (this.ParticleIndex >= 1.0)
        {
            bool flag14 = this.LayerColors.ce(this.ParticleIndex) == SceneBase.qe;
            if (flag14)
            {
                SceneBase.bdx(this.ActiveColor);
            }
            else
            {
                SceneBase.bdx(this.LayerColors.ce(this.ParticleIndex));
            }
            SceneBase.zh();
            SceneBase.zh(this.LayerAngle.ch(this.ParticleIndex));
            this.DrawZ = -(this.LayerSpacing * this.ParticleIndex);
            bool flag15 = this.WarpEnabled == 1.0;
            if (flag15)
            {
                this.DrawZ = -this.DrawZ;
            }
            this.FaceIndex = 0.0;
            bool flag16 = this.LayerVisible.ch(this.ParticleIndex) == 1.0;
            if (flag16)
            {
                SceneBase.zh(this.ro - this.PlaneHalfWidth, this.rp - this.PlaneHalfHeight, this.DrawZ, this.ro + this.PlaneHalfWidth, this.rp + this.PlaneHalfHeight, this.DrawZ, SceneBase.zf(this.FaceSprite, this.FaceIndex), this.TileU, this.TileV);
            }
            this.ParticleIndex -= 1.0;
        }
        // Layer 0 is drawn at depth 0 only while warping is off, using the same qe colour rule and
        // visibility flag as the loop above.
        SceneBase.zh();
        bool flag17 = this.WarpEnabled == 0.0;
        if (flag17)
        {
            bool flag18 = this.LayerColors.ce(0.0) == SceneBase.qe;
            if (flag18)
            {
                SceneBase.bdx(this.ActiveColor);
            }
            else
            {
                SceneBase.bdx(this.LayerColors.ce(0.0));
            }
            this.FaceIndex = 0.0;
            bool flag19 = this.LayerVisible.ch(0.0) == 1.0;
            if (flag19)
            {
                SceneBase.zh(this.ro - this.PlaneHalfWidth, this.rp - this.PlaneHalfHeight, 0.0, this.ro + this.PlaneHalfWidth, this.rp + this.PlaneHalfHeight, 0.0, SceneBase.zf(this.FaceSprite, this.FaceIndex), this.TileU, this.TileV);
            }
        }
        SceneBase.zj(1.0);
        SceneBase.zf(SceneBase.qr);
        // The glows are drawn only when HistoryA[1] is 0 and vh.sk is 1, coloured ps when ScaleX
        // is 1 and SecondaryColor otherwise. Each glow is a 128-wide quad, at (lm/2, ln/2 − 1024)
        // and at (lm/2, ln/2 + 2048). They are gated by ShowFlags 0 and 1, which event 10 may
        // clear.
        bool flag20 = GameState.HistoryA.ch(1.0) == 0.0 && SceneBase.vh.sk == 1.0;
        if (flag20)
        {
            bool flag21 = GameState.ScaleX == 1.0;
            if (flag21)
            {
                SceneBase.bdx(SceneBase.ps);
            }
            else
            {
                SceneBase.bdx(this.SecondaryColor);
            }
            this.GlowRadius = 64.0;
            this.DrawZ = 1.0;
            this.DrawX = (double)SceneBase.lm / 2.0;
            this.DrawY = (double)SceneBase.ln / 2.0 - 1024.0;
            bool flag22 = this.ShowFlags.ch(0.0) == 1.0;
            if (flag22)
            {
                SceneBase.zh(this.DrawX - this.GlowRadius, this.DrawY - this.GlowRadius, this.DrawZ, this.DrawX + this.GlowRadius, this.DrawY + this.GlowRadius, this.DrawZ, SceneBase.zf((double)SceneBase.yc, 0.0), 1.0, 1.0);
            }
            this.DrawX = (double)SceneBase.lm / 2.0;
            this.DrawY = (double)SceneBase.ln / 2.0 + 2048.0;
            bool flag23 = this.ShowFlags.ch(1.0) == 1.0;
            if (flag23)
            {
                SceneBase.zh(this.DrawX - this.GlowRadius, this.DrawY - this.GlowRadius, this.DrawZ, this.DrawX + this.GlowRadius, this.DrawY + this.GlowRadius, this.DrawZ, SceneBase.zf((double)SceneBase.yc, 0.0), 1.0, 1.0);
            }
        }
        SceneBase.bdx(SceneBase.qe);
    }

    /// <summary>
    /// Gives each inherited field a fixed value, except si, which copies SceneBase.vn.sf, and sl,
    /// which takes a StringTable entry.
    /// </summary>
    public override void ResetState()
    {
        this.sg = -1.0;
        this.sj = 0.0;
        this.sk = 1.0;
        this.sn = -40.0;
        this.sm = 0.0;
        this.si = SceneBase.vn.sf;
        this.sh = -1.0;
        this.sf = 2.0;
        this.sl = StringTable.azv(1422431587);
    }

    /// <summary>
    /// Set to 0 in Initialize and to OffsetY × 256 in Draw.
    /// </summary>
    public double ScrollOffset;

    public double CenterX;

    public double CenterY;

    /// <summary>
    /// The shared loop counter for every loop in this class, also passed as the table index.
    /// </summary>
    public double ParticleIndex;

    /// <summary>
    /// Scratch angle, redrawn for each particle during Initialize.
    /// </summary>
    public double SpawnAngle;

    /// <summary>
    /// Scratch radius, 2560 plus bby(2304), for each particle's start position.
    /// </summary>
    public double SpawnRadius;

    /// <summary>
    /// Per-item position scratch reused by the particle passes, the layers and the glows.
    /// </summary>
    public double DrawX;

    public double DrawY;

    public double DrawZ;

    /// <summary>
    /// Shape half-extent in event 1, computed as zi of the sizes times 10; Draw also stores lm
    /// here.
    /// </summary>
    public double DrawScale;

    public double ScreenWidth;

    /// <summary>
    /// Half-size of each tiled plane, 5120.
    /// </summary>
    public double PlaneHalfWidth;

    public double PlaneHalfHeight;

    public double TileU;

    public double TileV;

    /// <summary>
    /// Depth gap between layers, 64.
    /// </summary>
    public double LayerSpacing;

    /// <summary>
    /// 10, 15 or 20, chosen in Initialize. Every per-layer loop and the back-to-front draw depend
    /// on it.
    /// </summary>
    public double LayerCount;

    public double LayerStep;

    public double ColorMode;

    public double GlowRadius;

    /// <summary>
    /// 0 or 1 flag. When 1, the particle passes blend toward face targets and the layer depths flip
    /// sign.
    /// </summary>
    public double WarpEnabled;

    /// <summary>
    /// 44, or 61 for Variant 2. Bounds every per-particle loop and matches the length of the
    /// selected face table.
    /// </summary>
    public double ParticleCount;

    /// <summary>
    /// Multiplies FaceLength into a distance in world units; set to 80.
    /// </summary>
    public double WarpScale;

    /// <summary>
    /// Angle added to every FaceAngle. Recomputed in Draw while warping.
    /// </summary>
    public double WarpPhase;

    /// <summary>
    /// Chooses the face table (0, 1 or 2) and the particle count.
    /// </summary>
    public double Variant;

    /// <summary>
    /// Scratch grey level used while FaceColors is rebuilt in Draw.
    /// </summary>
    public double ShadeTemp;

    public double MarkerOffsetX;

    public double MarkerOffsetY;

    /// <summary>
    /// 0 or 1. Gates the arm pass, DrawBorders and the target logic in Step; DrawBorders resets it
    /// to 0.
    /// </summary>
    public double IsActive;

    public double FaceIndex;

    /// <summary>
    /// Arm geometry fields. HandleEvent(2) and DrawBorders negate them temporarily and must restore
    /// them.
    /// </summary>
    public double ArmLength;

    public double ArmWidth;

    public double ArmTail;

    public double ArmInset;

    /// <summary>
    /// Target point for the spinning box. Starts 640 out on one arm and is moved toward ro/rp in
    /// Step.
    /// </summary>
    public double TargetX;

    public double TargetY;

    /// <summary>
    /// Third coordinate of the box; starts at 64 and rises with an upper bound of 9999.
    /// </summary>
    public double RotationTimer;

    /// <summary>
    /// Box rotation, kept within roughly 0–360 by subtracting 360.
    /// </summary>
    public double SpinAngle;

    /// <summary>
    /// Arm slot (0–3) whose open value must exceed 45 before the target moves.
    /// </summary>
    public double TargetSlot;

    /// <summary>
    /// Read from HistoryA[2]; event 1 draws only while it is 0.
    /// </summary>
    public double PauseState;

    /// <summary>
    /// Read from HistoryA[0]; it switches the base colour and between random and fixed FaceColors.
    /// </summary>
    public double IsFirstStage;

    /// <summary>
    /// Read from HistoryA[1]; the trail angles advance only while it is 0.
    /// </summary>
    public double IsSecondStage;

    /// <summary>
    /// Sprite (yo or yp) used for the tiled planes.
    /// </summary>
    public double FaceSprite;

    public Texture2D BackdropTexture;

    public Color ActiveColor;

    /// <summary>
    /// Per-frame base colour, overwritten per particle when IsFirstStage is 0.
    /// </summary>
    public Color CurrentColor;

    /// <summary>
    /// Colours taken from the palette pair picked by event 3.
    /// </summary>
    public Color PrimaryColor;

    public Color SecondaryColor;

    /// <summary>
    /// Primary halves, set by event 3 alongside the secondary halves.
    /// </summary>
    public double PrimaryHalfR;

    public double PrimaryHalfG;

    public double PrimaryHalfB;

    /// <summary>
    /// Cycles −1, then 0 to 3, selecting a slot in PaletteChoices.
    /// </summary>
    public double PaletteIndex;

    /// <summary>
    /// Secondary halves; feed the particle tints and the IsFirstStage base colour.
    /// </summary>
    public double SecondaryHalfR;

    public double SecondaryHalfG;

    public double SecondaryHalfB;

    /// <summary>
    /// Four base angles: 270, 0, 90 and 180.
    /// </summary>
    private DoubleBuffer ArmBaseAngles = new DoubleBuffer();

    /// <summary>
    /// Four open values: 0 while closed, then growing in steps of 3 in HandleEvent(2).
    /// </summary>
    private DoubleBuffer ArmOpenAngles = new DoubleBuffer();

    /// <summary>
    /// End-piece frame orderings for slots 0–2, one of the six orderings of 0–2.
    /// </summary>
    private DoubleBuffer ArmFrames = new DoubleBuffer();

    /// <summary>
    /// Per-particle sizes, 32 + bby(32). They feed DrawScale and the mirrored box extents.
    /// </summary>
    public DoubleBuffer ParticleX = new DoubleBuffer();

    public DoubleBuffer ParticleY = new DoubleBuffer();

    public DoubleBuffer ParticleZ = new DoubleBuffer();

    /// <summary>
    /// Per-particle start positions, also the warp blend start.
    /// </summary>
    public DoubleBuffer WorldX = new DoubleBuffer();

    public DoubleBuffer WorldY = new DoubleBuffer();

    public DoubleBuffer WorldZ = new DoubleBuffer();

    /// <summary>
    /// Per-particle angles, advanced in Step and applied in Draw.
    /// </summary>
    public DoubleBuffer TrailX = new DoubleBuffer();

    public DoubleBuffer TrailY = new DoubleBuffer();

    public DoubleBuffer TrailZ = new DoubleBuffer();

    /// <summary>
    /// Per-particle increments added to the trail values.
    /// </summary>
    public DoubleBuffer VelocityX = new DoubleBuffer();

    public DoubleBuffer VelocityY = new DoubleBuffer();

    public DoubleBuffer VelocityZ = new DoubleBuffer();

    /// <summary>
    /// Per-particle value from 0 up to bby(255), redrawn every Step and used in the tint.
    /// </summary>
    public DoubleBuffer ParticleAlpha = new DoubleBuffer();

    /// <summary>
    /// Per-layer angle, 0 for every layer from Initialize, passed to zh in Draw.
    /// </summary>
    public DoubleBuffer LayerAngle = new DoubleBuffer();

    /// <summary>
    /// Per-layer ±0.5, alternating by index.
    /// </summary>
    public DoubleBuffer LayerDirection = new DoubleBuffer();

    /// <summary>
    /// Face tables, built with the argument 90.0; each Variant uses only its first 44 or 61
    /// entries.
    /// </summary>
    public DoubleBuffer FaceAngle = new DoubleBuffer(90.0);

    public DoubleBuffer FaceLength = new DoubleBuffer(90.0);

    /// <summary>
    /// Per-particle blend progress, moved by Step through bgh with bounds 0 and 1.
    /// </summary>
    public DoubleBuffer FadeProgress = new DoubleBuffer(90.0);

    /// <summary>
    /// Per-particle increment, 0.0025 + bby(0.0025), multiplied by HalfValue.
    /// </summary>
    public DoubleBuffer FadeRate = new DoubleBuffer(90.0);

    public DoubleBuffer FaceKind = new DoubleBuffer(90.0);

    /// <summary>
    /// 90 slots, of which Draw writes only 0–4, one grey per FaceKind value.
    /// </summary>
    public Color[] FaceColors = new Color[90];

    /// <summary>
    /// Per-layer colour; qe means use ActiveColor.
    /// </summary>
    public ColorBuffer LayerColors = new ColorBuffer();

    /// <summary>
    /// Per-layer 0/1 draw gate, possibly cleared by event 10.
    /// </summary>
    public DoubleBuffer LayerVisible = new DoubleBuffer();

    /// <summary>
    /// Two 0/1 gates for the glows.
    /// </summary>
    public DoubleBuffer ShowFlags = new DoubleBuffer();

    /// <summary>
    /// Per-particle 0/1 flags reset by event 10: visible triggers zh() in event 1, Flash gates the
    /// shape, Break triggers zh() in Draw, and Mirror gates the box.
    /// </summary>
    public DoubleBuffer ParticleVisible = new DoubleBuffer();

    public DoubleBuffer ParticleFlash = new DoubleBuffer();

    /// <summary>
    /// Per-particle colour override for event 1; qe means none.
    /// </summary>
    public ColorBuffer ParticleTints = new ColorBuffer();

    public DoubleBuffer ParticleBreak = new DoubleBuffer();

    public DoubleBuffer ParticleMirror = new DoubleBuffer();

    /// <summary>
    /// Per-particle colour override for Draw; qe means none.
    /// </summary>
    public ColorBuffer ParticleOverlays = new ColorBuffer();

    /// <summary>
    /// Nine paired palette colours, indexed by the values in PaletteChoices.
    /// </summary>
    public ColorBuffer PrimaryPalette = new ColorBuffer();

    public ColorBuffer SecondaryPalette = new ColorBuffer();

    /// <summary>
    /// Four distinct palette numbers, the first fixed at 3, cycled through by event 3.
    /// </summary>
    public DoubleBuffer PaletteChoices = new DoubleBuffer();
}
