namespace Foundation.Core;

/// <summary>
/// WP-33: DTO carrying the resolved path or failure diagnosis for a specific external repair tool.
/// </summary>
/// <param name="ToolId">Command name or tool alias requested (e.g. "dotnet", "node").</param>
/// <param name="IsAvailable">True if the tool was successfully resolved.</param>
/// <param name="ResolvedPath">Absolute filesystem path to the executable (if resolved).</param>
/// <param name="Source">Which channel in the preference order supplied the path.</param>
/// <param name="DiagnosticMessage">Human-readable details about the resolution status.</param>
public sealed record ToolResolutionResult(
    string ToolId,
    bool IsAvailable,
    string? ResolvedPath,
    ToolResolutionSource Source,
    string? DiagnosticMessage);
