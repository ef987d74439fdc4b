/*
 * Interface with Open, which takes a Text and a ushort mode, and Close; both return an int.
 */
namespace Borland.Delphi
{
    public interface ITextDeviceFactory
    {
        int Open(Text t, ushort Mode);
        int Close(Text t);
    }
}
