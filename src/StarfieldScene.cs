/// <summary>
/// Moves ro/rp toward va while GameState.Width is 0 and draws a cluster of 32 entries around its
/// position, followed by three pieces placed relative to Heading. Initialize fills the parallel
/// buffers by index with three angles, three spreads, three per-draw angle steps, a colour, a size
/// and an alpha. Draw advances each index's angles by its step, then places the entry at ro/rp/rs
/// plus bcw(spread, angle) on each axis. This means the cluster's motion runs once per Draw call.
/// Reaching within 32 units of va calls HandleEvent(1). HandleEvent(0) and HandleEvent(1) both act
/// only while GameState.Pitch is 0 and both set it to 1, so once either has acted, neither acts
/// again while Pitch stays 1.
/// </summary>
public sealed class StarfieldScene : SceneBase
{
    /// <summary>
    /// Bounds every buffer loop, so Initialize and Draw both touch indices 0 to 31.
    /// </summary>
    public double SegmentCount;
    public double Radius;
    public double Speed;
    public double Brightness;
    public double Index;
    public double Angle;
    public double Heading;
    public double ArmLength;
    public double PointX1;
    public double PointY1;
    public double PointX2;
    public double PointY2;
    public double Thickness;
    public double Scale;
    public double CenterX;
    public double CenterY;
    public double OffsetX;
    public double OffsetY;
    public ColorBuffer Palette;
    public DoubleBuffer XPositions;
    public DoubleBuffer YPositions;
    public DoubleBuffer ZPositions;
    public DoubleBuffer XVelocities;
    public DoubleBuffer YVelocities;
    public DoubleBuffer ZVelocities;
    public DoubleBuffer XSpread;
    public DoubleBuffer YSpread;
    public DoubleBuffer ZSpread;
    public DoubleBuffer XDrift;
    public DoubleBuffer YDrift;
    public DoubleBuffer ZDrift;
    public DoubleBuffer Sizes;
    public DoubleBuffer Alphas;

    public StarfieldScene()
    {
        this.Palette = new ColorBuffer();
        this.XPositions = new DoubleBuffer();
        this.YPositions = new DoubleBuffer();
        this.ZPositions = new DoubleBuffer();
        this.XVelocities = new DoubleBuffer();
        this.YVelocities = new DoubleBuffer();
        this.ZVelocities = new DoubleBuffer();
        this.XSpread = new DoubleBuffer();
        this.YSpread = new DoubleBuffer();
        this.ZSpread = new DoubleBuffer();
        this.XDrift = new DoubleBuffer();
        this.YDrift = new DoubleBuffer();
        this.ZDrift = new DoubleBuffer();
        this.Sizes = new DoubleBuffer();
        this.Alphas = new DoubleBuffer();
    }

    public override void Initialize()
    {
        this.SegmentCount = 32.0;
        this.Radius = 16.0;
        this.Speed = 0.5;
        this.Brightness = 0.0;
        this.Index = 0.0;
        while (this.Index < this.SegmentCount)
        {
            this.XPositions.ch(this.Index, 0.0);
            this.YPositions.ch(this.Index, 0.0);
            this.ZPositions.ch(this.Index, 0.0);
            this.XVelocities.ch(this.Index, SceneBase.bby(360.0));
            this.YVelocities.ch(this.Index, SceneBase.bby(360.0));
            this.ZVelocities.ch(this.Index, SceneBase.bby(360.0));
            // Each spread is Radius + bby(Radius / 2), which is 16 + bby(8) with Radius 16.
            this.XSpread.ch(this.Index, this.Radius + SceneBase.bby(this.Radius / 2.0));
            this.YSpread.ch(this.Index, this.Radius + SceneBase.bby(this.Radius / 2.0));
            this.ZSpread.ch(this.Index, this.Radius + SceneBase.bby(this.Radius / 2.0));
            this.XDrift.ch(this.Index, 3.0 + SceneBase.bby(1.0));
            // The value is first drawn as 3 + bby(1) and then replaced by zg of that value and its
            // negation.
            this.XDrift.ch(this.Index, SceneBase.zg(this.XDrift.ch(this.Index), -this.XDrift.ch(this.Index)));
            this.YDrift.ch(this.Index, 3.0 + SceneBase.bby(1.0));
            this.YDrift.ch(this.Index, SceneBase.zg(this.YDrift.ch(this.Index), -this.YDrift.ch(this.Index)));
            this.ZDrift.ch(this.Index, 3.0 + SceneBase.bby(1.0));
            this.ZDrift.ch(this.Index, SceneBase.zg(this.ZDrift.ch(this.Index), -this.ZDrift.ch(this.Index)));
            // The red channel is 192 + bby(63), and green and blue stay at 64.
            this.Palette.ce(this.Index, SceneBase.bbp(192.0 + SceneBase.bby(63.0), 64.0, 64.0));
            this.Sizes.ch(this.Index, 1.0 + SceneBase.bby(1.0));
            this.Alphas.ch(this.Index, 1.0);
            this.Index++;
        }
        // Draw uses rs as the depth centre for the cluster and as the base for the three pieces
        // (rs − 8 and rs + 16).
        this.rs = 40.0;
    }

