/*
 * Interface that looks up a member by class and name, returning success as bool and the member
 * through an out parameter.
 */
namespace Borland.Delphi
{
    using System.Runtime.InteropServices;
    public interface IProxySystemSupport
    {
        bool GetMethodAddress([TAliasType(typeof(ObjectClass))] ObjectClass AClass, [In] string AName, out System.Reflection.MemberInfo ACode);
    }
}
