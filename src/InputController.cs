/// <summary>
/// Keeps a slot value and compares it with GameState.Pulse on event 15. If zn(Pulse + 1, 4) equals
/// the slot, vv.targetLift drops by 256 and glowPulse becomes −1. If zn(Pulse + 3, 4) equals it,
/// targetLift rises by 256 and glowPulse becomes 1. Pulse then takes the slot's value. DrawOverlay
/// draws at LastX/LastY only after passing three early-exit checks.
/// </summary>
public sealed class InputController : SpriteActor
{
    public double LastX;
    public double LastY;
    public double LastSlot;

    public InputController()
    {
    }

    public override void Initialize()
    {
        this.bdg(StringTable.azv(1422431892));
        this.LastX = 0.0;
        this.LastY = 0.0;
        this.LastSlot = 0.0;
    }

    public override void HandleEvent(double eventId)
    {
        if (eventId == 15.0)
        {
            // HistoryA entry 2 equal to 1 blocks the whole event, so Pulse is left untouched.
            if (GameState.HistoryA.ch(2.0) == 1.0)
            {
                return;
            }
            if ((bool)this.bdg(StringTable.azv(1422431907)) && GameState.Pulse != this.LastSlot)
            {
                if (SceneBase.zn(GameState.Pulse + 1.0, 4.0) == this.LastSlot)
                {
                    SceneBase.vv.glowPulse = -1.0;
                    SceneBase.vv.targetLift = SceneBase.bgh(0.0, SceneBase.vv.targetLift - 256.0, 1536.0);
                    SceneBase.bgq(GameState.Gain);
                }
                if (SceneBase.zn(GameState.Pulse + 3.0, 4.0) == this.LastSlot)
                {
                    SceneBase.vv.glowPulse = 1.0;
                    SceneBase.vv.targetLift = SceneBase.bgh(0.0, SceneBase.vv.targetLift + 256.0, 1536.0);
                    SceneBase.bgq(GameState.Threshold);
                }
                // Pulse is written only after both tests, so both compare against the old Pulse.
                GameState.Pulse = this.LastSlot;
                // Example: targetLift 256 plus a Pulse + 1 match gives bgh(0, 0, 1536). If that
                // returns 0, zf(vx, 1) follows.
                if (SceneBase.vv.targetLift == 0.0)
                {
                    SceneBase.zf((SceneBase)SceneBase.vx, (Binding)1.0);
                }
            }
        }
    }

    public override void DrawOverlay()
    {
        this.bdg(StringTable.azv(1422431892));
        if (this.sk == 0.0)
        {
            return;
        }
        if (SceneBase.vk.blocking == 1.0 || SceneBase.vv.sk == 0.0)
        {
            return;
        }
        this.zf(StringTable.azv(1422431919), this.ro, this.rp, this.LastX, this.LastY);
    }

    public override void ResetState()
    {
        this.sg = -1.0;
        this.sj = 0.0;
        this.sk = 1.0;
        this.sn = 0.0;
        this.sm = 0.0;
        this.si = SceneBase.vn.sf;
        this.sh = -1.0;
        this.sf = 28.0;
        this.sl = StringTable.azv(1422431925);
    }
}
