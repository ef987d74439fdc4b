/*
 * Unit class whose static constructor initializes the System unit and then calls
 * UnitInitialization, whose body is empty. Unlike cadastro and dependente, it does not initialize
 * uLib.
 */
using System.Web;
using FirebirdSql.Data.FirebirdClient;
namespace pesquisacliente.Units
{
    public sealed class pesquisacliente
    {
        static pesquisacliente()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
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
