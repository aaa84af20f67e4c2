/*
 * Drives a chain of jointed tube segments that wander in 3D, and spawns drones near the chain's
 * last segment. Step eases each segment's yaw, pitch and roll toward randomly repicked angles. It
 * then walks a camera point along the chain to store every segment's start and end positions.
 * Render draws a cylinder and a joint ellipsoid per segment from those stored positions. Level
 * picks rows of the SpeedByLevel and SpeedMultiplier tables, which set how fast angles settle, how
 * far they swing, and how often drones and sounds occur. SegmentIndex and the Camera fields are
 * shared scratch state, so they must be set before each helper call.
 */
using Microsoft.Xna.Framework;

public sealed class RoadScene : SceneBase
{
    public Drone LastSpawned;
    public DoubleBuffer SegmentVisible = new DoubleBuffer();
    public DoubleBuffer SegmentOverride = new DoubleBuffer();
    public ColorBuffer SegmentColors = new ColorBuffer();
    public DoubleBuffer SegmentX = new DoubleBuffer(200.0);
    public DoubleBuffer SegmentY = new DoubleBuffer(200.0);
    public DoubleBuffer SegmentZ = new DoubleBuffer(200.0);
    public double StartTriggered;
    public double SegmentSize;
    public double SegmentWidth;
    public double SegmentCount;
    public double RespawnOffset;
    public double VerticalSpeed;
    /// <summary>
    /// Loop counter that UpdateSegmentMotion, RetargetWhenDue and ApproachTarget read instead of
    /// taking an index argument.
    /// </summary>
    public double SegmentIndex;
    public double Level;
    public double CountdownTimer;
    public double Scale;
    public double MaxDistance;
    public double BaseSpacing;
    /// <summary>
    /// Easing divisor computed per segment by UpdateSegmentMotion; a larger value slows the
    /// approach to the target angles.
    /// </summary>
    public double Interval;
    public double ReservedValue;
    public double SpreadX;
    public double SpreadY;
    public double SpreadRange;
    public double ResetDistance;
    /// <summary>
    /// Counts drones within the current spawn burst and is handed to each one as Drift. It is reset
    /// to 0 on any step where the spawn timer is not negative.
    /// </summary>
    public double RespawnCount;
    public double SavedCameraX;
    public double SavedCameraY;
    public double SavedCameraZ;
    /// <summary>
    /// Step uses this as an any-input flag, and Render reuses it to record whether the current
    /// segment's cylinder was drawn.
    /// </summary>
    public double InputPressed;
    public double ActiveColorIndex;
    public double SpawnTimer;
    public double SoundId;
    public double SoundLimit;
    public double ColorIndex;
    /// <summary>
    /// Point that AdvanceAlongPath walks along the chain. SpawnDrone later reads whatever position
    /// the last Step or Render left here.
    /// </summary>
    public double CameraX;
    public double CameraY;
    public double CameraZ;
    public double StepLength;
    public double Angle;
    public double SpareValue;
    public Color Tint;
    public DoubleBuffer SizeX = new DoubleBuffer();
    public DoubleBuffer SizeY = new DoubleBuffer();
    public DoubleBuffer SizeZ = new DoubleBuffer();
    public DoubleBuffer AngleYaw = new DoubleBuffer();
    public DoubleBuffer AnglePitch = new DoubleBuffer();
    public DoubleBuffer AngleRoll = new DoubleBuffer();
    /// <summary>
    /// Per-segment goal angles, repicked by RetargetWhenDue.
    /// </summary>
    public DoubleBuffer TargetYaw = new DoubleBuffer();
    public DoubleBuffer TargetPitch = new DoubleBuffer();
    public DoubleBuffer TargetRoll = new DoubleBuffer();
    /// <summary>
    /// Per-segment countdowns until the matching goal angle is repicked.
    /// </summary>
    public DoubleBuffer DistanceA = new DoubleBuffer();
    public DoubleBuffer DistanceB = new DoubleBuffer();
    public DoubleBuffer DistanceC = new DoubleBuffer();
    /// <summary>
    /// Both tables are indexed by Level from 0 to 5.
    /// </summary>
    public DoubleBuffer SpeedByLevel = new DoubleBuffer();
    public DoubleBuffer SpeedMultiplier = new DoubleBuffer();

