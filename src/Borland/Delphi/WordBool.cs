/*
 * Declares a two-byte signed enum whose two named values are 0 and -1.
 */
namespace Borland.Delphi
{
    [TSubrange]
    [TInt32Subrange(int.MinValue, int.MaxValue, typeof(WordBool))]
    public enum WordBool : short
    {
        MinValue = 0, MaxValue = -1
    }
}
