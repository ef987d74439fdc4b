/*
 * Static constructor initializes the Borland.Delphi.Units.System unit first, then calls
 * UnitInitialization, whose body is empty.
 */
using System.Web;
using System.Web.SessionState;
using FirebirdSql.Data.FirebirdClient;
namespace Global.Units
{
    public sealed class Global
    {
        static Global()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            UnitInitialization();
        }
        public static void UnitInitialization()
        {
        }
        /// <summary>
        /// Private nested holder for a single static field of type TGlobal.
        /// </summary>
        private static class Fields
        {
            /// <summary>
            /// Never read or written.
            /// </summary>
            private static TGlobal TGlobal;
        }
    }
}
