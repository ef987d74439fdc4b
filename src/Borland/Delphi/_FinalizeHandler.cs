/*
 * Delegate type for a parameterless method that returns no value.
 */
namespace Borland.Delphi
{
    public delegate void _FinalizeHandler();
}
