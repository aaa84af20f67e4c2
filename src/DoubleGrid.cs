/// <summary>
/// Stores a 50-by-50 grid of doubles whose accessors truncate both coordinates toward zero, so
/// GetValue(2.9, 1.2) reads cell [2, 1].
/// </summary>
public sealed class DoubleGrid
{

	public double[,] Weights = new double[50, 50];
	public DoubleGrid()
	{
		this.Weights[0, 0] = 0d;
		this.Weights[0, 1] = 0d;
		this.Weights[1, 0] = 0d;
		this.Weights[1, 1] = 0d;
		this.Weights[2, 0] = 0d;
		this.Weights[2, 1] = 0d;
	}
	public double GetValue(double row, double column)
	{
		return this.Weights[(int)row, (int)column];
	}
	public void SetValue(double row, double column, double value)
	{
		this.Weights[(int)row, (int)column] = value;
	}
}
