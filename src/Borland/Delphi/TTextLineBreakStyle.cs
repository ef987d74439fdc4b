/*
 * Byte enum that chooses between LF (0) and CRLF (1) line breaks.
 */
namespace Borland.Delphi
{
    public enum TTextLineBreakStyle : byte
    {
        tlbsLF = 0,
        tlbsCRLF = 1
    }
}
