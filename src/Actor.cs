/// <summary>
/// Stores strings in an array addressed by double indexes, which are truncated to int; the default
/// capacity is 100.
/// </summary>
public sealed class Actor
{
    public Actor()
    {
        Slots = new string[100];
    }

    public Actor(double size)
    {
        Slots = new string[(int)size];
    }

    public string[] Slots;

    public string GetEntry(double index)
    {
        return Slots[(int)index];
    }

    public void SetEntry(double index, string value)
    {
        Slots[(int)index] = value;
    }
}
