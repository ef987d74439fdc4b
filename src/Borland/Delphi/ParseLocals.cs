/*
 * Groups integer, double and string working values in one struct; LayoutKind.Auto lets the runtime
 * choose the field order.
 */
namespace Borland.Delphi
{
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Auto)]
internal struct ParseLocals
{
    public int I;
    public int Len;
    public int K;
    public double LDouble;
    public string S;
    public int Digit;
    public double LResult;
}
}
