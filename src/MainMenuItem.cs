/*
 * Defines a SpriteActor subclass whose output depends on SceneBase.vk. DrawHud calls bdg with a
 * fixed string on every call, and Render draws only while vk.blocking is nonzero. ResetState loads
 * the base fields, including si set to vn.sf.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class MainMenuItem : SpriteActor
{
	public MainMenuItem()
	{
	}

	public override void DrawHud()
	{
		bdg(StringTable.azv(1422431892));
		// The second label appears only while both vk.blocking and sk are nonzero.
		if (SceneBase.vk.blocking == 0.0 || sk == 0.0)
		{
			return;
		}
		this.zf(StringTable.azv(1422431504), 0.0, 0.0, 0.0, 64.0);
	}

	/// <summary>
	/// Does nothing while vk.blocking is 0. Otherwise it uses LinearSampler and vk.tint for the
	/// single zj call, whose frame is picked from xl by GameState.Ammo and which spans 64 units
	/// down from ro, rp. Afterwards it sets qe and AnisotropicSampler, so later drawing runs with
	/// those again.
	/// </summary>
	public override void Render()
	{
		if (SceneBase.vk.blocking == 0.0)
		{
			return;
		}
		MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.LinearSampler;
		SceneBase.bdx(SceneBase.vk.tint);
		SceneBase.zj(ro, rp, 1024.0, ro, rp + 64.0, 0.0, SceneBase.zf((double)SceneBase.xl, GameState.Ammo), 1.0, 20.0);
		SceneBase.bdx(SceneBase.qe);
		MainGame.graphicsManager.GraphicsDevice.SamplerStates[0] = MainGame.AnisotropicSampler;
	}

	public override void ResetState()
	{
		sg = SceneBase.yb;
		sj = 0.0;
		sk = 1.0;
		sn = 0.0;
		sm = 0.0;
		// PlayerController.CheckCollision sends event 15 only to pg objects whose si equals vn.sf,
		// and this value matches that test.
		si = SceneBase.vn.sf;
		sh = -1.0;
		sf = 43.0;
		sl = StringTable.azv(1422431063);
	}
}
