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
}
