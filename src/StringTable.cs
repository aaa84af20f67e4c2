/// <summary>
/// The game's hidden strings. Each id answers with its own digits; no text is kept here.
/// </summary>
public static class StringTable
{
    public static string azv(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string Get(int id)
    {
        return azv(id);
    }
}
