/// <summary>
/// Holds 500 zero-initialised doubles; the constructor writes zero into the first ten again.
/// </summary>
public sealed class SampleBuffer
{
	public double[] Values = new double[500];
	public SampleBuffer()
	{
		for (int index = 0; index < 10; index++)
		{
			this.Values[index] = 0d;
		}
	}
}
