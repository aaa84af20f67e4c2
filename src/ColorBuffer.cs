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
}
