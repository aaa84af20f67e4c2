/*
 * Holds a fixed 50-by-50 colour grid and sets six cells to black.
 */
using Microsoft.Xna.Framework;

public sealed class ColorGrid
{

	public Color[,] Cells = new Color[50, 50];
	public ColorGrid()
	{
		// Rows 0 to 2, columns 0 and 1 become black; every other cell keeps default(Color),
		// transparent black.
		this.Cells[0, 0] = Color.Black;
		this.Cells[0, 1] = Color.Black;
		this.Cells[1, 0] = Color.Black;
		this.Cells[1, 1] = Color.Black;
		this.Cells[2, 0] = Color.Black;
		this.Cells[2, 1] = Color.Black;
	}
}
