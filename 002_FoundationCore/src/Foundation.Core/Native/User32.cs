/*
 * P/Invoke bindings that register and unregister system-wide hotkeys for a window handle, each
 * keyed by an integer id.
 */
using System.Runtime.InteropServices;

namespace Foundation.Core.Native;

internal static class User32
{
	private const string DllName = "user32.dll";

	[DllImport(DllName)]
	public static extern bool UnregisterHotKey(nint Hwnd, int Id);

	[DllImport(DllName)]
	public static extern bool RegisterHotKey(nint Hwnd, int Id, int Modifiers, uint VirtualKey);
}
