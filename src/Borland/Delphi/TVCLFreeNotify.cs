/*
 * Delegate type for handlers that take one object instance and return nothing.
 */
namespace Borland.Delphi
{
    public delegate void TVCLFreeNotify(object AInstance);
}
