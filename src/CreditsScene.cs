/// <summary>
/// Sealed SceneBase subclass with an empty constructor that adds no behavior of its own.
/// </summary>
public sealed class CreditsScene:SceneBase{public CreditsScene(){}}
