namespace Sumo.Framework.Dialogs
{
    /// <summary>
    /// A window in the stored window list; XmlSerializer writes and reads it.
    /// </summary>
    public class WindowInfo
    {
    }

    /// <summary>
    /// The window information that a WindowEntry holds.
    /// </summary>
    public class WindowInfoExtended
    {
    }
}
