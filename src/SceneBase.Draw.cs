using System;
using System.Collections.Generic;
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

	// Frames per sprite id, as the callers index them (H3 §11).
	static readonly int[] frameCounts = { 1, 1, 16, 1, 1, 1, 1, 1, 1, 1, 1, 3, 4, 4, 1, 1, 1, 1, 1, 1, 1, 1, 2, 4, 2, 1, 1, 4, 3, 1, 1, 1, 1, 2 };
	// The 3x5 glyphs of the placeholder font, rows top to bottom, 3 bits a row: digits, then A to Z.
	static readonly int[] glyphBits = { 0x7B6F, 0x2C97, 0x73E7, 0x73CF, 0x5BC9, 0x79CF, 0x79EF, 0x7249, 0x7BEF, 0x7BCF,
		0x2BED, 0x6BAE, 0x3923, 0x6B6E, 0x79A7, 0x79A4, 0x396B, 0x5BED, 0x7497, 0x126A, 0x5BAD, 0x4927, 0x5FED, 0x6B6D, 0x2B6A,
		0x6BA4, 0x2B73, 0x6BAD, 0x388E, 0x7492, 0x5B6F, 0x5B6A, 0x5BFD, 0x5AAD, 0x5A92, 0x72A7 };

	static GraphicsDevice artDevice;
	static BasicEffect effect;
	static Texture2D whiteTexture;
	static Texture2D[][] spriteFrames;
	static SpriteFont font;
	static Color drawColor = Color.White;
	static double drawAlpha = 1, textHalign, textValign;
	static bool d3dOn, hiddenOn, depthWriteOff;
	static readonly List<List<VertexPositionTexture>> models = new List<List<VertexPositionTexture>>();

	static GraphicsDevice Device { get { return MainGame.graphicsManager == null ? null : MainGame.graphicsManager.GraphicsDevice; } }

	/// <summary>Makes the effect, the placeholder sprites and font for the current device.</summary>
	static void EnsureArt()
	{
		GraphicsDevice device = Device;
		if (device == null || device == artDevice) return;
		artDevice = device;
		effect = new BasicEffect(device) { TextureEnabled = true, VertexColorEnabled = false, LightingEnabled = false };
		whiteTexture = Blank(device, 255);
		spriteFrames = new Texture2D[frameCounts.Length][];
		for (int s = 0; s < frameCounts.Length; s++)
		{
			spriteFrames[s] = new Texture2D[frameCounts[s]];
			// Frames differ slightly in shade so they can be told apart.
			for (int f = 0; f < frameCounts[s]; f++) spriteFrames[s][f] = Blank(device, 255 - 4 * f);
		}
		font = zc = MakeFont(device);
	}

	static Texture2D Blank(GraphicsDevice device, int shade)
	{
		Texture2D tex = new Texture2D(device, 2, 2);
		Color c = new Color(shade, shade, shade, 255);
		tex.SetData(new[] { c, c, c, c });
		return tex;
	}

	/// <summary>A blocky placeholder font for ASCII 32 to 126: 3x5 cells drawn at twice the size.</summary>
	static SpriteFont MakeFont(GraphicsDevice device)
	{
		const int cw = 6, ch = 10, count = 95;
		Color[] pixels = new Color[cw * count * ch];
		List<Rectangle> bounds = new List<Rectangle>(), cropping = new List<Rectangle>();
		List<char> chars = new List<char>();
		List<Vector3> kerning = new List<Vector3>();
		for (int i = 0; i < count; i++)
		{
			char c = char.ToUpperInvariant((char)(32 + i));
			int bits = c >= '0' && c <= '9' ? glyphBits[c - '0'] : c >= 'A' && c <= 'Z' ? glyphBits[10 + c - 'A'] : c == '.' ? 0x0002 : c == '-' ? 0x01C0 : c == ':' ? 0x0410 : 0;
			for (int y = 0; y < ch; y++)
			{
				for (int x = 0; x < cw; x++)
				{
					bool on = (bits >> (14 - (y / 2) * 3 - x / 2) & 1) == 1;
					pixels[y * cw * count + i * cw + x] = on ? Color.White : Color.Transparent;
				}
			}
			bounds.Add(new Rectangle(i * cw, 0, cw, ch));
			cropping.Add(new Rectangle(0, 0, cw, ch));
			chars.Add((char)(32 + i));
			kerning.Add(new Vector3(0, cw, 2));
		}
		Texture2D tex = new Texture2D(device, cw * count, ch);
		tex.SetData(pixels);
		return new SpriteFont(tex, bounds, cropping, chars, 14, 0, kerning, '?');
	}

	/// <summary>Frame start: the default screen projection and the current depth state.</summary>
	static void beginDraw()
	{
		EnsureArt();
		if (Device == null) return;
		ScreenProjection();
		ApplyDepth();
	}

	static void endDraw()
	{
		if (Device == null) return;
		Device.BlendState = BlendState.AlphaBlend;
		Device.DepthStencilState = DepthStencilState.Default;
	}

	static void ScreenProjection()
	{
		Viewport vp = Device.Viewport;
		MainGame.ViewMatrix = Matrix.Identity;
		MainGame.Projection = Matrix.CreateOrthographicOffCenter(0, vp.Width, vp.Height, 0, -32000, 32000);
	}

	static void ApplyDepth()
	{
		if (Device == null) return;
		if (!d3dOn || !hiddenOn) Device.DepthStencilState = DepthStencilState.None;
		else Device.DepthStencilState = depthWriteOff ? DepthStencilState.DepthRead : DepthStencilState.Default;
	}

	/// <summary>d3d_start: 3-D mode with hidden-surface removal.</summary>
	public static void bay()
	{
		d3dOn = true;
		hiddenOn = true;
		ApplyDepth();
	}

	/// <summary>d3d_end: back to plain 2-D drawing on the screen.</summary>
	public static void zf()
	{
		d3dOn = false;
		hiddenOn = false;
		if (Device == null) return;
		ScreenProjection();
		ApplyDepth();
	}

	/// <summary>d3d_set_hidden: depth test on or off.</summary>
	public static void zf(Binding hidden)
	{
		hiddenOn = hidden;
		ApplyDepth();
	}

	/// <summary>d3d_set_projection_ortho: 2-D screen coordinates (y down) for the HUD.</summary>
	public static void zf(double x, double y, double w, double h, double angle)
	{
		MainGame.ViewMatrix = Matrix.CreateTranslation((float)-(x + w / 2), (float)-(y + h / 2), 0) * Matrix.CreateRotationZ(MathHelper.ToRadians((float)angle));
		MainGame.Projection = Matrix.CreateOrthographicOffCenter((float)(-w / 2), (float)(w / 2), (float)(h / 2), (float)(-h / 2), -32000, 32000);
	}

	/// <summary>
	/// d3d_set_projection_ext. GM's x right, y down, z up is left-handed: the view mirrors y so the
	/// right-handed XNA look-at shows the world unmirrored. fov is vertical, in degrees.
	/// </summary>
	public static void zf(double xfrom, double yfrom, double zfrom, double xto, double yto, double zto, double xup, double yup, double zup, double angle, double aspect, double znear, double zfar)
	{
		Vector3 eye = new Vector3((float)xfrom, (float)-yfrom, (float)zfrom);
		Vector3 target = new Vector3((float)xto, (float)-yto, (float)zto);
		Vector3 up = new Vector3((float)xup, (float)-yup, (float)zup);
		MainGame.ViewMatrix = Matrix.CreateScale(1, -1, 1) * Matrix.CreateLookAt(eye, target, up);
		float fov = MathHelper.ToRadians((float)Math.Min(179, Math.Max(1, angle)));
		MainGame.Projection = Matrix.CreatePerspectiveFieldOfView(fov, (float)aspect, (float)Math.Max(0.01, znear), (float)Math.Max(znear + 1, zfar));
	}

	// Two setters in the player's 3-D set-up; MainGame's device set-up (cull none, sampler) already holds what they set.
	public void zf(float value) { }
	public void zg(float value) { }

	/// <summary>d3d_transform_set_identity.</summary>
	public static void zh() { MainGame.WorldMatrix = Matrix.Identity; }

	// The adds apply after the transform so far. A positive angle turns as GM's directions do
	// (x toward -y about z), hence the negated XNA angles.
	/// <summary>d3d_transform_add_rotation_x.</summary>
	public static void zf(double angle) { AddTransform(Matrix.CreateRotationX(-MathHelper.ToRadians((float)angle))); }
	/// <summary>d3d_transform_add_rotation_y.</summary>
	public static void zg(double angle) { AddTransform(Matrix.CreateRotationY(-MathHelper.ToRadians((float)angle))); }
	/// <summary>d3d_transform_add_rotation_z.</summary>
	public static void zh(double angle) { AddTransform(Matrix.CreateRotationZ(-MathHelper.ToRadians((float)angle))); }
	/// <summary>d3d_transform_add_scaling.</summary>
	public static void zf(double xs, double ys, double zs) { AddTransform(Matrix.CreateScale((float)xs, (float)ys, (float)zs)); }
	/// <summary>d3d_transform_add_translation.</summary>
	public static void zg(double x, double y, double z) { AddTransform(Matrix.CreateTranslation((float)x, (float)y, (float)z)); }
	static void AddTransform(Matrix m) { MainGame.WorldMatrix = MainGame.WorldMatrix * m; }
	public static void ResetTransform() { zh(); }
	public static void AddRollRotation(double angle) { zf(angle); }
	public static void AddPitchRotation(double angle) { zg(angle); }
	public static void AddYawRotation(double angle) { zh(angle); }
	public static void AddTranslation(double x, double y, double z) { zg(x, y, z); }

	/// <summary>sprite_get_texture: frames wrap like GM subimages.</summary>
	public static Texture2D zf(double sprite, double frame)
	{
		EnsureArt();
		if (spriteFrames == null) return null;
		int s = (int)sprite;
		if (s < 0 || s >= spriteFrames.Length) return whiteTexture;
		Texture2D[] frames = spriteFrames[s];
		int f = (int)Math.Floor(frame) % frames.Length;
		return frames[f < 0 ? f + frames.Length : f];
	}
	public static Texture2D GetSpriteTexture(double sprite, double frame) { return zf(sprite, frame); }

	// ---- geometry ----
	static Vector3 V(double x, double y, double z) { return new Vector3((float)x, (float)y, (float)z); }

	static void Quad(List<VertexPositionTexture> list, Vector3 a, Vector2 ta, Vector3 b, Vector2 tb, Vector3 c, Vector2 tc, Vector3 d, Vector2 td)
	{
		list.Add(new VertexPositionTexture(a, ta));
		list.Add(new VertexPositionTexture(b, tb));
		list.Add(new VertexPositionTexture(c, tc));
		list.Add(new VertexPositionTexture(a, ta));
		list.Add(new VertexPositionTexture(c, tc));
		list.Add(new VertexPositionTexture(d, td));
	}

	/// <summary>GM8's floor: z1 on the x1 edge, z2 on the x2 edge, so x1 == x2 stands upright.</summary>
	static void FloorQuad(List<VertexPositionTexture> list, double x1, double y1, double z1, double x2, double y2, double z2, double hrep, double vrep)
	{
		Quad(list, V(x1, y1, z1), new Vector2(0, 0), V(x1, y2, z1), new Vector2(0, (float)vrep), V(x2, y2, z2), new Vector2((float)hrep, (float)vrep), V(x2, y1, z2), new Vector2((float)hrep, 0));
	}

	static void WallQuad(List<VertexPositionTexture> list, double x1, double y1, double z1, double x2, double y2, double z2, double hrep, double vrep)
	{
		Quad(list, V(x1, y1, z1), new Vector2(0, 0), V(x2, y2, z1), new Vector2((float)hrep, 0), V(x2, y2, z2), new Vector2((float)hrep, (float)vrep), V(x1, y1, z2), new Vector2(0, (float)vrep));
	}

	static List<VertexPositionTexture> Block(double x1, double y1, double z1, double x2, double y2, double z2, double hrep, double vrep)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		FloorQuad(list, x1, y1, z1, x2, y2, z1, hrep, vrep);
		FloorQuad(list, x1, y1, z2, x2, y2, z2, hrep, vrep);
		WallQuad(list, x1, y1, z1, x2, y1, z2, hrep, vrep);
		WallQuad(list, x2, y2, z1, x1, y2, z2, hrep, vrep);
		WallQuad(list, x1, y2, z1, x1, y1, z2, hrep, vrep);
		WallQuad(list, x2, y1, z1, x2, y2, z2, hrep, vrep);
		return list;
	}

	/// <summary>A cylinder round the box's z axis, or a cone with its apex at z2.</summary>
	static List<VertexPositionTexture> Tube(double x1, double y1, double z1, double x2, double y2, double z2, double hrep, double vrep, double closed, double steps, bool cone)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		int n = Math.Max(3, (int)steps);
		double cx = (x1 + x2) / 2, cy = (y1 + y2) / 2, rx = (x2 - x1) / 2, ry = (y2 - y1) / 2, top = cone ? 0 : 1;
		for (int i = 0; i < n; i++)
		{
			double a = 2 * Math.PI * i / n, b = 2 * Math.PI * (i + 1) / n;
			float u = (float)(hrep * i / n), w = (float)(hrep * (i + 1) / n);
			Vector3 a1 = V(cx + rx * Math.Cos(a), cy + ry * Math.Sin(a), z1), b1 = V(cx + rx * Math.Cos(b), cy + ry * Math.Sin(b), z1);
			Vector3 a2 = V(cx + top * rx * Math.Cos(a), cy + top * ry * Math.Sin(a), z2), b2 = V(cx + top * rx * Math.Cos(b), cy + top * ry * Math.Sin(b), z2);
			Quad(list, a1, new Vector2(u, (float)vrep), b1, new Vector2(w, (float)vrep), b2, new Vector2(w, 0), a2, new Vector2(u, 0));
			if (closed == 1)
			{
				Quad(list, V(cx, cy, z1), new Vector2(0.5f, 0.5f), a1, Vector2.Zero, b1, Vector2.One, b1, Vector2.One);
				if (!cone) Quad(list, V(cx, cy, z2), new Vector2(0.5f, 0.5f), a2, Vector2.Zero, b2, Vector2.One, b2, Vector2.One);
			}
		}
		return list;
	}

	static List<VertexPositionTexture> Ellipsoid(double x1, double y1, double z1, double x2, double y2, double z2, double hrep, double vrep, double steps)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		int n = Math.Max(3, (int)steps), m = Math.Max(2, n / 2);
		double cx = (x1 + x2) / 2, cy = (y1 + y2) / 2, cz = (z1 + z2) / 2, rx = (x2 - x1) / 2, ry = (y2 - y1) / 2, rz = (z2 - z1) / 2;
		Func<int, int, VertexPositionTexture> point = (i, j) =>
		{
			double lat = Math.PI * j / m - Math.PI / 2, lon = 2 * Math.PI * i / n;
			return new VertexPositionTexture(V(cx + rx * Math.Cos(lat) * Math.Cos(lon), cy + ry * Math.Cos(lat) * Math.Sin(lon), cz + rz * Math.Sin(lat)),
				new Vector2((float)(hrep * i / n), (float)(vrep * (m - j) / m)));
		};
		for (int i = 0; i < n; i++)
		{
			for (int j = 0; j < m; j++)
			{
				VertexPositionTexture a = point(i, j), b = point(i + 1, j), c = point(i + 1, j + 1), d = point(i, j + 1);
				Quad(list, a.Position, a.TextureCoordinate, b.Position, b.TextureCoordinate, c.Position, c.TextureCoordinate, d.Position, d.TextureCoordinate);
			}
		}
		return list;
	}

	/// <summary>
	/// Draws triangles with the texture, tinted by the colour and alpha, under world and the projection.
	/// Nothing is drawn at alpha 0, so an invisible quad leaves no depth behind to hide later ones.
	/// </summary>
	static void DrawTriangles(List<VertexPositionTexture> list, Texture2D tex, Color color, double alpha, Matrix world)
	{
		EnsureArt();
		if (Device == null || list.Count == 0 || alpha <= 0) return;
		effect.World = world;
		effect.View = MainGame.ViewMatrix;
		effect.Projection = MainGame.Projection;
		effect.Texture = tex ?? whiteTexture;
		effect.DiffuseColor = color.ToVector3();
		effect.Alpha = (float)Math.Max(0, Math.Min(1, alpha));
		effect.CurrentTechnique.Passes[0].Apply();
		Device.DrawUserPrimitives(PrimitiveType.TriangleList, list.ToArray(), 0, list.Count / 3);
	}

	static void DrawTriangles(List<VertexPositionTexture> list, Texture2D tex)
	{
		DrawTriangles(list, tex, drawColor, drawAlpha, MainGame.WorldMatrix);
	}

	/// <summary>box-type solid: block geometry.</summary>
	public static void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { DrawTriangles(Block(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat), tex); }
	/// <summary>d3d_draw_block.</summary>
	public static void zg(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { DrawTriangles(Block(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat), tex); }
	/// <summary>d3d_draw_floor, sloping along x as in GM8.</summary>
	public static void zh(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		FloorQuad(list, x1, y1, z1, x2, y2, z2, hrepeat, vrepeat);
		DrawTriangles(list, tex);
	}
	/// <summary>floor-type quad: the floor's geometry.</summary>
	public static void zi(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { zh(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat); }
	/// <summary>d3d_draw_wall.</summary>
	public static void zj(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		WallQuad(list, x1, y1, z1, x2, y2, z2, hrepeat, vrepeat);
		DrawTriangles(list, tex);
	}
	/// <summary>wall-type quad: the wall's geometry.</summary>
	public static void zk(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat) { zj(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat); }
	/// <summary>d3d_draw_ellipsoid.</summary>
	public static void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double steps) { DrawTriangles(Ellipsoid(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat, steps), tex); }
	public static void DrawEllipsoid(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double steps) { zf(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat, steps); }
	/// <summary>d3d_draw_cylinder.</summary>
	public void zg(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { DrawTriangles(Tube(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat, closed, steps, false), tex); }
	public void DrawCylinder(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { zg(x1, y1, z1, x2, y2, z2, tex, hrepeat, vrepeat, closed, steps); }
	/// <summary>d3d_draw_cone: base at z1, apex at z2.</summary>
	public void zf(double x1, double y1, double z1, double x2, double y2, double z2, Texture2D tex, double hrepeat, double vrepeat, double closed, double steps) { DrawTriangles(Tube(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat, closed, steps, true), tex); }
	/// <summary>d3d_model_create: returns the model's id.</summary>
	public static double baz()
	{
		models.Add(new List<VertexPositionTexture>());
		return models.Count - 1;
	}
	/// <summary>d3d_model_cylinder.</summary>
	public void zf(double model, double x1, double y1, double z1, double x2, double y2, double z2, double hrepeat, double vrepeat, double closed, double steps) { models[(int)model].AddRange(Tube(x1, y1, z1, x2, y2, z2, hrepeat, vrepeat, closed, steps, false)); }
	/// <summary>d3d_model_draw: the model moved by x, y, z, then the transform; drawn in the draw colour.</summary>
	public void zf(double model, double x, double y, double z, Texture2D tex) { DrawTriangles(models[(int)model], tex, drawColor, drawAlpha, Matrix.CreateTranslation((float)x, (float)y, (float)z) * MainGame.WorldMatrix); }

	// ---- 2-D ----
	/// <summary>draw_set_color.</summary>
	public static void bdx(Color color) { drawColor = color; }
	public static void SetDrawColor(Color color) { bdx(color); }
	/// <summary>draw_set_alpha.</summary>
	public static void zj(double alpha) { drawAlpha = alpha; }
	/// <summary>draw_set_blend_mode: qq additive, qr normal.</summary>
	public static void zf(BlendState mode)
	{
		if (Device != null) Device.BlendState = mode;
	}

	/// <summary>A flat rectangle at z 0 in the current projection, under the transform.</summary>
	static void Rect(double x1, double y1, double x2, double y2, Texture2D tex, Vector2 uv1, Vector2 uv2, Color color, double alpha, Matrix world)
	{
		List<VertexPositionTexture> list = new List<VertexPositionTexture>();
		Quad(list, V(x1, y1, 0), uv1, V(x2, y1, 0), new Vector2(uv2.X, uv1.Y), V(x2, y2, 0), uv2, V(x1, y2, 0), new Vector2(uv1.X, uv2.Y));
		DrawTriangles(list, tex, color, alpha, world);
	}

	/// <summary>draw_rectangle: filled, or a one-pixel outline.</summary>
	public static void zh(double x1, double y1, double x2, double y2, double outline)
	{
		if (outline == 0)
		{
			Rect(x1, y1, x2 + 1, y2 + 1, whiteTexture, Vector2.Zero, Vector2.One, drawColor, drawAlpha, MainGame.WorldMatrix);
			return;
		}
		zh(x1, y1, x2, y1, 0);
		zh(x1, y2, x2, y2, 0);
		zh(x1, y1, x1, y2, 0);
		zh(x2, y1, x2, y2, 0);
	}

	/// <summary>draw_text with the font, colour, alpha and alignment set.</summary>
	public static void zf(double x, double y, string text)
	{
		EnsureArt();
		if (font == null || string.IsNullOrEmpty(text)) return;
		Vector2 size = font.MeasureString(text);
		double px = x - size.X * textHalign / 2, py = y - size.Y * textValign / 2;
		Dictionary<char, SpriteFont.Glyph> glyphs = font.GetGlyphs();
		float tw = font.Texture.Width, th = font.Texture.Height;
		foreach (char c in text)
		{
			SpriteFont.Glyph g;
			if (!glyphs.TryGetValue(c, out g) && !glyphs.TryGetValue(font.DefaultCharacter ?? ' ', out g)) continue;
			Rectangle b = g.BoundsInTexture;
			double gx = px + g.LeftSideBearing + g.Cropping.X, gy = py + g.Cropping.Y;
			Rect(gx, gy, gx + b.Width, gy + b.Height, font.Texture, new Vector2(b.Left / tw, b.Top / th), new Vector2(b.Right / tw, b.Bottom / th), drawColor, drawAlpha, MainGame.WorldMatrix);
			px += g.LeftSideBearing + g.Width + g.RightSideBearing + font.Spacing;
		}
	}

	/// <summary>draw_set_font.</summary>
	public static void zi(SpriteFont font) { EnsureArt(); if (font != null) SceneBase.font = font; }
	/// <summary>draw_set_halign: 0 left, 1 centre, 2 right.</summary>
	public static void zk(double halign) { textHalign = halign; }
	/// <summary>draw_set_valign: 0 top, 1 middle, 2 bottom.</summary>
	public static void zl(double valign) { textValign = valign; }

	/// <summary>Render state for billboard particles (1836): depth test without depth writes; 3515 restores.</summary>
	public static void zl(string state) { RenderState(state); }
	/// <summary>Render state for the boss quads (1862): depth test without depth writes; 3515 restores.</summary>
	public static void zm(string state) { RenderState(state); }

	static void RenderState(string state)
	{
		if (state == StringTable.azv(1422431836) || state == StringTable.azv(1422431862)) depthWriteOff = true;
		if (state == StringTable.azv(1422433515)) depthWriteOff = false;
		ApplyDepth();
	}

	/// <summary>The placeholder size of a sprite in pixels and whether its origin is its centre.</summary>
	static float SpriteSize(int sprite, out bool centred)
	{
		// The Shockwave sprites sit at the screen centre and SpinningRing's are spaced round x = 640.
		centred = sprite == xu || sprite == xw || sprite == ye;
		// xl tiles a 128 grid; xt is 256 wide (placed at its centre less 128·scale); yi at scale
		// 0.5 fills the 256 box at whose top-left it is drawn; xu at 4/7 gives SpinningRing's 100 spacing.
		if (sprite == xl) return 128;
		if (sprite == xt) return 256;
		if (sprite == yi) return 512;
		if (sprite == xu) return 175;
		return 64;
	}

	/// <summary>draw_sprite_ext: rot in degrees, counter-clockwise on screen.</summary>
	public static void zf(double sprite, double frame, double x, double y, double xscale, double yscale, double rot, Color color, double alpha)
	{
		bool centred;
		float size = SpriteSize((int)sprite, out centred), o = centred ? size / 2 : 0;
		Matrix local = Matrix.CreateScale((float)xscale, (float)yscale, 1) * Matrix.CreateRotationZ(-MathHelper.ToRadians((float)rot)) * Matrix.CreateTranslation((float)x, (float)y, 0);
		Rect(-o, -o, size - o, size - o, zf(sprite, frame), Vector2.Zero, Vector2.One, color, alpha, local * MainGame.WorldMatrix);
	}
}
