using Microsoft.Xna.Framework;

public sealed class ColorBuffer
{

	public Color[] Colors;
	public ColorBuffer()
	{
		this.Colors = new Color[100];
	}

	/// <summary>
	/// The size is truncated toward zero by the int cast, so 2.9 gives 2 slots; a negative size
	/// throws OverflowException.
	/// </summary>
	public ColorBuffer(double size)
	{
		this.Colors = new Color[(int)size];
	}

	/// <summary>
	/// Reads or writes a colour; the index is truncated toward zero.
	/// </summary>
	public Color ce(double index)
	{
		return this.Colors[(int)index];
	}

	public void ce(double index, Color value)
	{
		this.Colors[(int)index] = value;
	}

	public Color Get(double index)
	{
		return ce(index);
	}

	public void Set(double index, Color value)
	{
		ce(index, value);
	}
}
