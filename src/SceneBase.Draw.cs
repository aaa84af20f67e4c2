using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Drawing: the d3d projection and transform, 3-D primitives and models, 2-D sprites, rectangles and
/// text, and the placeholder art.
/// </summary>
public partial class SceneBase
{
	// Sprite ids. The art is missing: each is a blank placeholder with the frames its callers use.
	public const int xj = 0, xk = 1, xl = 2, xm = 3, xn = 4, xo = 5, xp = 6, xq = 7, xr = 8, xs = 9, xt = 10, xu = 11,
		xv = 12, xw = 13, xx = 14, xz = 15, ya = 16, yb = 17, yc = 18, yd = 19, ye = 20, yf = 21, yg = 22, yh = 23, yi = 24,
		yj = 25, yk = 26, yl = 27, ym = 28, yn = 29, yo = 30, yp = 31, yq = 32, ys = 33;
	public const int SegmentSprite = xl;
	public static Color ColorShade { get { return po; } }
	public static Color ColorAccent { get { return qb; } }
	public static SpriteFont zc;
	public static BlendState qq = BlendState.Additive, qr = BlendState.AlphaBlend;

	static void beginDraw() { }
	static void endDraw() { }

	public static void bay() { }
	public static void zf() { }
	public static void zf(Binding hidden) { }
	public static void zf(double x, double y, double w, double h, double angle) { }
	public static void zf(double xfrom, double yfrom, double zfrom, double xto, double yto, double zto, double xup, double yup, double zup, double angle, double aspect, double znear, double zfar) { }
	public void zf(float value) { }
	public void zg(float value) { }

	public static void zh() { }
	public static void zf(double angle) { }
	public static void zg(double angle) { }
	public static void zh(double angle) { }
	public static void zf(double xs, double ys, double zs) { }
	public static void zg(double x, double y, double z) { }
	public static void ResetTransform() { zh(); }
	public static void AddRollRotation(double angle) { zf(angle); }
	public static void AddPitchRotation(double angle) { zg(angle); }
	public static void AddYawRotation(double angle) { zh(angle); }
	public static void AddTranslation(double x, double y, double z) { zg(x, y, z); }

	public static Texture2D zf(double sprite, double frame) { return null; }
	public static Texture2D GetSpriteTexture(double sprite, double frame) { return zf(sprite, frame); }

	public static void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zg(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zh(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zi(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zj(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zk(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { }
	public static void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double steps) { }
	public static void DrawEllipsoid(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double steps) { zf(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat, steps); }
	public void zg(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { }
	public void DrawCylinder(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { zg(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat, closed, steps); }
	public void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { }
	public static double baz() { return 0; }
	public void zf(double model, double x1, double y1, double z1, double x2, double y2, double z2, double hrepeat, double vrepeat, double closed, double steps) { }
	public void zf(double model, double x, double y, double z, Texture2D tex) { }

	public static void bdx(Color color) { }
	public static void SetDrawColor(Color color) { bdx(color); }
	public static void zj(double alpha) { }
	public static void zf(BlendState mode) { }
	public static void zh(double x1, double y1, double x2, double y2, double outline) { }
	public static void zf(double x, double y, string text) { }
	public static void zi(SpriteFont font) { }
	public static void zk(double halign) { }
	public static void zl(double valign) { }
	public static void zl(string state) { }
	public static void zm(string state) { }
	public static void zf(double sprite, double frame, double x, double y, double xscale, double yscale, double rot, Color color, double alpha) { }
}
