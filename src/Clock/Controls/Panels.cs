namespace Clock.Controls
{
    /// <summary>
    /// The three clocks' panels, equal to their settings indexes and grid columns.
    /// </summary>
    public enum Panels
    {
        Left = 0,
        Main = 1,
        Right = 2
    }
}
