/// <summary>
/// Sealed SceneBase subclass that declares only an empty constructor.
/// </summary>
public sealed class OptionsScene:SceneBase{public OptionsScene(){}}