    public RoadScene()
    {
    }

    public override void Initialize()
    {
        StartTriggered = 0.0;
        X = RoomWidth / 2.0;
        Y = RoomHeight / 2.0;
        Z = 2304.0;
        SegmentSize = 64.0;
        SegmentWidth = 64.0;
        BaseSpacing = 24.0;
        // With BaseSpacing 24 the chain has 32 segments. SegmentCount must be set before
        // ResetSegments, which loops up to it.
        SegmentCount = 8.0 + BaseSpacing;
        MaxDistance = 12800.0 - BaseSpacing * 128.0;
        // Z starts at 2304 and ends at 5376 after adding the same 3072 that was taken from
        // MaxDistance (12800 − 3072 = 9728).
        Z += BaseSpacing * 128.0;
        RespawnOffset = 30.0;
        VerticalSpeed = 15.0;
        ResetSegments();
        Level = 0.0;
        // Radius 1 starts the scene at level 5 instead of 0.
        if (GameState.Radius == 1.0)
        {
            Level = 5.0;
        }
        // Lower values give shorter easing intervals, so angles settle faster at higher levels.
        SpeedByLevel.Set(0.0, 20.0);
        SpeedByLevel.Set(1.0, 15.0);
        SpeedByLevel.Set(2.0, 10.0);
        SpeedByLevel.Set(3.0, 5.0);
        SpeedByLevel.Set(4.0, 5.0);
        SpeedByLevel.Set(5.0, 2.0);
        // The multiplier scales the angle swing, the speed of the retarget countdowns, the spawn
        // rate on levels 0 to 3 and the sound countdown; level 4 uses 0.2.
        SpeedMultiplier.Set(0.0, 1.0);
        SpeedMultiplier.Set(1.0, 1.25);
        SpeedMultiplier.Set(2.0, 1.5);
        SpeedMultiplier.Set(3.0, 2.0);
        SpeedMultiplier.Set(4.0, 0.2);
        SpeedMultiplier.Set(5.0, 3.0);
        ResetDistance = 640.0;
        RespawnCount = 1.0;
        // At level 5 (multiplier 3), a draw of 30 gives (90 + 30) / 3 = 40.
        CountdownTimer = (90.0 + Random(60.0)) / SpeedMultiplier.Get(Level);
        SpawnTimer = 10.0 + Random(5.0);
        Scale = 32.0;
        // Phase 10 sets visibility and colours for every entry. With Mass 1, phase 1 then switches
        // to level 4 and resets the segment shapes.
        SetPhase(10.0);
        if (GameState.Mass == 1.0)
        {
            SetPhase(1.0);
        }
    }

    /// <summary>
    /// Alarm 0 moves to the next room. Alarm 1, armed by the input check in Step, clears Volume and
    /// Mass and then either ends the game with a message or restarts it.
    /// </summary>
    public override void Alarm(double index)
    {
        if (index == 0.0)
        {
            GotoRoom(NextRoom);
            return;
        }
        if (index == 1.0)
        {
            GameState.Volume = 0.0;
            GameState.Mass = 0.0;
            if (GameState.QuaternaryBinding)
            {
                ShowMessage(StringTable.Get(1422432455), StringTable.Get(1422432467));
                EndGame();
                return;
            }
            RestartGame();
        }
    }

