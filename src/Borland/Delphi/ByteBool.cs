/*
 * Declares a one-byte signed enum whose two named values are 0 and -1.
 */
namespace Borland.Delphi
{
    [TSubrange]
    [TInt32Subrange(int.MinValue, int.MaxValue, typeof(ByteBool))]
    public enum ByteBool : sbyte
    {
        MinValue = 0, MaxValue = -1
    }
}
