using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Xna.Framework;

/// <summary>
/// Runtime base of every game object: instance variables, events, object references, rooms and
/// the runtime's functions. Drawing lives in SceneBase.Draw.cs, input and sound in SceneBase.Input.cs.
/// </summary>
public partial class SceneBase
{
	// Instance variables: x, y, xstart, ystart, z, rest height, alarms, direction, object index,
	// sprite, mask, parent, solid, visible, name, persistent, depth.
	public double ro, rp, rq, rr, rs, rt;
	public double[] ru = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
	public double sd, sf, sg, sh, si, sj, sk, sm, sn;
	public string sl = string.Empty;

	public double X { get { return ro; } set { ro = value; } }
	public double Y { get { return rp; } set { rp = value; } }
	public double Z { get { return rs; } set { rs = value; } }
	public double Direction { get { return sd; } set { sd = value; } }
	public double[] Alarms { get { return ru; } }
	public double Visible { get { return sk; } set { sk = value; } }
	public double Depth { get { return sn; } set { sn = value; } }
	public double SpriteIndex { get { return sg; } set { sg = value; } }
	public double Solid { get { return sj; } set { sj = value; } }
	public double Persistent { get { return sm; } set { sm = value; } }
	public double ParentIndex { get { return si; } set { si = value; } }
	public double MaskIndex { get { return sh; } set { sh = value; } }
	public double ObjectIndex { get { return sf; } set { sf = value; } }
	public string ObjectName { get { return sl; } set { sl = value; } }
	public static double RoomWidth { get { return lm; } }
	public static double RoomHeight { get { return ln; } }

	// Room size, window caption and the debug readout's counters.
	public static double lm = 10240, ln = 10240;
	public static string lk = string.Empty;
	public static int qu, nh, nq, mp, my, nx, oe;
	public static double rg, rj = 1, rc;
	public static long mg, mh, mi, mj, mk, ml, ok, ol, om, rl;
	public static System.Diagnostics.Stopwatch mn = System.Diagnostics.Stopwatch.StartNew();

	// Every live instance in creation order, and the draw list of the last frame by depth.
	public static List<SceneBase> pg = new List<SceneBase>();
	public static List<KeyValuePair<SceneBase, double>> ph = new List<KeyValuePair<SceneBase, double>>();
	bool live;

	// Object references. Each answers for its object: the first live instance, or a
	// prototype that holds the object's defaults when none exists.
	public static SpriteActor vn = Prototype(new SpriteActor());
	public static PlayerController va = Prototype(new PlayerController());
	public static StarfieldScene2 vb = Prototype(new StarfieldScene2());
	public static EnemyWave vh = Prototype(new EnemyWave());
	public static Planet vi = Prototype(new Planet());
	public static StarfieldScene vj = Prototype(new StarfieldScene());
	public static RotatingBarrier vk = Prototype(new RotatingBarrier());
	public static PlanetScene vp = Prototype(new PlanetScene());
	public static SparkCloud vq = Prototype(new SparkCloud());
	public static CameraRig vr = Prototype(new CameraRig());
	public static ParticleCloud vs = Prototype(new ParticleCloud());
	public static TopTurret vt = Prototype(new TopTurret());
	public static ShieldedTurret vv = Prototype(new ShieldedTurret());
	public static InputController vx = Prototype(new InputController());
	public static OrbitingMoons vy = Prototype(new OrbitingMoons());
	public static Debris wa = Prototype(new Debris());
	public static Boss wb = Prototype(new Boss());
	public static RightTurret wc = Prototype(new RightTurret());
	public static RoadScene wd = Prototype(new RoadScene());
	public static Drone wf = Prototype(new Drone());
	public static Shockwave wh = Prototype(new Shockwave());
	public static LeftTurret wi = Prototype(new LeftTurret());
	public static Spark wm = Prototype(new Spark());
	public static PlayerController Player { get { return va; } }
	public static Drone DroneObject { get { return wf; } }
	public static StarfieldScene2 Controller { get { return vb; } }

