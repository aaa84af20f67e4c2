/*
 * Defines a play scene and several smaller scene objects that share state through static GameState
 * and SceneBase members. Loader.Initialize fills GameState with starting values and the History
 * tables. Each of the three turrets increments wd.Level and passes its own HistoryA slot on
 * Initialize, and PlayScene reads those slots to decide whether its framed view is drawn.
 * PlayScene.Step turns input into two fire timers and into GameState.Width, which Boss and
 * Shockwave also write. PlayScene.Render draws the frame, screen-wide overlays and the Weight bar.
 * Boss works through numbered phases that steer va's pitch and heading, while Debris and Spark
 * draw shrinking boxes until their life or depth runs out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;


public sealed class PlayScene : SceneBase
{
    /// <summary>
    /// gridX and gridY are cursors for the tiling loops in Render. gridY is also reused to hold the
    /// Weight bar height.
    /// </summary>
    public double gridX;
    public double gridY;
    public double scale;
    /// <summary>
    /// maxValue holds the Weight seen on the first frame of a Weight run. It is cleared to 0 once
    /// Weight is 0 or below, so every run of the bar is scaled against its own starting value.
    /// </summary>
    public double maxValue;
    public double timer;
    /// <summary>
    /// angle is written both by the wd.Level 4 drawing and by the Weight reset branch, and the
    /// Weight bar reads it, so whichever of these ran last sets the bar's horizontal offset.
    /// </summary>
    public double angle;
    public double radius;
    public double halfSize;
    public double length;
    public double offsetY;
    public double width;
    public double heading;
    public double shootTimer;
    /// <summary>
    /// isTargeting is a 0/1 flag stored as a double. Step and Render each recompute it with the
    /// same test, so Render does not rely on the value Step left.
    /// </summary>
    public double isTargeting;
    /// <summary>
    /// fireTimerA and fireTimerB are set to 60 when armed. Arming one zeroes the other, and both
    /// are forced to 0 while GameState.Width is nonzero.
    /// </summary>
    public double fireTimerA;
    public double fireTimerB;
    public double blastRadius;
    public int StepCount;
    public int Checkpoint;
    public PlayScene()
        : base()
    {
    }
    /// <summary>
    /// Clears the text and overlay amounts that Render tests, so no name or fade from an earlier
    /// run shows. radius copies RotationAngle, which Loader sets to 448, so the frame drawn in
    /// Render is 896 units on a side around the centre stored in ro and rp.
    /// </summary>
    public override void Initialize()
    {
        GameState.PlayerName = string.Empty;
        GameState.LevelName = string.Empty;
        GameState.Weight = 0d;
        GameState.Stiffness = 0d;
        GameState.Pitch = 0d;
        GameState.Timer = 0d;
        GameState.Volume = 0d;
        GameState.Density = 0d;
        SceneBase.zr(StringTable.azv(1422431539));
        ro = (double)SceneBase.lm / 2d;
        rp = (double)SceneBase.ln / 2d;
        radius = GameState.RotationAngle;
        halfSize = 53d;
        isTargeting = 0d;
        shootTimer = 0d;
        fireTimerA = 0d;
        fireTimerB = 0d;
    }
    public override void OnAlarm(double alarm)
    {
        // Clearing Width here lets Step handle input again, and aaa runs afterwards.
        if (alarm == 0d)
        {
            GameState.Width = 0d;
            SceneBase.aaa();
        }
    }
    public override void Step()
    {
        // Volume only advances once something has made it nonzero, such as the 0.02 set below.
        // From 0.02 at HalfValue 1, the sum handed to bgh reaches 1 after 49 more steps.
        if (GameState.Volume != 0d) GameState.Volume = SceneBase.bgh(0d, GameState.Volume + 0.02d * GameState.HalfValue, 1d);
        // Delay moves the opposite way at the same rate and feeds the Delay overlay in Render.
        GameState.Delay = SceneBase.bgh(0d, GameState.Delay - 0.02d * GameState.HalfValue, 1d);
        // Input is handled only while Width is 0. Setting Width to 1 below sends later Steps to
        // the else branch until OnAlarm(0) or Boss sets it back to 0.
        if (GameState.Width == 0d)
        {
            isTargeting = 0d;
            // The turrets pass HistoryA slots 0, 1 and 2 with value 1 in their Initialize methods.
            // This test needs the three slots to sum above 1, so for example two turrets give 2
            // and pass.
            if (GameState.PrimaryBinding == 1 && (double)GameState.HistoryA.ch(0d) + (double)GameState.HistoryA.ch(1d) + (double)GameState.HistoryA.ch(2d) > 1d)
            {
                isTargeting = 1d;
                // With QuaternaryBinding 0, one input calls bcm at once and the other starts the
                // Width and Volume sequence. Otherwise only the 'X' check can call bcm.
                if (GameState.QuaternaryBinding == 0)
                {
                    if ((bool)SceneBase.zf(0d, StringTable.azv(1422431416), 1d))
                    {
                        bcm();
                    }
                    else if ((bool)SceneBase.zf(0d, StringTable.azv(1422432090), 1d))
                    {
                        GameState.Width = 1d;
                        GameState.Volume = 0.02d;
                        // Width 1 also makes Render skip the blast overlays, and Volume 0.02
                        // starts the Volume ramp at the top of Step.
                        ru[0] = 60d;
                    }
                }
                else if ((bool)SceneBase.zf(SceneBase.zf('X'), 1d))
                {
                    bcm();
                }
            }
            // Both timers implement a two-press scheme. A press while the timer is 0 arms it at
            // 60. A second press while it is still nonzero clears it and runs the action: bcm for
            // A, aaa for B.
            if (isTargeting == 0d && GameState.QuaternaryBinding == 0)
            {
                // The timer goes through zl every step before it is tested, so the arming window
                // depends on zl and HalfValue. The only other writes that zero it are the second
                // press, the Width branch and arming the other timer.
                fireTimerA = SceneBase.zl(fireTimerA, 0d, GameState.HalfValue);
                if (GameState.PrimaryBinding == 1)
                {
                    if (fireTimerA == 0d)
                    {
                        if ((bool)SceneBase.zf(0d, StringTable.azv(1422431416), 1d))
                        {
                            fireTimerB = 0d;
                            fireTimerA = 60d;
                        }
                    }
                    else if ((bool)SceneBase.zf(0d, StringTable.azv(1422431416), 1d))
                    {
                        fireTimerA = 0d;
                        bcm();
                    }
                }
                fireTimerB = SceneBase.zl(fireTimerB, 0d, GameState.HalfValue);
                // The B timer can be armed only while Radius and Mass are both 0, which Loader
                // sets at start.
                if (GameState.Radius == 0d && GameState.Mass == 0d)
                {
                    if (fireTimerB == 0d)
                    {
                        if ((bool)SceneBase.zf(0d, StringTable.azv(1422432090), 1d))
                        {
                            fireTimerA = 0d;
                            fireTimerB = 60d;
                        }
                    }
                    else if ((bool)SceneBase.zf(0d, StringTable.azv(1422432090), 1d)) SceneBase.aaa();
                }
            }
        }
        else
        {
            // While Width is nonzero both timers stay at 0, so an armed press does not survive the
            // sequence that set Width.
            fireTimerA = 0d;
            fireTimerB = 0d;
        }
        if (GameState.Radius == 0d && GameState.Mass == 0d && (bool)GameState.QuaternaryBinding && (bool)SceneBase.zh(SceneBase.tk)) SceneBase.zi();
    }
    public override void Render()
    {
        // When this block draws the frame it also sets isTargeting, and the blast overlays further
        // down are then skipped for this frame.
        isTargeting = 0d;
        if (GameState.PrimaryBinding == 1 && (double)GameState.HistoryA.ch(0d) + (double)GameState.HistoryA.ch(1d) + (double)GameState.HistoryA.ch(2d) > 1d)
        {
            isTargeting = 1d;
            SceneBase.zf(SceneBase.qq);
            SceneBase.bdx(SceneBase.vb.ActiveColor);
            // The textured square spans ro±radius and rp±radius. PositionX, which Loader sets to
            // 18, is passed in two argument positions.
            this.zg(
                ro - radius,
                rp - radius,
                0d,
                ro + radius,
                rp + radius,
                128d,
                SceneBase.zf((double)SceneBase.vb.FaceSprite, 0d),
                (double)GameState.PositionX,
                1d,
                0d,
                (double)GameState.PositionX
            );
            SceneBase.bdx(SceneBase.qe);
            // The upper strip sits 9 units inside the frame's top edge and spans ro±halfSize, 106
            // units with halfSize 53. The two depth values are 64±halfSize.
            SceneBase.zj(
                ro - halfSize,
                rp - radius + 9d,
                64d + halfSize,
                ro + halfSize,
                rp - radius + 9d,
                64d - halfSize,
                SceneBase.zf((double)SceneBase.yi, 0d),
                1d,
                1d
            );
            if (GameState.QuaternaryBinding == 0)
            {
                // The lower strip mirrors the upper one, with its x ends swapped and frame index
                // 1. It is drawn only when QuaternaryBinding is 0.
                SceneBase.zj(
                    ro + halfSize,
                    rp + radius - 9d,
                    64d + halfSize,
                    ro - halfSize,
                    rp + radius - 9d,
                    64d - halfSize,
                    SceneBase.zf((double)SceneBase.yi, 1d),
                    1d,
                    1d
                );
            }
            SceneBase.zf(SceneBase.qr);
        }
        // wd.Level is incremented once in each turret's Initialize (up to 3); RoadScene's SetPhase(1)
        // sets it to 4 in the ending, where this block draws.
        if (SceneBase.wd.Level == 4d)
        {
            SceneBase.zh(
                SceneBase.wd.ro + SceneBase.wd.ResetDistance,
                SceneBase.wd.rp + SceneBase.wd.ResetDistance,
                1d,
                SceneBase.wd.ro - SceneBase.wd.ResetDistance,
                SceneBase.wd.rp - SceneBase.wd.ResetDistance,
                1d,
                SceneBase.zf((double)SceneBase.yj, 0d),
                1d,
                1d
            );
            SceneBase.zj(1d);
            SceneBase.bdx(SceneBase.bbp(64d, 64d, 64d));
            // length, offsetY and width are scratch values for this draw. angle is the shared
            // field, so a Level 4 frame replaces the value the Weight bar would otherwise use.
            length = 96d;
            angle = (double)SceneBase.bce(SceneBase.va.ro - (double)SceneBase.lm / 2d);
            offsetY = (double)SceneBase.va.rp - 128d;
            width = 128d;
            heading = (double)SceneBase.bdz(SceneBase.va.ro, SceneBase.va.rp, angle, offsetY);
            SceneBase.zf(
                SceneBase.bgg(
                    (double)SceneBase.va.ro,
                    (double)SceneBase.va.rp,
                    (double)SceneBase.va.rs,
                    angle,
                    offsetY,
                    width
                )
                - 90d
            );
            SceneBase.zh(heading + 90d);
            SceneBase.zg(angle, offsetY, width);
            SceneBase.zj(
                -length,
                0d,
                length,
                length,
                0d,
                -length,
                SceneBase.zf((double)SceneBase.yk, 0d),
                1d,
                1d
            );
            SceneBase.zj(1d);
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zh();
        }
        // Everything from here to the zf((Binding)1d) call near the end of Render runs between
        // these two Binding calls.
        SceneBase.zf((Binding)0d);
        SceneBase.zf(0d, 0d, GameState.Armor, GameState.Damage, 0d);
        if (isTargeting == 0d && GameState.Width == 0d)
        {
            // A blastRadius of 128 gives a 256-unit square centred on (Multiplier, Combo), and a
            // sprite scale of 128/256 = 0.5.
            blastRadius = 128d;
            // The A overlay also requires PrimaryBinding 1, while the B overlay needs only a
            // running timer.
            if (GameState.PrimaryBinding == 1 && fireTimerA > 0d)
            {
                // The constants are 1/60 and 1/30, so for the same zh result the rectangle's value
                // is half the sprite's.
                SceneBase.zj(0.01666666666666666665d * SceneBase.zh(fireTimerA, 30d));
                SceneBase.bdx(SceneBase.po);
                SceneBase.zh(GameState.Multiplier - blastRadius, GameState.Combo - blastRadius, GameState.Multiplier + blastRadius, GameState.Combo + blastRadius, 0d);
                SceneBase.zf(
                    (double)SceneBase.yi,
                    0d,
                    GameState.Multiplier - blastRadius,
                    GameState.Combo - blastRadius,
                    blastRadius / 256d,
                    blastRadius / 256d,
                    0d,
                    SceneBase.qe,
                    0.0333333333333333331d * SceneBase.zh(fireTimerA, 30d)
                );
            }
            if (fireTimerB > 0d)
            {
                SceneBase.zj(0.01666666666666666665d * SceneBase.zh(fireTimerB, 30d));
                SceneBase.bdx(SceneBase.po);
                SceneBase.zh(GameState.Multiplier - blastRadius, GameState.Combo - blastRadius, GameState.Multiplier + blastRadius, GameState.Combo + blastRadius, 0d);
                SceneBase.zf(
                    (double)SceneBase.yi,
                    1d,
                    GameState.Multiplier - blastRadius,
                    GameState.Combo - blastRadius,
                    blastRadius / 256d,
                    blastRadius / 256d,
                    0d,
                    SceneBase.qe,
                    0.0333333333333333331d * SceneBase.zh(fireTimerB, 30d)
                );
            }
            SceneBase.zj(1d);
            SceneBase.bdx(SceneBase.qe);
        }
        // Damping and Elasticity are half of Checkpoint and Distance, the extents the full-screen
        // rectangles use. They place the name texts and the Weight bar. Bounce and Shake copy va's
        // position on every frame.
        GameState.Damping = (double)GameState.Checkpoint / 2d;
        GameState.Elasticity = (double)GameState.Distance / 2d;
        GameState.Bounce = (double)SceneBase.va.ro;
        GameState.Shake = (double)SceneBase.va.rp;
        // The four overlays stack in this order. Each covers 0..Checkpoint by 0..Distance, and its
        // own amount is passed to zj. Pitch uses qe where the others use po.
        if (GameState.Delay > 0d)
        {
            SceneBase.bdx(SceneBase.po);
            SceneBase.zj(GameState.Delay);
            SceneBase.zh(0d, 0d, (double)GameState.Checkpoint, (double)GameState.Distance, 0d);
        }
        if (GameState.Timer > 0d)
        {
            SceneBase.bdx(SceneBase.po);
            SceneBase.zj(GameState.Timer);
            SceneBase.zh(0d, 0d, (double)GameState.Checkpoint, (double)GameState.Distance, 0d);
        }
        if (GameState.Volume != 0d)
        {
            SceneBase.bdx(SceneBase.po);
            SceneBase.zj(GameState.Volume);
            SceneBase.zh(0d, 0d, (double)GameState.Checkpoint, (double)GameState.Distance, 0d);
        }
        if (GameState.Pitch > 0d)
        {
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zj(GameState.Pitch);
            SceneBase.zh(0d, 0d, (double)GameState.Checkpoint, (double)GameState.Distance, 0d);
        }
        // The tiles step by 128, starting at -zu(127), and run until past Checkpoint+128 and
        // Distance+128. With a start of 0, Checkpoint 1280 and Distance 720, that gives 12 columns
        // (0 to 1408) by 7 rows (0 to 768).
        if (GameState.ScaleY != 0d)
        {
            gridX = -(double)SceneBase.zu(127d);
            while (gridX <= (double)GameState.Checkpoint + 128d)
            {
                gridY = -(double)SceneBase.zu(127d);
                while (gridY <= (double)GameState.Distance + 128d)
                {
                    SceneBase.zf(
                        (double)SceneBase.xl,
                        (double)SceneBase.bbs(SceneBase.bby(16d)),
                        gridX,
                        gridY,
                        1d,
                        1d,
                        0d,
                        SceneBase.qe,
                        GameState.ScaleY
                    );
                    gridY += 128d;
                }
                gridX += 128d;
            }
        }
        SceneBase.zj(1d);
        // The Density pass repeats the same grid on its own, after the zj(1d) call that follows
        // the ScaleY pass.
        if (GameState.Density != 0d)
        {
            gridX = -(double)SceneBase.zu(127d);
            while (gridX <= (double)GameState.Checkpoint + 128d)
            {
                gridY = -(double)SceneBase.zu(127d);
                while (gridY <= (double)GameState.Distance + 128d)
                {
                    SceneBase.zf(
                        (double)SceneBase.xl,
                        (double)SceneBase.bbs(SceneBase.bby(16d)),
                        gridX,
                        gridY,
                        1d,
                        1d,
                        0d,
                        SceneBase.qe,
                        GameState.Density
                    );
                    gridY += 128d;
                }
                gridX += 128d;
            }
        }
        SceneBase.zj(1d);
        SceneBase.bdx(SceneBase.qe);
        // zk and zl are set to 1 around each text draw and back to 0 after it. LevelName uses the
        // same position as PlayerName but is tinted with bbp(128,128,128).
        if (GameState.PlayerName != string.Empty)
        {
            SceneBase.zk(1d);
            SceneBase.zl(1d);
            SceneBase.zf(GameState.Damping, GameState.Elasticity, GameState.PlayerName);
            SceneBase.zk(0d);
            SceneBase.zl(0d);
        }
        if (GameState.LevelName != string.Empty)
        {
            SceneBase.bdx(SceneBase.bbp(128d, 128d, 128d));
            SceneBase.zk(1d);
            SceneBase.zl(1d);
            SceneBase.zf(GameState.Damping, GameState.Elasticity, GameState.LevelName);
            SceneBase.zk(0d);
            SceneBase.zl(0d);
        }
        SceneBase.bdx(SceneBase.qe);
        // scale is Distance/400, so Distance 400 gives 1 and Distance 800 gives 2.
        scale = GameState.Distance / 400d;
        if (GameState.Weight > 0d)
        {
            if (maxValue == 0d)
            {
                maxValue = GameState.Weight;
            }
            // Bar height is (256·scale+128)·Weight/maxValue. With scale 1 it is 384 while Weight
            // equals maxValue and 192 when Weight has halved. The last sprite argument is
            // Weight/maxValue, starting at 1.
            gridY = (256d * scale + 128d) / maxValue * GameState.Weight;
            SceneBase.zf(
                (double)SceneBase.xt,
                0d,
                GameState.Damping
                - 128d * scale
                + angle / maxValue * (double)SceneBase.bce(maxValue - GameState.Weight),
                GameState.Elasticity + GameState.Elasticity - gridY,
                scale,
                scale,
                0d,
                SceneBase.qe,
                1d / maxValue * GameState.Weight
            );
            // Weight changes here only once timer has reached 0, so after the else branch resets
            // timer to 5 the bar holds still for the first frames.
            timer = SceneBase.zi(0d, timer - GameState.HalfValue);
            if (timer == 0d)
            {
                GameState.Weight = SceneBase.zi(0d, GameState.Weight - GameState.HalfValue);
            }
        }
        else
        {
            // When Weight is 0 or below, the bar state is reset: timer 5, maxValue 0, and a new
            // angle of 256+bby(256) multiplied by bcp(1,-1).
            timer = 5d;
            maxValue = 0d;
            angle = (256d + SceneBase.bby(256d)) * SceneBase.bcp(1, -1);
        }
        // When QuinaryBinding is 1: 'G' sets Weight to AccelY (15 from Loader), starting a new bar
        // run. The sw and sy checks list the pg and ph entries by sn and sl, and 'E' calls zr.
        if (GameState.QuinaryBinding == 1)
        {
            if ((bool)SceneBase.zh(SceneBase.zf('G')))
            {
                GameState.Weight = GameState.AccelY;
            }
            if ((bool)SceneBase.zh(SceneBase.sw))
            {
                for (int i = 0; i < SceneBase.pg.Count; i++)
                {
                    // Each index i is placed through zm(i,40) and zn(i,40), using 100 units per zm
                    // step across and 15 per zn step down.
                    SceneBase.zf(
                        5d + SceneBase.zm((double)i, 40d) * 100d,
                        5d + SceneBase.zn((double)i, 40d) * 15d,
                        SceneBase.bcb(SceneBase.pg[i].sn) + StringTable.azv(1422431765) + SceneBase.pg[i].sl
                    );
                }
            }
            if ((bool)SceneBase.zh(SceneBase.sy))
            {
                for (int k = 0; k < SceneBase.ph.Count; k++)
                {
                    SceneBase.zf(
                        5d + SceneBase.zm((double)k, 40d) * 100d,
                        5d + SceneBase.zn((double)k, 40d) * 15d,
                        SceneBase.bcb(SceneBase.ph[k].Key.sn) + StringTable.azv(1422431765)
                        + SceneBase.ph[k].Key.sl
                    );
                }
            }
            if (SceneBase.zh(SceneBase.zf('E')) == 1)
            {
                SceneBase.zr(StringTable.azv(1422431545));
            }
            SceneBase.bdx(SceneBase.qe);
        }
        if (SceneBase.zf((SceneBase)SceneBase.wh) == 1)
        {
            SceneBase.zf((SceneBase)SceneBase.wh, 0d);
        }
        SceneBase.zf((Binding)1d);
        if (GameState.Radius == 1d)
        {
            // shootTimer keeps its remainder when 5 is subtracted. At HalfValue 1, the first tick
            // comes on step 6 (6 becomes 1), and later ticks come every 5 steps as the value
            // reaches 6 again.
            shootTimer += GameState.HalfValue;
            if (shootTimer > 5d)
            {
                // Lives goes through two passes: +0.05, then +Lives/40. With Lives 40 the two sums
                // are 40.05 and about 41.05, so the gain grows as Lives rises.
                GameState.Lives = SceneBase.bgh(0d, GameState.Lives + 0.05d, 100d);
                GameState.Lives = SceneBase.bgh(0d, GameState.Lives + GameState.Lives / 40d, 100d);
                shootTimer -= 5d;
                // This block runs only while GameState.Level is 0; Shockwave.Initialize sets Level
                // to 1. Each of the five objects, and each pg entry whose sf equals wf.sf, gets
                // its own bby(100) < 50 test.
                if (GameState.Level == 0d)
                {
                    if (SceneBase.bby(100d) < 50d)
                    {
                        SceneBase.zf((SceneBase)SceneBase.vb, 10d);
                    }
                    if (SceneBase.bby(100d) < 50d)
                    {
                        SceneBase.zf((SceneBase)SceneBase.vk, 10d);
                    }
                    if (SceneBase.bby(100d) < 50d)
                    {
                        SceneBase.zf((SceneBase)SceneBase.vh, 10d);
                    }
                    if (SceneBase.bby(100d) < 50d)
                    {
                        SceneBase.zf((SceneBase)SceneBase.vv, 10d);
                    }
                    if (SceneBase.bby(100d) < 50d)
                    {
                        SceneBase.zf((SceneBase)SceneBase.wd, 10d);
                    }
                    for (int n = 0; n < SceneBase.pg.Count; n++)
                    {
                        if (SceneBase.pg[n].sf == SceneBase.wf.sf && SceneBase.bby(100d) < 50d)
                        {
                            SceneBase.pg[n].OnTrigger(10d);
                        }
                    }
                }
            }
            // The zf(0,0,wh) call needs Lives to be exactly 100 and zf(wh) to return 0.
            if (GameState.Lives == 100d && SceneBase.zf((SceneBase)SceneBase.wh) == 0)
            {
                SceneBase.zf(0d, 0d, SceneBase.wh);
            }
        }
    }
    /// <summary>
    /// sf takes a different value in each class shown here. PlayScene.Render compares pg entries'
    /// sf with wf.sf, so sf is what tells the classes apart in that loop.
    /// </summary>
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = -9999d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 19d;
        sl = StringTable.azv(1422430740);
    }
}
/// <summary>
/// Sits 512 units right of centre. Unlike the top and left turrets, it draws with vk.tint and has
/// no vk.blocking test.
/// </summary>
public sealed class RightTurret : SceneBase
{
    public double halfSize;

    public RightTurret()
        : base()
    {
    }
    public override void Initialize()
    {
        // Every turret increments wd.Level and passes its own HistoryA slot with value 1. This is
        // slot 0 here, 1 for the top turret and 2 for the left; both PlayScene's frame test and
        // the Level 4 ending depend on these calls.
        SceneBase.wd.Level++;
        GameState.HistoryA.ch(0d, 1d);
        ro = (double)SceneBase.lm / 2 + 512;
        rp = (double)SceneBase.ln / 2d;
    }
    public override void Render()
    {
        // A halfSize of 64 gives a 128-unit square at depth rs = 1.
        halfSize = 64d;
        rs = 1d;
        // SamplerStates[0] stays set on the GraphicsDevice, so the anisotropic sampler is restored
        // after the draw; without that, later draws would keep linear filtering.
        MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.LinearSampler;
        SceneBase.bdx(SceneBase.vk.tint);
        SceneBase.zh(
            ro - halfSize,rp - halfSize,rs,
            ro + halfSize,rp + halfSize,rs,
            SceneBase.zf((double)SceneBase.xx,0d),1d,1d
        );
        SceneBase.bdx(SceneBase.qe);
        MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.AnisotropicSampler;
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = -45d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 33d;
        sl = StringTable.azv(1422431189);
    }
}
/// <summary>
/// Sits 512 units above centre, uses HistoryA slot 1 and draws sprite xr.
/// </summary>
public sealed class TopTurret : SceneBase
{
    public double halfSize;

    public TopTurret()
        : base()
    {
    }
    public override void Initialize()
    {
        SceneBase.wd.Level++;
        GameState.HistoryA.ch(1d,1d);
        ro = (double)SceneBase.lm / 2d;
        rp = (double)SceneBase.ln / 2 - 512;
    }
    public override void Render()
    {
        halfSize = 64d;
        rs = 1d;
        // Top and left turrets are drawn only while vk.blocking is 0; the right turret has no such
        // test.
        if (SceneBase.vk.blocking == 0d)
        {
            SceneBase.zh(
                ro - halfSize,rp - halfSize,rs,
                ro + halfSize,rp + halfSize,rs,
                SceneBase.zf((double)SceneBase.xr,0d),1d,1d
            );
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = -45d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 24d;
        sl = StringTable.azv(1422430810);
    }
}
/// <summary>
/// Declares only a constructor; all its behaviour comes from SceneBase.
/// </summary>
public sealed class PlaceholderA : SceneBase
{
    public PlaceholderA()
        : base()
    {
    }
}
/// <summary>
/// Sits 512 units left of centre, uses HistoryA slot 2 and draws sprite xz.
/// </summary>
public sealed class LeftTurret : SceneBase
{
    public double halfSize;

    public LeftTurret()
        : base()
    {
    }
    public override void Initialize()
    {
        SceneBase.wd.Level++;
        GameState.HistoryA.ch(2d,1d);
        ro = (double)SceneBase.lm / 2 - 512;
        rp = (double)SceneBase.ln / 2d;
    }
    public override void Render()
    {
        halfSize = 64d;
        rs = 1d;
        if (SceneBase.vk.blocking == 0d)
        {
            SceneBase.zh(
                ro - halfSize,rp - halfSize,rs,
                ro + halfSize,rp + halfSize,rs,
                SceneBase.zf((double)SceneBase.xz,0d),1d,1d
            );
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = -45d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 40d;
        sl = StringTable.azv(1422431018);
    }
}
public sealed class Loader : SceneBase
{
    /// <summary>
    /// index is a double that serves as the counter for every loop in Initialize, and it is reset
    /// to 0 before each loop.
    /// </summary>
    public double index;

    public Loader()
        : base()
    {
    }
    public override void Initialize()
    {
        SceneBase.zm();
        SceneBase.zq(StringTable.azv(1422431892));
        SceneBase.bgl(-999d);
        SceneBase.zv();
        SceneBase.bgb(0d,StringTable.azv(1422431892));
        GameState.Release = SceneBase.bbi();
        GameState.Sustain = SceneBase.bbi();
        GameState.Hold = SceneBase.bbi();
        GameState.Alpha = 1024d;
        GameState.ScaleX = 0d;
        GameState.Ammo = 0d;
        // Other classes read these starting values: PlayScene.Initialize copies RotationAngle into
        // radius, PositionX goes into the frame draw, and AccelY is what the 'G' key copies into
        // Weight.
        GameState.RotationAngle = 448d;
        GameState.PositionX = 18d;
        GameState.Radius = 0d;
        GameState.Mass = 0d;
        GameState.Energy = SceneBase.bbs(SceneBase.bby(3d));
        GameState.AccelY = 15d;
        // When QuaternaryBinding is set, zt(1d) runs if the stored Armor and Damage equal bbl()
        // and bcl(), and zs(1d) runs otherwise. When it is not set, Armor and Damage become 1280
        // and 720, which PlayScene.Render passes to zf on every frame.
        if ((bool)GameState.QuaternaryBinding)
        {
            if (GameState.Armor == SceneBase.bbl() &&
                GameState.Damage == SceneBase.bcl())
            {
                SceneBase.zt(1d);
            }
            else
            {
                SceneBase.zs(1d);
            }
        }
        else
        {
            GameState.Armor = 1280d;
            GameState.Damage = 720d;
        }
        GameState.Range = 1d;
        GameState.Cooldown = SceneBase.zf(StringTable.azv(1422433758));
        if ((bool)SceneBase.bbb())
        {
            SceneBase.beu(SceneBase.bbc());
            SceneBase.zi();
        }
        GameState.Spread = SceneBase.zf(StringTable.azv(1422433778),0,1);
        GameState.Offset = SceneBase.zf(StringTable.azv(1422433537),0,1);
        index = 0d;
        // HistoryF slots 0..2 are read later by index: Boss uses va.WeaponIndex (0 to 2) and Shockwave
        // uses slot 1.
        while (index < 3d)
        {
            // For index 0, 1 and 2, the value 2-index is 2, 1 and 0 before bce and bcb, so each
            // slot is paired with the reverse-order number in its string. Boss and Shockwave read
            // this table by slot.
            GameState.HistoryF.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422433562)+SceneBase.bcb(SceneBase.bce(2d - index)) + StringTable.azv(1422433573),
                    0,
                    1
                )
            );
            ++index;
        }
        index = 0d;
        while (index < 5d)
        {
            // HistoryB and HistoryC each get five entries, and every entry is passed to bez (0.1
            // for B, 0.85 for C). HistoryD gets five entries without bez, and Debris picks one of
            // them through bbs(bby(5)).
            GameState.HistoryB.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422433584) + SceneBase.bcb(index) + StringTable.azv(1422433573),
                    0,
                    1
                )
            );
            bez(GameState.HistoryB.ch(index),0.1d);
            ++index;
        }
        GameState.Gain = SceneBase.zf(StringTable.azv(1422433606),0,1);
        GameState.Threshold = SceneBase.zf(StringTable.azv(1422433627),0,1);
        GameState.Limit = SceneBase.zf(StringTable.azv(1422433644),0,1);
        GameState.Charge = SceneBase.zf(StringTable.azv(1422432896),0,1);
        GameState.Decay = SceneBase.zf(StringTable.azv(1422432916),0,1);
        GameState.Bias = SceneBase.zf(StringTable.azv(1422432942),0,1);
        index = 0d;
        while (index < 5d)
        {
            GameState.HistoryC.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422432962) + SceneBase.bcb(index) + StringTable.azv(1422433573),
                    0,
                    1
                )
            );
            bez(GameState.HistoryC.ch(index),0.85d);
            ++index;
        }
        index = 0d;
        while (index < 5d)
        {
            GameState.HistoryD.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422432978) + SceneBase.bcb(index) + StringTable.azv(1422433573),
                    0,
                    1
                )
            );
            ++index;
        }
        GameState.Heat = SceneBase.zf(StringTable.azv(1422432994),0,1);
        GameState.Ramp = SceneBase.zf(StringTable.azv(1422433015),0,1);
        index = 0d;
        while (index < 5d)
        {
            GameState.HistoryH.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422432780) + SceneBase.bcb(index) + StringTable.azv(1422433573),
                    0,
                    1
                )
            );
            ++index;
        }
        GameState.Recoil = SceneBase.zf(StringTable.azv(1422432797),0,1);
        GameState.Padding = SceneBase.zf(StringTable.azv(1422432817),0,1);
        GameState.Margin = SceneBase.zf(StringTable.azv(1422432837),0,1);
        index = 0d;
        while (index < 3d)
        {
            // HistoryG uses the same reversed 2-index pairing as HistoryF.
            GameState.HistoryG.ch(
                index,
                (double)SceneBase.zf(
                    StringTable.azv(1422432857) + SceneBase.bcb(SceneBase.bce(2d - index))
                    + StringTable.azv(1422433573), 0,1
                )
            );
            ++index;
        }
        GameState.Attack = SceneBase.zf(StringTable.azv(1422432873),0,1);
        index = 0d;
        while (index < 8d)
        {
            // HistoryE is the only table filled with eight entries.
            GameState.HistoryE.ch(
                index,
                (double)SceneBase.zf(StringTable.azv(1422433154) + SceneBase.bcb(index) + StringTable.azv(1422433573),
                    0,1
                )
            );
            ++index;
        }
        GameState.Timer = 0d;
        // Each list from bbi gets bdj with 0..n-1, then zq with a second number: Fade 5 and 2,
        // Wobble 3 and 1, Jitter 4 and 2, Turn 4 and 2, Drag 16 and 6.
        GameState.Fade = SceneBase.bbi();
        index = 0d;
        while (index < 5d)
        {
            SceneBase.bdj(GameState.Fade,(double)index);
            ++index;
        }
        SceneBase.zq(GameState.Fade,2d);
        GameState.Wobble = SceneBase.bbi();
        index = 0d;
        while (index < 3d)
        {
            SceneBase.bdj(GameState.Wobble,(double)index);
            ++index;
        }
        SceneBase.zq(GameState.Wobble,1d);
        GameState.Jitter = SceneBase.bbi();
        index = 0d;
        while (index < 4d)
        {
            SceneBase.bdj(GameState.Jitter,(double)index);
            ++index;
        }
        SceneBase.zq(GameState.Jitter,2d);
        GameState.Turn = SceneBase.bbi();
        index = 0d;
        while (index < 4d)
        {
            SceneBase.bdj(GameState.Turn,(double)index);
            ++index;
        }
        SceneBase.zq(GameState.Turn,2d);
        GameState.Drag = SceneBase.bbi();
        index = 0d;
        while (index < 16d)
        {
            SceneBase.bdj(GameState.Drag,(double)index);
            ++index;
        }
        SceneBase.zq(GameState.Drag,6d);
        GameState.Drift = SceneBase.bbi();
        GameState.Lift = SceneBase.bbi();
        SceneBase.bgn(SceneBase.wt);
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = 0d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 5d;
        sl = StringTable.azv(1422431609);
    }
}
public sealed class Shockwave : SceneBase
{
    /// <summary>
    /// active stays 0 until OnAlarm(0), so pulse does not grow before that alarm.
    /// </summary>
    public double active;
    public double pulse;

    public Shockwave()
        : base()
    {
    }
    public override void Initialize()
    {
        SceneBase.aad();
        SceneBase.zf();
        active = 0d;
        pulse = 0d;
        // ru[0] is 90 when QuaternaryBinding is 0 and 1 otherwise.
        if (GameState.QuaternaryBinding == 0)
        {
            ru[0] = 90d;
        }
        else
        {
            ru[0] = 1d;
        }
        // Level 1 stops the Level 0 block in PlayScene.Render, and Width 1 stops input handling in
        // PlayScene.Step.
        GameState.Level = 1d;
        GameState.Width = 1d;
    }
    public override void OnAlarm(double alarm)
    {
        if (alarm == 0d)
        {
            // Alarm 0 starts the pulse, passes HistoryF slot 1 to bgq and Bias to bgr, sets ru[1]
            // to 120, sets AccelX to 1000 and keeps Width at 1.
            active = 1d;
            SceneBase.bgq(GameState.HistoryF.ch(1d));
            SceneBase.bgr(GameState.Bias);
            ru[1] = 120d;
            GameState.AccelX = 1000d;
            GameState.Width = 1d;
        }
        else if (alarm == 1d)
        {
            SceneBase.bgm(-10d, 0d, 0d);
            SceneBase.aad();
            SceneBase.bgn(SceneBase.ws);
        }
    }
    public override void Step()
    {
        if (active == 1d)
        {
            // At HalfValue 1 this gives pulse = 1.6·(1.05^n − 1): 0.08, then 0.164, and so on. The
            // raw value passes 24 at about step 57.
            pulse += (0.08d + pulse / 20d) * GameState.HalfValue * 1d;
            SceneBase.bgm(0d, 1d, 1d);
        }
        // bgh is applied to pulse on every step, including while active is 0.
        pulse = SceneBase.bgh(0d, pulse, 24d);
    }
    public override void OnTrigger(double eventId)
    {
        if (eventId == 0d)
        {
            SceneBase.zj(1d);
            SceneBase.bdx(SceneBase.qe);
            // Both sprites are centred at (Checkpoint/2, Distance/2). The first is scaled by
            // pulse·16 (384 at pulse 24) and the second by pulse. Only the second is drawn with
            // the linear sampler, which is restored afterwards.
            SceneBase.zf(
                (double)SceneBase.ye,0d,
                (double)GameState.Checkpoint / 2d,(double)GameState.Distance / 2d,
                pulse * 16d,pulse * 16d,0d,
                SceneBase.po,1d
            );
            MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.LinearSampler;
            SceneBase.zf(
                (double)SceneBase.xw,
                (double)SceneBase.bbs(SceneBase.bby(4d)),
                (double)GameState.Checkpoint / 2d,(double)GameState.Distance / 2d,
                pulse,pulse,0d,
                SceneBase.qe,1d
            );
            MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.AnisotropicSampler;
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = -99999d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 39d;
        sl = StringTable.azv(1422431003);
    }
}
public sealed class PlaceholderB : SceneBase
{
    public PlaceholderB()
        : base()
    {
    }
}
public sealed class PlaceholderC : SceneBase
{
    public PlaceholderC()
        : base()
    {
    }
}
public sealed class PlaceholderD : SceneBase
{
    public PlaceholderD()
        : base()
    {
    }
}
public sealed class Debris : SceneBase
{
    public double life;
    public double speed;
    public double distance;
    public double angle;
    public double brightness;

    public Debris()
        : base()
    {
    }
    /// <summary>
    /// Places the box distance units from va along angle, using bcw and bdi, at depth 256. One of
    /// HistoryD's five entries, chosen by bbs(bby(5)), goes to bgq.
    /// </summary>
    public override void Initialize()
    {
        SceneBase.bgq(
            GameState.HistoryD.ch((double)SceneBase.bbs(SceneBase.bby(5d)))
        );
        life = 4d;
        speed = 6d + SceneBase.bby(3d);
        distance = 64d + SceneBase.bby(32d);
        angle = SceneBase.bby(360d);
        ro = (double)SceneBase.va.ro 
            + SceneBase.bcw(distance,angle);
        rp = (double)SceneBase.va.rp 
            + SceneBase.bdi(distance,angle);
        rs = 256d;
    }
    public override void Render()
    {
        // life falls by 0.05 per Render, so from 4 it reaches 0 after about 80 renders; floating
        // rounding can add one more. At speed 6, rs has dropped by 480 by then, to about -224.
        life -= 0.05d;
        rs -= speed;
        brightness = SceneBase.bby(255d);
        // All three channels take the same brightness value, so the tint is always a grey.
        SceneBase.bdx(SceneBase.bbp(brightness,brightness,brightness));
        // The box's half-size equals life, so it shrinks as life runs down.
        SceneBase.zg(
            ro - life,rp - life,rs - life,
            ro + life,rp + life,rs + life,
            SceneBase.zf((double)SceneBase.xn,0d),1d,1d
        );
        SceneBase.bdx(SceneBase.qe);
        if (life <= 0d)
        {
            bbh();
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = 0d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 31d;
        sl = StringTable.azv(1422431159);
    }
}
public sealed class Boss : SceneBase
{
    /// <summary>
    /// spawnInterval and elapsed time the state 0 spawns. elapsed is reused as the phase timer in
    /// state 1. retractTimer, done and introDone guard one-time actions, and range is the distance
    /// used in phase 2.
    /// </summary>
    public double spawnInterval;
    public double elapsed;
    public double retractTimer;
    public double phase;
    public double done;
    public double targetAngle;
    public double LaunchDelay;
    public double halfSize;
    public double state;
    public double range;
    public double introDone;

    public Boss()
        : base()
    {
    }
    public override void Initialize()
    {
        spawnInterval = 60d;
        elapsed = 60d;
        rs = 2048d;
        retractTimer = 20d;
        phase = 0d;
        done = 0d;
        introDone = 0d;
        // Since state is set to 1 here, Step and Render take their non-zero branches. The rs of
        // 2048 is replaced, and the boss is parked at -9999 with range 2176 until phase 2 places
        // it.
        state = 1d;
        if (state == 1d)
        {
            range = 2176d;
            ro = -9999d;
            rp = -9999d;
            rs = -9999d;
        }
    }
    public override void OnTrigger(double eventId)
    {
        if (eventId == 0d)
        {
            // Each trigger sets FireFlash to 8 and ScaleY to 1, which turns on the ScaleY tiling
            // in PlayScene.Render. It passes HistoryF slot WeaponIndex to bgq, then advances the
            // slot. Three triggers therefore use slots 0, 1 and 2, and the third wraps WeaponIndex
            // to 0, sets WarpEnabled, clears ShotReady and halves BaseSpeed.
            SceneBase.va.FireFlash = 8d;
            GameState.ScaleY = 1d;
            SceneBase.bgq(GameState.HistoryF.ch(SceneBase.va.WeaponIndex));
            SceneBase.va.WeaponIndex++;
            if (SceneBase.va.WeaponIndex > 2d)
            {
                SceneBase.va.WeaponIndex = 0d;
                SceneBase.vb.WarpEnabled = 1d;
                SceneBase.va.ShotReady = 0d;
                SceneBase.va.BaseSpeed = SceneBase.va.BaseSpeed / 2d;
            }
        }
    }
    public override void OnAlarm(double alarm)
    {
        if (alarm == 0d)
        {
            // Puts va back to its base values: Pitch 0, BaseSpeed from CurrentSpeed (which undoes
            // the halving), sd 90, screen centre, ShotReady 1 and BreathRate 1. It sets sk to 1 on
            // seven objects, clears WarpEnabled and then calls bbh.
            SceneBase.aad();
            GameState.Width = 0d;
            SceneBase.va.Pitch = 0d;
            SceneBase.va.BaseSpeed = SceneBase.va.CurrentSpeed;
            SceneBase.va.sd = 90d;
            SceneBase.va.ro = (double)SceneBase.lm / 2d;
            SceneBase.va.rp = (double)SceneBase.ln / 2d;
            SceneBase.va.ShotReady = 1d;
            SceneBase.va.BreathRate = 1d;
            SceneBase.zf(0d, 0d, SceneBase.wc);
            SceneBase.vk.sk = 1d;
            SceneBase.vh.sk = 1d;
            SceneBase.vv.sk = 1d;
            SceneBase.vy.sk = 1d;
            SceneBase.wd.sk = 1d;
            SceneBase.vt.sk = 1d;
            SceneBase.wi.sk = 1d;
            SceneBase.vb.WarpEnabled = 0d;
            SceneBase.zf((SceneBase)SceneBase.vb,3d);
            bbh();
        }
        else if (alarm == 1d)
        {
            // Alarm 1 sets LevelName, which PlayScene.Render draws in grey, and sets ru[2] to 10.
            // Alarm 2 clears LevelName.
            GameState.LevelName = StringTable.azv(1422433165);
            ru[2] = 10d;
        }
        else if (alarm == 2d)
        {
            GameState.LevelName = string.Empty;
        }
    }
    public override void Step()
    {
        if (state == 0d)
        {
            elapsed += 1d * GameState.HalfValue;
            if (elapsed > spawnInterval && phase == 0d)
            {
                // Each spawn cuts spawnInterval by 3 (60, 57, 54 …) before bgh with 5 and 5000.
                spawnInterval = SceneBase.bgh(5d,spawnInterval - 3d,5000d);
                elapsed = 0d;
                SceneBase.zf(0d, 0d, SceneBase.wa);
            }
            if (SceneBase.va.Pitch < -60d)
            {
                // FireFlash gets 1.5 only on the step where Width changes from 0. Pitch is then
                // pinned at -89 and phase becomes 1.
                if (GameState.Width == 0d)
                {
                    SceneBase.va.FireFlash = 1.5d;
                }
                GameState.Width = 1d;
                SceneBase.va.Pitch = -89d;
                phase = 1d;
            }
            if (phase == 1d)
            {
                retractTimer = SceneBase.zl(retractTimer,0d,GameState.HalfValue);
                if (retractTimer == 1d)
                {
                    SceneBase.bgs(GameState.Ramp);
                    SceneBase.bgq(GameState.Decay);
                }
                if (retractTimer == 0d)
                {
                    rs = SceneBase.zl(rs,64d,256d);
                }
                // done ensures ru[0] and ru[1] are set once, on the first step where rs equals 64.
                if (rs == 64d)
                {
                    if (done == 0d)
                    {
                        done = 1d;
                        ru[0] = 90d;
                        ru[1] = 40d;
                    }
                }
            }
        }
        else if (phase == 0d)
        {
            // In phase 0 the divisor is bce(3 − WeaponIndex), which takes 3, 2 and 1 as the slots
            // advance. Phase 1 uses 4 − WeaponIndex, which is 4 because the third trigger returned
            // WeaponIndex to 0.
            SceneBase.bgm(
                0d,
                (double)GameState.ScaleY / SceneBase.bce(3d - SceneBase.va.WeaponIndex),
                (double)GameState.ScaleY / SceneBase.bce(3d - SceneBase.va.WeaponIndex)
            );
            SceneBase.va.BreathRate = SceneBase.zl(SceneBase.va.BreathRate,2d,0.005d * GameState.HalfValue);
            elapsed += 1d * GameState.HalfValue;
            // The wait grows with va.WeaponIndex: 90 steps before the first trigger, then 120, then 150.
            // The third trigger pushes ant past 2, which resets it and sets vb.WarpEnabled, so phase 1
            // begins after about 360 steps at HalfValue 1.
            if (elapsed > 30d * (3d + SceneBase.va.WeaponIndex))
            {
                elapsed = 0d;
                this.OnTrigger(0d);
                if (SceneBase.vb.WarpEnabled == 1d)
                {
                    phase = 1d;
                }
            }
        }
        else if (phase == 1d)
        {
            SceneBase.bgm(
                0d,
                (double)GameState.ScaleY / SceneBase.bce(4d - SceneBase.va.WeaponIndex),
                (double)GameState.ScaleY / SceneBase.bce(4d - SceneBase.va.WeaponIndex)
            );
            SceneBase.va.BreathRate = SceneBase.zl(SceneBase.va.BreathRate,2d,0.005d * GameState.HalfValue);
            elapsed += 1d * GameState.HalfValue;
            if (elapsed > 390d)
            {
                if (introDone == 0d)
                {
                    introDone = 1d;
                    SceneBase.bgs(GameState.Ramp);
                }
            }
            else
            {
                // The value is -1 + elapsed/195: -1 at 0, 0 at 195 and 1 at 390. elapsed restarts
                // at 0 on the trigger that begins phase 1, and after 390 bgs runs once, guarded by
                // introDone.
                this.bfb(GameState.Ramp,-1d +  0.005128205128205128d * elapsed);
            }
            if (elapsed > 420d)
            {
                // After 420 steps, va.sd and va.Pitch are compared with the bearing and elevation
                // from va toward the screen centre at -range. A zk result below 30 moves to phase
                // 2, sets Width and sets ru[0] to 120 and ru[1] to 40.
                if (SceneBase.zk(
                    (double)SceneBase.va.sd,
                    (double)SceneBase.va.Pitch,
                    (double)SceneBase.bdz(
                        (double)SceneBase.va.ro,(double)SceneBase.va.rp,
                        (double)SceneBase.lm / 2d,
                        (double)SceneBase.ln / 2d
                    ),
                    SceneBase.bgg(
                        (double)SceneBase.va.ro,(double)SceneBase.va.rp,
                        (double)SceneBase.va.rs,
                        (double)SceneBase.lm / 2d,
                        (double)SceneBase.ln / 2d,
                        -range
                    ) - 90d) < 30d
                )
                {
                    phase = 2d;
                    GameState.Width = 1d;
                    SceneBase.bgs(GameState.Ramp);
                    SceneBase.bgr(GameState.Decay);
                    ru[0] = 120d;
                    ru[1] = 40d;
                }
            }
        }
        else if (phase == 2d)
        {
            SceneBase.bgm(0d,0.75d,0.75d);
            // range drops by 96·HalfValue per step before bgh with 32 and 3200. From 2176 at
            // HalfValue 1, the raw value would pass below 32 on step 23 (2176 − 23·96 = −32).
            range = SceneBase.bgh(32d,range - GameState.HalfValue * 96d,3200d);
            sd = SceneBase.bdz(
                (double)SceneBase.va.ro,(double)SceneBase.va.rp,
                (double)SceneBase.lm / 2d,(double)SceneBase.ln / 2d
            );
            targetAngle = SceneBase.bgg(
                (double)SceneBase.va.ro,(double)SceneBase.va.rp,
                (double)SceneBase.va.rs,
                (double)SceneBase.lm / 2d,(double)SceneBase.ln / 2d,
                -2176d
            ) - 90d;
            // The boss is placed range units from va, along sd and targetAngle as converted by bbt
            // and combined through bep and ber, so it closes in on va as range shrinks.
            ro = (double)SceneBase.va.ro + (double)SceneBase.bep((double)SceneBase.bbt(sd))
                * (double)SceneBase.bep((double)SceneBase.bbt(targetAngle)) * range;
            rp = (double)SceneBase.va.rp + -(double)SceneBase.ber((double)SceneBase.bbt(sd))
                * (double)SceneBase.bep((double)SceneBase.bbt(targetAngle)) * range;
            rs = (double)SceneBase.va.rs + (double)SceneBase.ber((double)SceneBase.bbt(targetAngle - 180d))
                * range;
            // Each step va.Pitch goes through zl toward targetAngle with a step of bce(Pitch −
            // targetAngle)/5, and va.sd gains a fifth of zp(sd, va.sd).
            SceneBase.va.Pitch = SceneBase.zl(
                SceneBase.va.Pitch,
                targetAngle,
                (double)SceneBase.bce(SceneBase.va.Pitch - targetAngle) / 5d
            );
            SceneBase.va.sd = SceneBase.va.sd + (double)SceneBase.zp(sd,SceneBase.va.sd) / 5d;
        }
    }
    public override void Render()
    {
        // The state 0 branch draws a 512-unit quad at va's position with rs as depth. The other
        // branch draws a 128-unit quad at the boss's own ro, rp and rs, turned using the angles
        // from va to it. In both, the quad sits between two zm calls with string-table entries.
        if (state == 0d)
        {
            halfSize = 256d;
            SceneBase.zh();
            SceneBase.zh((double)SceneBase.va.sd);
            SceneBase.zg((double)SceneBase.va.ro,(double)SceneBase.va.rp,rs);
            SceneBase.zm(StringTable.azv(1422431862));
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zh(
                -halfSize,-halfSize,0d,
                halfSize,halfSize,0d,
                SceneBase.zf((double)SceneBase.xv,(double)SceneBase.bbs(SceneBase.bby(4d))),
                1d,1d
            );
            SceneBase.zm(StringTable.azv(1422433515));
            SceneBase.zh();
        }
        else
        {
            halfSize = 64d;
            SceneBase.zh();
            SceneBase.bdx(SceneBase.qe);
            SceneBase.zg(-90d);
            SceneBase.zf(
                SceneBase.bgg(
                    (double)SceneBase.va.ro,(double)SceneBase.va.rp,(double)SceneBase.va.rs,
                    ro,rp,rs
                ) - 90d
            );
            SceneBase.zh(
                (double)(
                    SceneBase.bdz(
                        (double)SceneBase.va.ro,(double)SceneBase.va.rp,
                        ro,rp
                    ) + 90f
                )
            );
            SceneBase.zg(ro,rp,rs);
            SceneBase.zm(StringTable.azv(1422431862));
            SceneBase.zj(
                -halfSize,0d,halfSize,
                halfSize,0d,-halfSize,
                SceneBase.zf((double)SceneBase.xv,(double)SceneBase.bbs(SceneBase.bby(4d))),
                1d,1d
            );
            SceneBase.zm(StringTable.azv(1422433515));
            SceneBase.zh();
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = 0d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 32d;
        sl = StringTable.azv(1422431172);
    }
}
public sealed class Spark : SceneBase
{
    public double life;
    public double speed;
    public double distance;
    public double angle;
    public double brightness;
    public Spark()
        : base()
    {
    }
    public override void Initialize()
    {
        // With speed 6, rs goes from 256 to -2 on the 43rd render, before life (3, about 60
        // renders) runs out; life is then about 0.85. A higher speed ends it sooner.
        life = 3d;
        speed = 6d + SceneBase.bby(3d);
        distance = 64d + SceneBase.bby(32d);
        angle = SceneBase.bby(360d);
        rs = 256d;
    }
    public override void Render()
    {
        life -= 0.05d;
        rs -= speed;
        brightness = SceneBase.bby(255d);
        SceneBase.bdx(SceneBase.bbp(brightness,brightness,brightness));
        // The box is drawn only while vh.sk is 1, which Boss.OnAlarm(0) sets. life and rs still
        // run down while it is hidden.
        if (SceneBase.vh.sk == 1d)
        {
            SceneBase.zg(
                ro - life,rp - life,rs - life,
                ro + life,rp + life,rs + life,
                SceneBase.zf((double)SceneBase.xn,0d),1d,1d
            );
        }
        SceneBase.bdx(SceneBase.qe);
        if (life <= 0d || rs < 0d)
        {
            bbh();
        }
    }
    public override void ResetDefaults()
    {
        sg = -1d;
        sj = 0d;
        sk = 1d;
        sn = 0d;
        sm = 0d;
        si = -1d;
        sh = -1d;
        sf = 45d;
        sl = StringTable.azv(1422431078);
    }
}
public sealed class HealthPickup : SpriteActor
{
    public HealthPickup()
        : base()
    {
    }
    public override void RenderOverlay()
    {
        this.bdg(StringTable.azv(1422431892));
        // bdg runs in every case. The overlay call is skipped while vk.blocking is 0 or sk is 0.
        if (SceneBase.vk.blocking == 0d || sk == 0d) return;
        this.zf(StringTable.azv(1422431504),0d,0d,64d,0d);
    }
    public override void Render()
    {
        // This is the reverse of the top and left turrets, which draw only while vk.blocking is 0,
        // so the two never draw at the same blocking value.
        if (SceneBase.vk.blocking == 0d) return;
        MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.LinearSampler;
        SceneBase.bdx(SceneBase.vk.tint);
        // The quad runs from (ro, rp, 1024) to (ro+64, rp, 0). Its frame is chosen by
        // GameState.Ammo, which Loader sets to 0, and its last argument is 20.
        SceneBase.zj(
            ro,rp,1024d,
            ro + 64d,rp,0d,
            SceneBase.zf((double)SceneBase.xl,GameState.Ammo),1d,20d
        );
        SceneBase.bdx(SceneBase.qe);
        MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.AnisotropicSampler;
    }
    /// <summary>
    /// Unlike the ResetDefaults methods above, sg comes from ya and si from vn.sf instead of -1.
    /// </summary>
    public override void ResetState()
    {
        sg = SceneBase.ya;
        sj = 0d;
        sk = 1d;
        sn = 0d;
        sm = 0d;
        si = SceneBase.vn.sf;
        sh = -1d;
        sf = 42d;
        sl = StringTable.azv(1422431044);
    }
}
