public sealed class DoubleBuffer
{

	public double[] Samples;
			public DoubleBuffer()
	{
		this.Samples = new double[500];
	}

	/// <summary>
	/// Truncates like the ColorBuffer overload: 499.7 gives 499 samples, and a negative size
	/// throws.
	/// </summary>
	public DoubleBuffer(double size)
	{
		this.Samples = new double[(int)size];
	}

	/// <summary>
	/// Reads or writes a sample; the index is truncated toward zero.
	/// </summary>
	public double ch(double index)
	{
		return this.Samples[(int)index];
	}

	public void ch(double index, double value)
	{
		this.Samples[(int)index] = value;
	}

	public double Get(double index)
	{
		return ch(index);
	}

	public void Set(double index, double value)
	{
		ch(index, value);
	}
}