	// Rooms are plain data: the objects each one creates, in creation order.
	public static double wt = 1, ws = 2, NextRoom = 3;
	static readonly Type[][] rooms =
	{
		new[] { typeof(Loader) },
		new[] { typeof(PlayerController), typeof(StarfieldScene2), typeof(EnemyWave), typeof(Planet), typeof(RotatingBarrier),
			typeof(ShieldedTurret), typeof(RoadScene), typeof(PlayScene), typeof(TitleMenu) },
		new[] { typeof(SpinningRing) },
		new[] { typeof(MessageScreen) },
	};
	public static double room = -1;
	static double pendingRoom = 0;

	static T Prototype<T>(T obj) where T : SceneBase
	{
		obj.ResetState();
		obj.ResetDefaults();
		return obj;
	}

	// ---- events (each family has several names; the runtime calls all of them, the class
	// overrides one) ----
	public virtual void ResetState() { }
	public virtual void ResetDefaults() { }
	public virtual void Initialize() { }
	public virtual void __nada03dc77375c8cc78a67a6b(double eventId) { }
	public virtual void OnAlarm(double alarm) { }
	public virtual void Alarm(double index) { }
	public virtual void HandleSignal(double signal) { }
	public virtual void __n2fa190ecab0491ca03aca394() { }
	public virtual void Step() { }
	public virtual void Tick() { }
	public virtual void UpdateCamera() { }
	public virtual void Restart() { }
	public virtual void Update() { }
	public virtual void DrawOverlay() { }
	public virtual void DrawHud() { }
	public virtual void RenderOverlay() { }
	public virtual void DrawBorders() { }
	public virtual void TryCollect() { }
	public virtual void ShakeCamera() { }
	public virtual void Draw() { }
	public virtual void Render() { }

	// A user event sent under any of its four names reaches the one the class overrides. Each
	// base method hands on only to the other three, so a base call never loops.
	public virtual void HandleEvent(double eventId) { UserEvent(eventId, nameof(HandleEvent)); }
	public virtual void OnTrigger(double eventId) { UserEvent(eventId, nameof(OnTrigger)); }
	public virtual void SetPhase(double eventId) { UserEvent(eventId, nameof(SetPhase)); }
	public virtual void BeginTransition(double eventId) { UserEvent(eventId, nameof(BeginTransition)); }

	static readonly Dictionary<Type, string> userEventNames = new Dictionary<Type, string>();

	void UserEvent(double eventId, string from)
	{
		Type type = GetType();
		string name;
		if (!userEventNames.TryGetValue(type, out name))
		{
			name = null;
			foreach (string candidate in new[] { nameof(HandleEvent), nameof(OnTrigger), nameof(SetPhase), nameof(BeginTransition) })
			{
				if (type.GetMethod(candidate).DeclaringType != typeof(SceneBase)) name = candidate;
			}
			userEventNames[type] = name;
		}
		if (name == nameof(HandleEvent) && from != name) HandleEvent(eventId);
		else if (name == nameof(OnTrigger) && from != name) OnTrigger(eventId);
		else if (name == nameof(SetPhase) && from != name) SetPhase(eventId);
		else if (name == nameof(BeginTransition) && from != name) BeginTransition(eventId);
	}

	void FireAlarm(double k)
	{
		__nada03dc77375c8cc78a67a6b(k);
		OnAlarm(k);
		Alarm(k);
		HandleSignal(k);
	}

	// ---- instances ----
	public static T zf<T>(double x, double y, T obj) where T : SceneBase
	{
		return (T)Create(obj.GetType(), x, y);
	}

	public static T CreateInstance<T>(double x, double y, T obj) where T : SceneBase
	{
		return zf(x, y, obj);
	}

	static SceneBase Create(Type type, double x, double y)
	{
		SceneBase inst = (SceneBase)Activator.CreateInstance(type);
		inst.ResetState();
		inst.ResetDefaults();
		inst.ro = inst.rq = x;
		inst.rp = inst.rr = y;
		inst.live = true;
		pg.Add(inst);
		SetRef(inst, false);
		inst.Initialize();
		return inst;
	}

	// Points the object's reference at a live instance once one exists.
	static void SetRef(SceneBase inst, bool leaving)
	{
		foreach (System.Reflection.FieldInfo field in typeof(SceneBase).GetFields())
		{
			if (field.IsStatic && field.FieldType == inst.GetType())
			{
				SceneBase current = (SceneBase)field.GetValue(null);
				if (!leaving && !current.live) field.SetValue(null, inst);
				if (leaving && current == inst)
				{
					SceneBase next = pg.Find(other => other.live && other.sf == inst.sf);
					if (next != null) field.SetValue(null, next);
				}
			}
		}
	}

