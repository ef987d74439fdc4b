/*
 * Static constructor initializes System, then uLib, and then calls the empty UnitInitialization,
 * the same sequence cadastro uses.
 */
using System.Web;
namespace dependente.Units
{
    public sealed class dependente
    {
        static dependente()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // uLib's own constructor also initializes System, which the previous line has already
            // done.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uLib.Units.uLib).TypeHandle);
            UnitInitialization();
        }
        public static void UnitInitialization()
        {
        }
        private static class Fields
        {
            /// <summary>
            /// Never read or written.
            /// </summary>
            private static TWebForm3 TWebForm3;
        }
    }
}