    public override void Step()
    {
        // Fires only once, because StartTriggered blocks re-arming while the three history flags
        // stay 1. Alarm 0 is then set to 300.
        if (StartTriggered == 0.0 && GameState.Radius == 0.0 && GameState.Mass == 0.0
            && GameState.HistoryA.Get(0.0) == 1.0 && GameState.HistoryA.Get(1.0) == 1.0 && GameState.HistoryA.Get(2.0) == 1.0)
        {
            StartTriggered = 1.0;
            Alarms[0] = 300.0;
        }

        if (GameState.Mass == 1.0)
        {
            // Keyboard keys count only when QuaternaryBinding is set, while the five gamepad
            // checks count regardless.
            InputPressed = 0.0;
            if (GameState.QuaternaryBinding)
            {
                if (KeyboardCheck(Ord('W')))
                {
                    InputPressed = 1.0;
                }
                if (KeyboardCheck(Ord('S')))
                {
                    InputPressed = 1.0;
                }
                if (KeyboardCheck(Ord('D')))
                {
                    InputPressed = 1.0;
                }
                if (KeyboardCheck(Ord('A')))
                {
                    InputPressed = 1.0;
                }
                if (KeyboardCheck(KeySpace))
                {
                    InputPressed = 1.0;
                }
            }
            if (GamepadCheck(0.0, StringTable.Get(1422431408), 1.0)
                || GamepadCheck(0.0, StringTable.Get(1422431400), 1.0)
                || GamepadCheck(0.0, StringTable.Get(1422431416), 1.0)
                || GamepadCheck(0.0, StringTable.Get(1422431392), 1.0)
                || GamepadCheck(0.0, StringTable.Get(1422432078), 1.0))
            {
                InputPressed = 1.0;
            }
            // Setting Volume to 0.02 both records the request and blocks repeats until alarm 1,
            // set to 60, puts it back to 0.
            if (InputPressed == 1.0 && GameState.Timer == 0.0 && GameState.Delay == 0.0 && GameState.Volume == 0.0)
            {
                GameState.Volume = 0.02;
                Alarms[1] = 60.0;
            }
        }

        // A GameState.Level of 1 skips spawning, the sound countdown and segment motion for this
        // step.
        if (GameState.Level == 1.0)
        {
            return;
        }

        if (Visible == 1.0)
        {
            if (GameState.Width == 0.0 || GameState.Mass == 1.0)
            {
                // Spawns in bursts: once below zero, the timer spawns one drone per step until it
                // passes −2 × multiplier, then refills. Example at level 3 (×2): the timer drops
                // by HalfValue each step and spawns while it is between 0 and −4.
                if (Level < 4.0)
                {
                    // At level 0 the multiplier is 1, so the timer never decreases and no drones
                    // spawn.
                    SpawnTimer -= (SpeedMultiplier.Get(Level) - 1.0) * GameState.HalfValue;
                    if (SpawnTimer < 0.0)
                    {
                        if (SpawnTimer < -(SpeedMultiplier.Get(Level) * 2.0))
                        {
                            SpawnTimer = 10.0 + Random(5.0);
                        }
                        // Camera still holds what the last Step or Render left, because this step
                        // has not moved it yet. Render ends at the last segment's start.
                        SpawnDrone(CameraX, CameraY);
                    }
                    else
                    {
                        RespawnCount = 0.0;
                    }
                }
                else
                {
                    // Levels 4 and 5 use a fixed rate and place each burst around the camera,
                    // offset by SpreadX and SpreadY.
                    SpawnTimer -= 2.0 * GameState.HalfValue;
                    if (SpawnTimer < 0.0)
                    {
                        if (SpawnTimer < -SpreadRange)
                        {
                            SpawnTimer = 40.0 + Random(20.0);
                        }
                        SpawnDrone(CameraX + SpreadX, CameraY + SpreadY);
                    }
                    else
                    {
                        // Offsets and burst length are redrawn on every non-negative step, so a
                        // burst uses the last values drawn before the timer went negative.
                        RespawnCount = 0.0;
                        SpreadX = -32.0 + Random(64.0);
                        SpreadY = -32.0 + Random(64.0);
                        SpreadRange = 5.0 + Random(15.0);
                    }
                }
            }
        }

        if (Visible == 1.0)
        {
            // When the countdown passes zero, it refills using the level's multiplier and asks
            // SetPhase(0) for a sound.
            CountdownTimer -= 0.5 * GameState.HalfValue;
            if (CountdownTimer < 0.0)
            {
                CountdownTimer = (90.0 + Random(60.0)) / SpeedMultiplier.Get(Level);
                SetPhase(0.0);
            }
        }

        CameraX = X;
        CameraY = Y;
        CameraZ = Z;
        // Goal angles are picked within ±VerticalSpeed: ±15 at level 0, ±45 at level 5 and ±3 at
        // level 4.
        VerticalSpeed = 15.0 * SpeedMultiplier.Get(Level);
        // Each segment starts where the previous one ended. Index i holds a segment's start and i
        // + 1 its end, so the position buffers use SegmentCount + 1 entries.
        for (SegmentIndex = 0.0; SegmentIndex < SegmentCount; SegmentIndex++)
        {
            // Angles are updated before the segment is walked, so the new orientation decides its
            // end point.
            UpdateSegmentMotion();
            SegmentX.Set(SegmentIndex, CameraX);
            SegmentY.Set(SegmentIndex, CameraY);
            SegmentZ.Set(SegmentIndex, CameraZ);
            AdvanceAlongPath(AngleYaw.Get(SegmentIndex) + 90.0, AnglePitch.Get(SegmentIndex) + 90.0);
            SegmentX.Set(SegmentIndex + 1.0, CameraX);
            SegmentY.Set(SegmentIndex + 1.0, CameraY);
            SegmentZ.Set(SegmentIndex + 1.0, CameraZ);
        }
    }