	/// <summary>instance_destroy on this instance.</summary>
	public void bbh()
	{
		if (!live) return;
		live = false;
		pg.Remove(this);
		SetRef(this, true);
	}

	/// <summary>instance_exists for an object.</summary>
	public static Binding zf(SceneBase obj)
	{
		return pg.Exists(inst => inst.live && inst.sf == obj.sf);
	}

	// An object reference stands for every instance of its object; any other instance for itself.
	static List<SceneBase> InstancesOf(SceneBase obj)
	{
		foreach (System.Reflection.FieldInfo field in typeof(SceneBase).GetFields())
		{
			if (field.IsStatic && field.GetValue(null) == obj) return pg.FindAll(inst => inst.sf == obj.sf);
		}
		return new List<SceneBase> { obj };
	}

	/// <summary>User event n on the instance, or on every instance of an object.</summary>
	public static void zf(SceneBase obj, double eventId)
	{
		foreach (SceneBase inst in InstancesOf(obj))
		{
			if (inst.live) inst.HandleEvent(eventId);
		}
	}

	public static void zf(SceneBase obj, int eventId)
	{
		zf(obj, (double)eventId);
	}

	public static void PerformEvent(SceneBase obj, double eventId)
	{
		zf(obj, eventId);
	}

	/// <summary>with (obj) instance_destroy(): removes every instance of the object.</summary>
	public static void zf(SceneBase obj, Binding flag)
	{
		foreach (SceneBase inst in pg.FindAll(i => i.sf == obj.sf)) inst.bbh();
	}

	// ---- rooms and the frame ----
	public static void bgn(double target)
	{
		pendingRoom = target;
	}

	public static void GotoRoom(double target)
	{
		bgn(target);
	}

	/// <summary>room_restart.</summary>
	public static void aaa()
	{
		pendingRoom = room;
	}

	public static void RestartGame()
	{
		aaa();
	}

	/// <summary>game_end: MainGame.Update exits on TertiaryBinding.</summary>
	public static void zi()
	{
		GameState.TertiaryBinding = (Binding)1.0;
	}

	public static void EndGame()
	{
		zi();
	}

	static void ChangeRoom()
	{
		while (pendingRoom >= 0)
		{
			room = pendingRoom;
			pendingRoom = -1;
			// The view: the HUD overlays fill the window, and prompts sit at its centre.
			GameState.Checkpoint = GameState.Armor;
			GameState.Distance = GameState.Damage;
			GameState.Multiplier = GameState.Armor / 2;
			GameState.Combo = GameState.Damage / 2;
			foreach (SceneBase inst in pg.ToArray()) inst.bbh();
			foreach (Type type in rooms[(int)room])
			{
				Create(type, 0, 0);
				if (pendingRoom >= 0) break;
			}
		}
	}

	/// <summary>One game step: begin step, alarms, step, end step, then any room change.</summary>
	public static void check()
	{
		pollInput();
		ChangeRoom();
		ForEach(inst => { inst.ShakeCamera(); inst.TryCollect(); });
		ForEach(inst =>
		{
			for (int k = 0; k < inst.ru.Length; k++)
			{
				if (inst.ru[k] > 0)
				{
					inst.ru[k] -= GameState.HalfValue;
					if (inst.ru[k] <= 0)
					{
						inst.ru[k] = -1;
						inst.FireAlarm(k);
						if (!inst.live) return;
					}
				}
			}
		});
		ForEach(inst => { inst.__n2fa190ecab0491ca03aca394(); inst.Step(); inst.Tick(); inst.UpdateCamera(); });
		ForEach(inst => { inst.Restart(); inst.Update(); inst.DrawOverlay(); inst.DrawHud(); inst.RenderOverlay(); inst.DrawBorders(); });
		ChangeRoom();
	}

	static void ForEach(Action<SceneBase> action)
	{
		foreach (SceneBase inst in pg.ToArray())
		{
			if (inst.live) action(inst);
		}
	}

