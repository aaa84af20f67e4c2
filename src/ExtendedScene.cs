/*
 * Declares a sealed scene type that adds nothing to SceneBase.
 */
using Microsoft.Xna.Framework.Input;

public sealed class ExtendedScene : SceneBase
{
	public ExtendedScene()
	{
	}
}