    public override void SetPhase(double phase)
    {
        if (phase == 10.0)
        {
            // Covers SegmentCount + 1 entries, matching the position buffers.
            for (SegmentIndex = 0.0; SegmentIndex < SegmentCount + 1.0; SegmentIndex++)
            {
                SegmentVisible.Set(SegmentIndex, 1.0);
                SegmentOverride.Set(SegmentIndex, -1.0);
                SegmentColors.Set(SegmentIndex, ColorWhite);
            }
            // With lives left, Chance(0.5) may hide each entry, and a separate RandomBool may give
            // it a random colour with texture override 1.
            if (GameState.Lives > 0.0)
            {
                for (SegmentIndex = 0.0; SegmentIndex < SegmentCount + 1.0; SegmentIndex++)
                {
                    if (Chance(0.5))
                    {
                        SegmentVisible.Set(SegmentIndex, 0.0);
                    }
                    if (RandomBool())
                    {
                        SegmentColors.Set(SegmentIndex, MakeColor(Random(255.0), Random(255.0), Random(255.0)));
                        SegmentOverride.Set(SegmentIndex, 1.0);
                    }
                }
            }
        }
        if (phase == 0.0)
        {
            // A sound plays only when none of these guards apply; level 4 is always silent here.
            if (Controller.IsActive == 1.0)
            {
                return;
            }
            if (GameState.Width == 1.0)
            {
                return;
            }
            if (GameState.Pitch != 0.0)
            {
                return;
            }
            if (GameState.Timer != 0.0)
            {
                return;
            }
            if (Level == 4.0)
            {
                return;
            }
            // Each level owns two sounds in HistoryE, at Level × 2 and Level × 2 + 1.
            SoundId = GameState.HistoryE.Get(Level * 2.0 + Floor(Random(2.0)));
            SoundLimit = 1792.0;
            // Volume falls off linearly with the distance to Player: 0 gives 1, 896 gives 0.5, and
            // 1792 or more gives 0.
            SetSoundVolume(SoundId, 1.0 / SoundLimit * Abs(SoundLimit - Min(SoundLimit, PointDistance(X, Y, Player.X, Player.Y))));
            PlaySound(SoundId);
            return;
        }
        if (phase == 1.0)
        {
            // Phase 1 switches to level 4 and restores the default segment shapes.
            Level = 4.0;
            ResetSegments();
        }
    }

