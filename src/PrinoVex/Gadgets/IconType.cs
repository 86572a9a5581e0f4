namespace PrinoVex.Gadgets
{
    /// <summary>
    /// The icon an alert shows.
    /// </summary>
    public enum IconType
    {
        INFORMATION,
        QUESTION,
        WARNING
    }
}
