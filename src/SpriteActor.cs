/// <summary>
/// On event 15, sets GameState.Pan to 1 if bdg returns true; ResetState restores defaults,
/// including the constructor's sf of 18.
/// </summary>
public class SpriteActor:SceneBase{public SpriteActor(){sf=18;}public override void Initialize(){bdg(StringTable.azv(1422431892));}public override void HandleEvent(double eventId){if(eventId==15&&(bool)bdg(StringTable.azv(1422431907)))GameState.Pan=1;}public override void ResetState(){sg=-1;sj=0;sk=1;sn=0;sm=0;si=-1;sh=-1;sf=18;sl=StringTable.azv(1422430731);}}
