/*
 * Interface with one parameterless void method, BeforeFree, for implementers to supply.
 */
namespace Borland.Delphi
{
    public interface IFreeNotify
    {
        void BeforeFree();
    }
}
