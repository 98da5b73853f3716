using System.Collections.Generic;

namespace Foundation.Core.Contracts;

/// <summary>
/// Describes one user-facing setting (key, label, input type, default value, tooltip copy, optional hotkey,
/// numeric range and allowed options) for UI generation.
/// </summary>
public sealed record SchemaSettingDescriptor(
    string Key,
    string Label,
    string InputType,
    object? DefaultValue,
    string TooltipTitle,
    string TooltipBody,
    string? Hotkey = null,
    double? MinValue = null,
    double? MaxValue = null,
    IReadOnlyList<string>? AllowedOptions = null);