    public override void __nada03dc77375c8cc78a67a6b(double eventId)
    {
        if (eventId == 0.0)
        {
            // Width 0 re-enables the movement step in __n2fa190ecab0491ca03aca394.
            GameState.Width = 0.0;
        }
    }

    public override void HandleEvent(double eventId)
    {
        if (eventId == 0.0 && GameState.Pitch == 0.0)
        {
            SceneBase.bgq(GameState.Attack);
            // This branch also resets va to the centre lm/2 and ln/2.
            SceneBase.vv.targetLift = 1024.0;
            SceneBase.zf(0.0, 0.0, SceneBase.wi);
            GameState.Width = 1.0;
            SceneBase.va.ro = SceneBase.lm / 2.0;
            SceneBase.va.rp = SceneBase.ln / 2.0;
            GameState.Pitch = 1.0;
            SceneBase.zf((SceneBase)SceneBase.vj, (Binding)1.0);
            SceneBase.vv.ru[0] = 90.0;
        }
        if (eventId == 1.0 && GameState.Pitch == 0.0)
        {
            int i = 0;
            // Every pg entry whose sf matches vj.sf gets ro/rp set back to its rq/rr.
            while (i < SceneBase.pg.Count)
            {
                if (SceneBase.pg[i].sf == SceneBase.vj.sf)
                {
                    SceneBase.pg[i].ro = SceneBase.pg[i].rq;
                    SceneBase.pg[i].rp = SceneBase.pg[i].rr;
                }
                i++;
            }
            SceneBase.zf((SceneBase)SceneBase.vy, 1.0);
            GameState.Width = 1.0;
            // va's ro is moved from lm/2 by −GameState.Alpha / 2, and its sd and Pitch are
            // cleared.
            SceneBase.va.ro = SceneBase.lm / 2.0 - GameState.Alpha / 2.0;
            SceneBase.va.rp = SceneBase.ln / 2.0;
            SceneBase.va.sd = 0.0;
            SceneBase.va.Pitch = 0.0;
            GameState.Pitch = 1.0;
            this.ru[0] = 30.0;
        }
    }

    public override void __n2fa190ecab0491ca03aca394()
    {
        if (GameState.Width == 0.0)
        {
            // Example: HalfValue 0.5 gives a step of 2.5 along the angle from this object to va.
            this.Speed = 5.0 * GameState.HalfValue;
            this.Angle = SceneBase.bdz(this.ro, this.rp, SceneBase.va.ro, SceneBase.va.rp);
            this.ro += SceneBase.bcw(this.Speed, this.Angle);
            this.rp += SceneBase.bdi(this.Speed, this.Angle);
        }
        // This check runs even while Width is 1, so HandleEvent(1) is called on every update
        // within 32 units. Its Pitch test keeps it from acting more than once.
        if (SceneBase.zi(this.ro, this.rp, SceneBase.va.ro, SceneBase.va.rp) < 32.0)
        {
            this.HandleEvent(1.0);
        }
    }