    public override void Render()
    {
        // Level is clamped here, before it indexes the speed tables below.
        Level = Clamp(0.0, Level, 5.0);
        // The texture index is 1 + Level when ScaleX is 0 and 0 otherwise; levels 4 and 5 then
        // force 2 and 1.
        if (GameState.ScaleX == 0.0)
        {
            ColorIndex = 1.0 + Level;
        }
        else
        {
            ColorIndex = 0.0;
        }
        if (Level == 4.0)
        {
            ColorIndex = 2.0;
        }
        if (Level == 5.0)
        {
            ColorIndex = 1.0;
        }
        VerticalSpeed = 15.0 * SpeedMultiplier.Get(Level);
        CameraX = X;
        CameraY = Y;
        CameraZ = Z;
        if (GameState.ScaleX == 0.0)
        {
            // Level / 4 blends fully into the second colour at level 4.
            SetDrawColor(MergeColor(ColorWhite, ColorAccent, Level / 4.0));
        }
        else
        {
            SetDrawColor(MergeColor(ColorWhite, ColorShade, Level / 4.0));
        }
        ResetTransform();

        for (SegmentIndex = 0.0; SegmentIndex < SegmentCount; SegmentIndex++)
        {
            Tint = SegmentColors.Get(SegmentIndex);
            // The shade weight is (SegmentCount − i) / SegmentCount, so segment 0 is fully shaded
            // and segment 31 of 32 gets only 1/32.
            SetDrawColor(MergeColor(Tint, ColorShade, 1.0 / SegmentCount * Abs(SegmentIndex - SegmentCount)));
            ResetTransform();
            // Orientation uses the same per-segment angles that Step used to walk the chain.
            AddRollRotation(AngleRoll.Get(SegmentIndex));
            AddYawRotation(AngleYaw.Get(SegmentIndex));
            AddPitchRotation(AnglePitch.Get(SegmentIndex));
            CameraZ = SegmentZ.Get(SegmentIndex);
            // Level 4 shifts the whole chain by −1280 in Z.
            if (Level == 4.0)
            {
                CameraZ -= 1280.0;
            }
            AddTranslation(SegmentX.Get(SegmentIndex), SegmentY.Get(SegmentIndex), CameraZ);
            InputPressed = 0.0;
            // A segment given an override in SetPhase uses that texture index; −1 means it uses
            // ColorIndex.
            if (SegmentOverride.Get(SegmentIndex) != -1.0)
            {
                ActiveColorIndex = SegmentOverride.Get(SegmentIndex);
            }
            else
            {
                ActiveColorIndex = ColorIndex;
            }
            if (SegmentVisible.Get(SegmentIndex) == 1.0)
            {
                // The cylinder runs from the start point to −2 × SegmentWidth (−128) along its
                // local Z, with half-extents taken from SizeX and SizeY.
                DrawCylinder(-SizeX.Get(SegmentIndex), -SizeY.Get(SegmentIndex), 0.0,
                    SizeX.Get(SegmentIndex), SizeY.Get(SegmentIndex), -(SegmentWidth * 2.0),
                    GetSpriteTexture(SegmentSprite, ActiveColorIndex), 1.0, 1.0, 0.0, Scale);
                InputPressed = 1.0;
            }
            ResetTransform();
            // The joint ellipsoid sits at the segment's end point; at level 4 the last segment has
            // none.
            if (Level != 4.0 || SegmentIndex != SegmentCount - 1.0)
            {
                CameraZ = SegmentZ.Get(SegmentIndex + 1.0);
                if (Level == 4.0)
                {
                    CameraZ -= 1280.0;
                }
                AddTranslation(SegmentX.Get(SegmentIndex + 1.0), SegmentY.Get(SegmentIndex + 1.0), CameraZ);
                if (SegmentVisible.Get(SegmentIndex) == 1.0)
                {
                    DrawEllipsoid(-SizeX.Get(SegmentIndex), -SizeY.Get(SegmentIndex), -SegmentWidth,
                        SizeX.Get(SegmentIndex), SizeY.Get(SegmentIndex), SegmentWidth,
                        GetSpriteTexture(SegmentSprite, ActiveColorIndex), 1.0, 1.0, 8.0);
                }
            }
        }
        ResetTransform();

        // The camera position after the main chain is kept in the Saved fields before the level 4
        // segments move it.
        SavedCameraX = CameraX;
        SavedCameraY = CameraY;
        SavedCameraZ = CameraZ;
        // Level 4 adds three extra segments with a fixed yaw of 270, starting at X + 128, Y + 192
        // and Z 64.
        if (Level == 4.0)
        {
            CameraX = X + 128.0;
            CameraY = Y + 128.0 + 64.0;
            CameraZ = 64.0;
            for (SegmentIndex = 0.0; SegmentIndex < 3.0; SegmentIndex++)
            {
                SetDrawColor(ColorWhite);
                // This advances the motion of segments 0 to 2 once more per Render call, so at
                // level 4 those segments ease faster than the rest.
                UpdateSegmentMotion();
                ResetTransform();
                AddRollRotation(AngleRoll.Get(SegmentIndex));
                AddYawRotation(270.0);
                AddPitchRotation(AnglePitch.Get(SegmentIndex));
                AddTranslation(CameraX, CameraY, CameraZ);
                DrawCylinder(-SizeX.Get(SegmentIndex), -SizeY.Get(SegmentIndex), 0.0,
                    SizeX.Get(SegmentIndex), SizeY.Get(SegmentIndex), -(SegmentWidth * 2.0),
                    GetSpriteTexture(SegmentSprite, ColorIndex), 1.0, 1.0, 0.0, Scale);
                // An angle of 360 makes each step move 121.6 along Y with no change in Z, and
                // pitch then adds movement along X.
                AdvanceAlongPath(360.0, AnglePitch.Get(SegmentIndex) + 90.0);
                ResetTransform();
                AddYawRotation(270.0);
                AddTranslation(CameraX, CameraY, CameraZ);
                DrawEllipsoid(-SizeX.Get(SegmentIndex), -SizeY.Get(SegmentIndex), -SegmentWidth,
                    SizeX.Get(SegmentIndex), SizeY.Get(SegmentIndex), SegmentWidth,
                    GetSpriteTexture(SegmentSprite, ColorIndex), 1.0, 1.0, 8.0);
            }
            ResetTransform();
        }
        // Leaves the camera at the last main segment's start, the point around which Step next
        // spawns drones.
        CameraX = SegmentX.Get(SegmentCount - 1.0);
        CameraY = SegmentY.Get(SegmentCount - 1.0);
        CameraZ = SegmentZ.Get(SegmentCount - 1.0);
        SetDrawColor(ColorWhite);
    }

