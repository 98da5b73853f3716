/*
 * P/Invoke bindings to kernel32's global atom table; adding a string returns a 16-bit atom.
 */
using System.Runtime.InteropServices;

namespace Foundation.Core.Native;

internal static class Kernel32
{
	private const string DllName = "kernel32";

	[DllImport(DllName)]
	public static extern ushort GlobalAddAtom(string Text);

	[DllImport(DllName)]
	public static extern ushort GlobalDeleteAtom(ushort Atom);
}