    public override void Draw()
    {
        // 0.00048828125 is 1/2048, so a bce result of 2048 gives Brightness 1 and 1024 gives 0.5.
        // That value then sets all three grey channels to Brightness·255.
        this.Brightness = 0.00048828125 * SceneBase.bce(2048.0 - SceneBase.zh(2048.0, SceneBase.zi(this.ro, this.rp, SceneBase.va.ro, SceneBase.va.rp)));
        // Heading is measured from va to this object, the reverse of the movement angle in
        // __n2fa190ecab0491ca03aca394.
        this.Heading = SceneBase.bdz(SceneBase.va.ro, SceneBase.va.rp, this.ro, this.rp);
        SceneBase.zj(1.0);
        SceneBase.bdx(SceneBase.bbp(this.Brightness * 255.0, this.Brightness * 255.0, this.Brightness * 255.0));
        SceneBase.zf(SceneBase.qq);
        this.Index = 0.0;
        while (this.Index < this.SegmentCount)
        {
            SceneBase.zh();
            // Each step is added on every Draw, so the angles grow without bound and are passed
            // straight to bcw.
            this.XVelocities.ch(this.Index, this.XVelocities.ch(this.Index) + this.XDrift.ch(this.Index));
            this.YVelocities.ch(this.Index, this.YVelocities.ch(this.Index) + this.YDrift.ch(this.Index));
            this.ZVelocities.ch(this.Index, this.ZVelocities.ch(this.Index) + this.ZDrift.ch(this.Index));
            this.XPositions.ch(this.Index, this.ro + SceneBase.bcw(this.XSpread.ch(this.Index), this.XVelocities.ch(this.Index)));
            this.YPositions.ch(this.Index, this.rp + SceneBase.bcw(this.YSpread.ch(this.Index), this.YVelocities.ch(this.Index)));
            this.ZPositions.ch(this.Index, this.rs + SceneBase.bcw(this.ZSpread.ch(this.Index), this.ZVelocities.ch(this.Index)));
            // Each entry is scaled by 4·Sizes, and a fresh zh call per index begins its own setup.
            SceneBase.zf(4.0 * this.Sizes.ch(this.Index), 4.0 * this.Sizes.ch(this.Index), 4.0 * this.Sizes.ch(this.Index));
            SceneBase.zh(this.Heading);
            SceneBase.zg(this.XPositions.ch(this.Index), this.YPositions.ch(this.Index), this.ZPositions.ch(this.Index));
            SceneBase.zh(0f, -1f, 1f, 0f, 1f, -1f, SceneBase.zf((double)SceneBase.yd, 0.0), 1f, 1f);
            this.Index++;
        }
        SceneBase.zh();
        SceneBase.bdx(SceneBase.qe);
        // The three pieces are drawn with Brightness, while the cluster was drawn with 1.
        SceneBase.zj(this.Brightness);
        this.ArmLength = 16.0;
        this.Thickness = 8.0;
        this.Scale = this.rs - 8.0;
        // The pieces centre on a point 32 units from ro/rp at Heading − 180.
        this.CenterX = this.ro + SceneBase.bcw(32.0, this.Heading - 180.0);
        this.CenterY = this.rp + SceneBase.bdi(32.0, this.Heading - 180.0);
        // The endpoints use Heading − 270 and Heading + 270, each 16 units from its centre.
        this.PointX1 = this.CenterX + SceneBase.bcw(this.ArmLength, this.Heading - 270.0);
        this.PointY1 = this.CenterY + SceneBase.bdi(this.ArmLength, this.Heading - 270.0);
        this.PointX2 = this.CenterX + SceneBase.bcw(this.ArmLength, this.Heading + 270.0);
        this.PointY2 = this.CenterY + SceneBase.bdi(this.ArmLength, this.Heading + 270.0);
        // Example: with rs 40, Scale is 32, so this piece spans depths 40 to 24. The next two use
        // rs + 16 = 56 and span 64 to 48.
        SceneBase.zk(this.PointX1, this.PointY1, this.Scale + this.Thickness, this.PointX2, this.PointY2, this.Scale - this.Thickness, SceneBase.zf((double)SceneBase.xj, 0.0), 1.0, 1.0);
        // The second and third pieces centre 24 units either side of CenterX/Y, along Heading −
        // 270 and Heading + 270.
        this.OffsetX = this.CenterX + SceneBase.bcw(24.0, this.Heading - 270.0);
        this.OffsetY = this.CenterY + SceneBase.bdi(24.0, this.Heading - 270.0);
        this.ArmLength = 16.0;
        this.Thickness = 8.0;
        this.Scale = this.rs + 16.0;
        this.PointX1 = this.OffsetX + SceneBase.bcw(this.ArmLength, this.Heading - 270.0);
        this.PointY1 = this.OffsetY + SceneBase.bdi(this.ArmLength, this.Heading - 270.0);
        this.PointX2 = this.OffsetX + SceneBase.bcw(this.ArmLength, this.Heading + 270.0);
        this.PointY2 = this.OffsetY + SceneBase.bdi(this.ArmLength, this.Heading + 270.0);
        SceneBase.zk(this.PointX1, this.PointY1, this.Scale + this.Thickness, this.PointX2, this.PointY2, this.Scale - this.Thickness, SceneBase.zf((double)SceneBase.xk, 0.0), 1.0, 1.0);
        this.OffsetX = this.CenterX + SceneBase.bcw(24.0, this.Heading + 270.0);
        this.OffsetY = this.CenterY + SceneBase.bdi(24.0, this.Heading + 270.0);
        this.ArmLength = 16.0;
        this.Thickness = 8.0;
        this.Scale = this.rs + 16.0;
        this.PointX1 = this.OffsetX + SceneBase.bcw(this.ArmLength, this.Heading - 270.0);
        this.PointY1 = this.OffsetY + SceneBase.bdi(this.ArmLength, this.Heading - 270.0);
        this.PointX2 = this.OffsetX + SceneBase.bcw(this.ArmLength, this.Heading + 270.0);
        this.PointY2 = this.OffsetY + SceneBase.bdi(this.ArmLength, this.Heading + 270.0);
        // This call passes Point2 before Point1, the reverse of the second piece's order, while
        // both use texture xk.
        SceneBase.zk(this.PointX2, this.PointY2, this.Scale + this.Thickness, this.PointX1, this.PointY1, this.Scale - this.Thickness, SceneBase.zf((double)SceneBase.xk, 0.0), 1.0, 1.0);
        SceneBase.zf(SceneBase.qr);
        // This restores the zj value of 1 that Draw started with.
        SceneBase.zj(1.0);
    }

    public override void ResetDefaults()
    {
        this.sg = -1.0;
        this.sj = 0.0;
        this.sk = 1.0;
        this.sn = -55.0;
        this.sm = 0.0;
        this.si = -1.0;
        this.sh = -1.0;
        this.sf = 14.0;
        this.sl = StringTable.azv(1422431878);
    }
}
