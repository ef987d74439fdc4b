/*
 * Static constructor initializes the System unit and then uLib, in that order, before calling the
 * empty UnitInitialization. The nested Fields class holds one private static field of type
 * TWebForm3.
 */
using System.Web;
using System.Web.SessionState;
using FirebirdSql.Data.FirebirdClient;
namespace cadastro.Units
{
    public sealed class cadastro
    {
        static cadastro()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // Because uLib is initialized here, the later uLib call in DicasJS finds it done.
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
