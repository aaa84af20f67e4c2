/// <summary>
/// Entry point that creates the game, runs it, and disposes it once Run returns.
/// </summary>
public static class Program
{
    public static void Main()
    {
        using (MainGame game = new MainGame()) { game.Run(); }
    }
}
