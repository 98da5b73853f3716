/*
 * Holds a QR symbol's version, side length and module grid, read by row and column.
 */
#nullable enable

namespace Foundation.Core;

public sealed record QrCodeMatrix(
    int Version,
    int Size,
    bool[,] Modules)
{
    public bool GetModule(int row, int col)
    {
        return Modules[row, col];
    }
}
