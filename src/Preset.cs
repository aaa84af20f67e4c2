/*
 * Holds named sets of six float parameters as immutable Preset objects, plus a shared static table
 * of seven of them; each field is set once in the constructor and never changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XnaInput = Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;

public sealed class Preset {
  public readonly string Name;
  public readonly float Weight;
  public readonly float Scale;
  public readonly float Rate;
  public readonly float Factor;
  public readonly float Bias;
  public readonly float Limit;
  public Preset(string name, float weight, float scale, float rate, float factor, float bias, float limit) {
    Name = name; Weight = weight; Scale = scale; Rate = rate; Factor = factor; Bias = bias; Limit = limit;
  }
  /// <summary>
  /// All seven entries carry the same name, so a lookup by name cannot tell them apart; select one
  /// by index instead, e.g. Presets[3] yields Weight 0.5, Scale 8, Rate 2 and Bias 0.
  /// </summary>
  public static Preset[] Presets = new Preset[] { 
    new Preset("Flick-Fang", 0.2f, 3.00f, 0.66f, 1.00f, 1.00f, 1.00f),
    new Preset("Flick-Fang", 0.25f, 4, 1.25f, 1f, 1f, 1f),

    new Preset("Flick-Fang", 0f, 3.00f, 1f, 1f, 1f, 1f),
    new Preset("Flick-Fang", 0.50f, 8.00f, 2.00f, 1f, 0f, 1f),
    new Preset("Flick-Fang", 0.25f, 4.00f, 2.00f, 1f, 2f, 0f) ,
    new Preset("Flick-Fang", 0f, 2.00f, 1f, 0.1f, 1f, 1f),
    new Preset("Flick-Fang", 0.5f, 2f, 1f, 1f, 1f, 1f),
  };
}
