namespace Foundation.Core;

/// <summary>How a tool's user interface is presented.</summary>
public enum UiPresentationMode
{
    /// <summary>
    /// Values carry no explicit numbers, so reordering changes their integer values.
    /// </summary>
    DesktopWindow,
    LocalBrowser,
    SuiteTab,
    TrayOrBackground
}
