/*
 * Hotkeys arrive as integer ids; Modifiers are bit flags, so Ctrl|Shift is 6.
 */
using System;

namespace Foundation.Core;

public interface IHotkeyListener
{
	event Action<int> HotkeyReceived;
}

[Flags]
public enum Modifiers
{
	None = 0,
	Alt = 1 << 0,
	Ctrl = 1 << 1,
	Shift = 1 << 2
}
