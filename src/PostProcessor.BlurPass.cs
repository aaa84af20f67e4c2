public sealed partial class PostProcessor
{
    /// <summary>
    /// The passes in drawing order; a quality level draws every pass up to and including itself.
    /// </summary>
    public enum BlurPass
    {
        Extract,
        Horizontal,
        Vertical,
        Combined
    }
}
