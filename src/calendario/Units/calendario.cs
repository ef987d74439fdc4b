/*
 * Unit class whose static constructor initializes only the System unit and then calls
 * UnitInitialization, which does nothing.
 */
using System.Web;
namespace calendario.Units
{
    public sealed class calendario
    {
        static calendario()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            UnitInitialization();
        }
        public static void UnitInitialization()
        {
        }
        /// <summary>
        /// Holds a field of type TWebForm3, the same field type used in cadastro, dependente and
        /// pesquisacliente.
        /// </summary>
        private static class Fields
        {
            /// <summary>
            /// Never read or written.
            /// </summary>
            private static TWebForm3 TWebForm3;
        }
    }
}
