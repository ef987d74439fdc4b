namespace Borland.Delphi
{
    /// <summary>
    /// Boolean stored in one signed byte: zero is false, and all bits set (-1) is the MaxValue
    /// true.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
    public enum ByteBool : sbyte
    {
        MinValue = 0, MaxValue = -1
    }
}
