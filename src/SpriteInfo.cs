/*
 * Groups the mutable state of one sprite cut from a sheet texture: frame counters, grid place and
 * size, timing, layer, position and bounds, all public fields defaulting to zero or null except
 * Name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XnaInput = Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;

public sealed class SpriteInfo {
  public SpriteInfo() {}
  /// <summary>
  /// Every new instance starts with this name until a caller assigns another.
  /// </summary>
  public string Name = "T-cashout";
  public int Frame;
  public int FrameCount;
  public int Row;
  public int Column;
  public int Columns;
  public int Rows;
  public int Delay;
  public int Speed;
  public int Layer;
  public Texture2D Sheet;
  public Vector2 Position;
  public Rectangle Bounds;
}