    /// <summary>
    /// Instance defaults: visible, not solid, drawn at depth −10, with no sprite, mask or parent,
    /// and object index 34.
    /// </summary>
    public override void ResetDefaults()
    {
        SpriteIndex = -1.0;
        Solid = 0.0;
        Visible = 1.0;
        Depth = -10.0;
        Persistent = 0.0;
        ParentIndex = -1.0;
        MaskIndex = -1.0;
        ObjectIndex = 34.0;
        ObjectName = StringTable.Get(1422431210);
    }

    /// <summary>
    /// Gives every segment a 64-unit size, zero angles and targets, and zero countdowns, so new
    /// targets are picked as soon as the countdowns go negative.
    /// </summary>
    private void ResetSegments()
    {
        for (SegmentIndex = 0.0; SegmentIndex < SegmentCount; SegmentIndex++)
        {
            SizeX.Set(SegmentIndex, 64.0);
            SizeY.Set(SegmentIndex, 64.0);
            SizeZ.Set(SegmentIndex, 64.0);
            AngleYaw.Set(SegmentIndex, 0.0);
            AnglePitch.Set(SegmentIndex, 0.0);
            AngleRoll.Set(SegmentIndex, 0.0);
            TargetYaw.Set(SegmentIndex, 0.0);
            TargetPitch.Set(SegmentIndex, 0.0);
            TargetRoll.Set(SegmentIndex, 0.0);
            DistanceA.Set(SegmentIndex, 0.0);
            DistanceB.Set(SegmentIndex, 0.0);
            DistanceC.Set(SegmentIndex, 0.0);
        }
    }

