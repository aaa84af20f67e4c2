/// <summary>
/// Display defaults: 30 frames per second, a 1280 by 720 screen, no selection (−1), not fullscreen,
/// and ten-entry slot flag, value and limit arrays.
/// </summary>
public sealed class DisplaySettings
{
    public double FrameRate = 30.0;
    public double ScreenWidth = 1280.0;
    public double ScreenHeight = 720.0;
    public double SelectedIndex = -1.0;
    public Binding IsFullscreen = false;
    public Binding[] SlotFlags = new Binding[10];
    public double[] SlotValues = new double[10];
    public double[] SlotLimits = new double[10];
    public string Label = StringTable.Get(1422432478);
}
