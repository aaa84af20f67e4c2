/// <summary>
/// Shows one of two messages, chosen on event 0 by whether GameState.QuaternaryBinding is 1, and
/// draws it offset by 10 from GameState.Progress and GameState.Rank. __n2fa190ecab0491ca03aca394
/// repeats the same test to decide what ends the screen: zh(tk) in the first mode, or any of five
/// zf string checks in the other. Either way it sets GameState.Radius to 1 and calls bgn(wt).
/// </summary>
public sealed class MessageScreen : SceneBase
{
    public string Message;

    public MessageScreen()
    {
    }

    public override void Initialize()
    {
        SceneBase.aad();
        SceneBase.zf();
        this.ru[0] = 30.0;
        // Message stays empty until event 0 picks its text, so any Draw before then is given an
        // empty string.
        this.Message = string.Empty;
    }

    public override void __nada03dc77375c8cc78a67a6b(double eventId)
    {
        if (eventId == 0.0)
        {
            if (GameState.QuaternaryBinding == 1)
            {
                this.Message = StringTable.azv(1422433525);
            }
            else
            {
                this.Message = StringTable.azv(1422433380);
            }
        }
    }

    public override void __n2fa190ecab0491ca03aca394()
    {
        // This must stay the same test as in the event handler, or the screen would accept a
        // different ending condition than the message it shows.
        if (GameState.QuaternaryBinding == 1)
        {
            if ((bool)SceneBase.zh(SceneBase.tk))
            {
                GameState.Radius = 1.0;
                SceneBase.bgn(SceneBase.wt);
            }
        }
        else if ((bool)SceneBase.zf(0.0, StringTable.azv(1422431408), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431400), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431416), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422431392), 1.0) || (bool)SceneBase.zf(0.0, StringTable.azv(1422432078), 1.0))
        {
            GameState.Radius = 1.0;
            SceneBase.bgn(SceneBase.wt);
        }
    }

    public override void Draw()
    {
        SceneBase.zf(0.0, 0.0, GameState.Armor, GameState.Damage, 0.0);
        SceneBase.zi(SceneBase.zc);
        SceneBase.bdx(SceneBase.qe);
        SceneBase.zf(GameState.Progress + 10.0, GameState.Rank + 10.0, this.Message);
        SceneBase.zf((Binding)1.0);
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
        this.sf = 41.0;
        this.sl = StringTable.azv(1422431035);
    }
}