    /// <summary>
    /// Creates a drone at x, y on the current CameraZ and tags it with its place in the burst. It
    /// runs the drone's event 0 at once, then raises the count for the next one.
    /// </summary>
    private void SpawnDrone(double x, double y)
    {
        LastSpawned = CreateInstance(x, y, DroneObject);
        LastSpawned.Z = CameraZ;
        LastSpawned.Drift = RespawnCount;
        PerformEvent(LastSpawned, 0.0);
        RespawnCount++;
    }

    private void UpdateSegmentMotion()
    {
        // Example at level 0 (SpeedByLevel 20): segment 0 gets 40, segment 16 gets 40 − 10 × 0.5 =
        // 35, and later segments approach 30, so the far segments turn faster.
        Interval = 1.0 / SegmentCount * SegmentIndex;
        Interval = SpeedByLevel.Get(Level) * 2.0 - SpeedByLevel.Get(Level) / 2.0 * Interval;
        RetargetWhenDue(DistanceA, TargetYaw);
        RetargetWhenDue(DistanceB, TargetPitch);
        RetargetWhenDue(DistanceC, TargetRoll);
        ApproachTarget(AngleYaw, TargetYaw);
        ApproachTarget(AnglePitch, TargetPitch);
        ApproachTarget(AngleRoll, TargetRoll);
    }

    private void RetargetWhenDue(DoubleBuffer distance, DoubleBuffer target)
    {
        // The countdown runs at the level multiplier. When it expires, it refills to 30 +
        // Random(15) and picks a target of −VerticalSpeed + Random(2 × VerticalSpeed).
        distance.Set(SegmentIndex, distance.Get(SegmentIndex) - SpeedMultiplier.Get(Level) * GameState.HalfValue);
        if (distance.Get(SegmentIndex) < 0.0)
        {
            distance.Set(SegmentIndex, RespawnOffset + Random(RespawnOffset / 2.0));
            target.Set(SegmentIndex, -VerticalSpeed + Random(VerticalSpeed * 2.0));
        }
    }

    private void ApproachTarget(DoubleBuffer angle, DoubleBuffer target)
    {
        double current = angle.Get(SegmentIndex);
        double goal = target.Get(SegmentIndex);
        // The step passed to Approach is the remaining gap divided by Interval, times HalfValue,
        // so motion eases out. With a gap of 10, Interval 40 and HalfValue 1, the step is 0.25.
        angle.Set(SegmentIndex, Approach(current, goal, Abs(current - goal) / Interval * GameState.HalfValue));
    }

    private void AdvanceAlongPath(double firstAngle, double secondAngle)
    {
        // The step length is 64 × 1.9 = 121.6.
        StepLength = SegmentWidth * 1.9;
        Angle = firstAngle;
        Direction = 270.0;
        // With Direction 270, X gains nothing, and the first angle splits the step between Y (cos)
        // and −Z (sin). Step passes yaw + 90, so yaw 0 moves 121.6 straight toward −Z.
        CameraX += Cos(DegToRad(Direction)) * Cos(DegToRad(Angle)) * StepLength;
        CameraY += -Sin(DegToRad(Direction)) * Cos(DegToRad(Angle)) * StepLength;
        CameraZ += Sin(DegToRad(Angle - 180.0)) * StepLength;
        Angle = secondAngle;
        Direction = 180.0;
        // The second move changes X by −cos(secondAngle) × 121.6, so pitch 0 (angle 90) adds
        // nothing. Direction is left at 180 afterwards.
        CameraX += Cos(DegToRad(Direction)) * Cos(DegToRad(Angle)) * StepLength;
    }
}
