/*
 * Unit class that initializes the System unit from its static constructor and then calls
 * UnitInitialization, which has an empty body.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace WebForm2.Units
{
    public sealed class WebForm2
    {
        static WebForm2()
        {
            // If DicasJS has already run System's constructor, this call returns without running
            // it again.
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
            private static TWebForm2 TWebForm2;
        }
    }
}