	/// <summary>Draws the visible instances, deepest first.</summary>
	public static void drawComponents()
	{
		ph.Clear();
		foreach (SceneBase inst in pg)
		{
			if (inst.sk == 1) ph.Add(new KeyValuePair<SceneBase, double>(inst, inst.sn));
		}
		// A stable sort keeps creation order among equal depths.
		ph = new List<KeyValuePair<SceneBase, double>>(System.Linq.Enumerable.OrderByDescending(ph, pair => pair.Value));
		beginDraw();
		foreach (KeyValuePair<SceneBase, double> pair in ph)
		{
			if (pair.Key.live)
			{
				pair.Key.Draw();
				pair.Key.Render();
			}
		}
		endDraw();
	}

	// ---- settings file ----
	static string iniPath;
	static readonly List<string[]> iniEntries = new List<string[]>();

	public static void loadSettings(string path)
	{
		iniPath = path;
		iniEntries.Clear();
		if (!File.Exists(path)) return;
		string section = string.Empty;
		foreach (string raw in File.ReadAllLines(path))
		{
			string line = raw.Trim();
			if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2).Trim();
			else if (line.Contains("=")) iniEntries.Add(new[] { section, line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim() });
		}
	}

	public static double readSetting(string section, string key, double value)
	{
		string[] entry = iniEntries.Find(e => e[0] == section && e[1] == key);
		double parsed;
		if (entry != null && double.TryParse(entry[2], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) return parsed;
		if (entry == null) iniEntries.Add(new[] { section, key, bcb(value) });
		return value;
	}

	public static void writeSettings()
	{
		List<string> lines = new List<string>();
		foreach (string section in System.Linq.Enumerable.Distinct(iniEntries.ConvertAll(e => e[0])))
		{
			lines.Add("[" + section + "]");
			foreach (string[] entry in iniEntries.FindAll(e => e[0] == section)) lines.Add(entry[1] + "=" + entry[2]);
		}
		File.WriteAllLines(iniPath, lines);
	}

	// ---- maths and random ----
	static readonly Random random = new Random();

	public static double bby(double n) { return random.NextDouble() * n; }
	public static double Random(double n) { return bby(n); }
	public static double zu(double n) { return random.Next((int)n + 1); }
	public static Binding bbg() { return random.Next(2) == 1; }
	public static bool RandomBool() { return bbg(); }
	public static Binding bbx(double p) { return bby(1) < p; }
	public static bool Chance(double p) { return bbx(p); }
	public static double bcp(double a, double b) { return bbg() ? a : b; }
	public static double zg(double a, double b) { return bcp(a, b); }
	public static Color zf(Color a, Color b, Color c, Color d) { return new[] { a, b, c, d }[random.Next(4)]; }
	public static double bbs(double x) { return Math.Floor(x); }
	public static double Floor(double x) { return bbs(x); }
	public static double bej(double x) { return Math.Round(x, MidpointRounding.AwayFromZero); }
	public static int bcc(double x) { return (int)x; }
	public static double bce(double x) { return Math.Abs(x); }
	public static double Abs(double x) { return bce(x); }
	public static double bgh(double min, double value, double max) { return value < min ? min : (value > max ? max : value); }
	public static double Clamp(double min, double value, double max) { return bgh(min, value, max); }
	public static double clampValue(double min, double value, double max) { return bgh(min, value, max); }
	public static double zh(double a, double b) { return Math.Min(a, b); }
	public static double Min(double a, double b) { return zh(a, b); }
	public static double zi(double a, double b) { return Math.Max(a, b); }
	public static double zi(double a, double b, double c) { return (a + b + c) / 3; }
	public static double zm(double a, double b) { return Math.Floor(a / b); }
	public static double zn(double a, double b) { return a - b * Math.Floor(a / b); }
	public static double bbt(double deg) { return deg * Math.PI / 180; }
	public static double DegToRad(double deg) { return bbt(deg); }
	public static double bep(double rad) { return Math.Cos(rad); }
	public static double Cos(double rad) { return bep(rad); }
	public static double ber(double rad) { return Math.Sin(rad); }
	public static double Sin(double rad) { return ber(rad); }
	public static double bcw(double len, double dir) { return len * Math.Cos(bbt(dir)); }
	public static double bdi(double len, double dir) { return -len * Math.Sin(bbt(dir)); }
	public static double bbq(double a, double b, double t) { return a + (b - a) * t; }
	public static double zi(double x1, double y1, double x2, double y2) { return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)); }
	public static double PointDistance(double x1, double y1, double x2, double y2) { return zi(x1, y1, x2, y2); }
	public static double zg(double x1, double y1, double z1, double x2, double y2, double z2)
	{
		return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1) + (z2 - z1) * (z2 - z1));
	}

	/// <summary>point_direction in degrees, counter-clockwise with y pointing down, 0 to 360.</summary>
	public static double bdz(double x1, double y1, double x2, double y2)
	{
		double angle = Math.Atan2(y1 - y2, x2 - x1) * 180 / Math.PI;
		return angle < 0 ? angle + 360 : angle;
	}

	/// <summary>Vertical angle from the +z axis: 90 is level.</summary>
	public static double bgg(double x1, double y1, double z1, double x2, double y2, double z2)
	{
		return Math.Atan2(zi(x1, y1, x2, y2), z2 - z1) * 180 / Math.PI;
	}

	/// <summary>angle_difference: the signed turn from b to a, -180 to 180.</summary>
	public static double zp(double a, double b)
	{
		return zn(a - b + 180, 360) - 180;
	}

	/// <summary>The angle in degrees between two view directions given as yaw and pitch.</summary>
	public static double zk(double yaw1, double pitch1, double yaw2, double pitch2)
	{
		Vector3 first = new Vector3((float)(bep(bbt(yaw1)) * bep(bbt(pitch1))), (float)(-ber(bbt(yaw1)) * bep(bbt(pitch1))), (float)ber(bbt(pitch1)));
		Vector3 second = new Vector3((float)(bep(bbt(yaw2)) * bep(bbt(pitch2))), (float)(-ber(bbt(yaw2)) * bep(bbt(pitch2))), (float)ber(bbt(pitch2)));
		return Math.Acos(MathHelper.Clamp(Vector3.Dot(first, second), -1, 1)) * 180 / Math.PI;
	}

	/// <summary>Moves value toward target by step without passing it.</summary>
	public static double zl(double value, double target, double step)
	{
		step = Math.Abs(step);
		if (value < target) return Math.Min(value + step, target);
		return Math.Max(value - step, target);
	}

	public static double Approach(double value, double target, double step) { return zl(value, target, step); }

	/// <summary>Moves this instance at once by dist along dir.</summary>
	public void bdk(double dir, double dist)
	{
		ro += bcw(dist, dir);
		rp += bdi(dist, dir);
	}

	public static Binding bgf(double px, double py, double x1, double y1, double x2, double y2)
	{
		return px >= x1 && px <= x2 && py >= y1 && py <= y2;
	}

	// ---- colours and strings ----
	public static Color po = Color.Black, pp = Color.Blue, ps = Color.Gray, qb = Color.Red, qe = Color.White;
	public static Color ColorWhite { get { return qe; } }

	public static Color bbp(double r, double g, double b)
	{
		return new Color((int)bgh(0, r, 255), (int)bgh(0, g, 255), (int)bgh(0, b, 255), 255);
	}

	public static Color MakeColor(double r, double g, double b) { return bbp(r, g, b); }
	public static Color zf(Color a, Color b, double amount) { return Color.Lerp(a, b, (float)amount); }
	public static Color MergeColor(Color a, Color b, double amount) { return zf(a, b, amount); }
	public static double zf(Color c) { return c.R; }
	public static double zg(Color c) { return c.G; }
	public static double zh(Color c) { return c.B; }

	/// <summary>string(real): whole numbers print without decimals.</summary>
	public static string bcb(double value)
	{
		return value == Math.Floor(value) ? value.ToString("0", CultureInfo.InvariantCulture) : value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	public static string bcs(double value) { return bcb(value); }
	public static string zf(long value) { return value.ToString(CultureInfo.InvariantCulture); }

	// ---- lists (ds_list) and the sound bags drawn from them ----
	static readonly List<List<double>> lists = new List<List<double>>();
	static readonly List<List<double>> recentPicks = new List<List<double>>();
	static readonly List<double> bagDepths = new List<double>();

	public static double bbi()
	{
		lists.Add(new List<double>());
		recentPicks.Add(new List<double>());
		bagDepths.Add(0);
		return lists.Count - 1;
	}

	public static void bdj(double list, double value) { lists[(int)list].Add(value); }
	public static void bex(double list, double pos) { lists[(int)list].RemoveAt((int)pos); }
	public static double zk(double list, double pos) { return lists[(int)list][(int)pos]; }

	/// <summary>Sets how many of the latest picks a bag keeps from coming up again.</summary>
	public static void zq(double list, double depth) { bagDepths[(int)list] = depth; }

	/// <summary>Draws a random value from a bag, never one of its latest picks.</summary>
	public static double zv(double list)
	{
		List<double> recent = recentPicks[(int)list];
		List<double> choices = lists[(int)list].FindAll(value => !recent.Contains(value));
		double pick = choices[random.Next(choices.Count)];
		recent.Add(pick);
		if (recent.Count > bagDepths[(int)list]) recent.RemoveAt(0);
		return pick;
	}

	// Loader's start-up calls whose effects nothing reads.
	public static void zm() { }
	public static void zv() { }
	public static void zq(string name) { }
	public static void zr(string name) { }
	public static void bgl(double value) { }
	public static void bcj(double value) { }
	public static void beg(double cursor) { }

	// ---- per-instance wall segments: us of them, from (ut, uu) to (uv, uw) ----
	public int us;
	public double[] ut = new double[0], uu = new double[0], uv = new double[0], uw = new double[0];

	/// <summary>The wall script: 1892 clears this instance's segments, 1907 tests them against va.</summary>
	public Binding bdg(string command)
	{
		if (command == StringTable.azv(1422431892)) us = 0;
		if (command != StringTable.azv(1422431907)) return false;
		for (int i = 0; i < us; i++)
		{
			if (zf(ut[i], uu[i], uv[i], uw[i], va, 1, 1) > 0) return true;
		}
		return false;
	}

	/// <summary>Adds a segment: 1504 relative to this instance, 1919 in room coordinates.</summary>
	public void zf(string command, double x1, double y1, double x2, double y2)
	{
		if (command == StringTable.azv(1422431504)) AddSegment(ro + x1, rp + y1, ro + x2, rp + y2);
		if (command == StringTable.azv(1422431919)) AddSegment(x1, y1, x2, y2);
	}

	void AddSegment(double x1, double y1, double x2, double y2)
	{
		if (us == ut.Length)
		{
			Array.Resize(ref ut, us * 2 + 8);
			Array.Resize(ref uu, ut.Length);
			Array.Resize(ref uv, ut.Length);
			Array.Resize(ref uw, ut.Length);
		}
		ut[us] = x1;
		uu[us] = y1;
		uv[us] = x2;
		uw[us] = y2;
		us++;
	}

	/// <summary>Half the side of the player's collision mask (sprite xm).</summary>
	public static double maskRadius = 8;

	/// <summary>collision_line against obj's mask: 1 when the segment crosses it, else 0.</summary>
	public static double zf(double x1, double y1, double x2, double y2, SceneBase obj, double prec, double notme)
	{
		double r = obj.sh >= 0 ? maskRadius : 0;
		// Liang-Barsky clip of the segment against the mask's box.
		double t0 = 0, t1 = 1, dx = x2 - x1, dy = y2 - y1;
		double[] p = { -dx, dx, -dy, dy };
		double[] q = { x1 - (obj.ro - r), obj.ro + r - x1, y1 - (obj.rp - r), obj.rp + r - y1 };
		for (int i = 0; i < 4; i++)
		{
			if (p[i] == 0)
			{
				if (q[i] < 0) return 0;
			}
			else
			{
				double t = q[i] / p[i];
				if (p[i] < 0) t0 = Math.Max(t0, t);
				else t1 = Math.Min(t1, t);
			}
		}
		return t0 <= t1 ? 1 : 0;
	}

	// ---- what MainGame calls ----
	public static double gameTimeStatic;
	public static MainGame game;
	public static string windowTitle { get { return lk; } }
	public static double getSysWidthBounds() { return MainGame.DisplayWidth; }
	public static double getSysHeightBounds() { return MainGame.DisplayHeight; }
	public static double bbl() { return getSysWidthBounds(); }
	public static double bcl() { return getSysHeightBounds(); }

	/// <summary>Keeps the game for the mouse and window calls, centres the cursor and enters PC mode.</summary>
	public static void lockCursor(MainGame owner)
	{
		game = owner;
		GameState.QuaternaryBinding = (Binding)1.0;
		owner.SetMousePosition(bbl() / 2, bcl() / 2);
	}
}
