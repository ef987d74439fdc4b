/*
 * Builds JavaScript blocks and registers them on an ASP.NET page: OpenWindow emits a window.open
 * call, MessageScript emits an alert, and ExecuteScript emits a script the caller supplies. All
 * three use the same key "client" and register only when that key is not yet present, so on a
 * given page the first call wins and later calls add nothing. OpenWindow and MessageScript pass
 * their text through JsString before embedding it in a double-quoted JavaScript string, while
 * ExecuteScript inserts aScript unchanged.
 */
using System.Web;
using System.Web.UI;
using FirebirdSql.Data.FirebirdClient;
using System.Text;
namespace uLib.Units
{
    public sealed class uLib
    {
        static uLib()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            UnitInitialization();
        }
        public static void OpenWindow(System.Web.UI.Page aPage, string aRedirect, string aWidth, string aHeight)
        {
            System.Text.StringBuilder BuilderReg1 = new StringBuilder();
            BuilderReg1.Append("<script language=\"JavaScript\">");
            BuilderReg1.Append("window.open(\"" + JsString(aRedirect) + "\", \"\","); // Carrega a página.
            BuilderReg1.Append("\"resizable=no, menubar=no, scrollbars=yes, ");
            // Width and height are escaped as well, but plain digits pass through as they are, so
            // "400" stays 400.
            BuilderReg1.Append("status=yes, left=350, top=150, width=" + JsString(aWidth) + ", height=" + JsString(aHeight) + "\")");
            BuilderReg1.Append("</script>");
            if (!aPage.IsClientScriptBlockRegistered("client"))
            {
                aPage.RegisterClientScriptBlock("client", BuilderReg1.ToString());
            }
        }
        public static void ExecuteScript(System.Web.UI.Page aPage, string aScript)
        {
            System.Text.StringBuilder BuilderReg1 = new StringBuilder();
            BuilderReg1.Append("<script language=\"JavaScript\">");
            BuilderReg1.Append(aScript);
            BuilderReg1.Append("</script>");
            if (!aPage.IsClientScriptBlockRegistered("client"))
            {
                aPage.RegisterClientScriptBlock("client", BuilderReg1.ToString());
            }
        }
        public static void MessageScript(System.Web.UI.Page aPage, string aTexto)
        {
            System.Text.StringBuilder BuilderReg1 = new StringBuilder();
            BuilderReg1.Append("<script language=\"JavaScript\">");
            BuilderReg1.Append("alert(\"" + JsString(aTexto) + "\");");
            BuilderReg1.Append("</script>");
            if (!aPage.IsClientScriptBlockRegistered("client"))
            {
                aPage.RegisterClientScriptBlock("client", BuilderReg1.ToString());
            }
        }
        private static string JsString(string aValue)
        {
            if (aValue == null)
            {
                return string.Empty;
            }
            // The initial capacity is only a starting size; each escaped character adds six
            // characters, so the builder grows as needed.
            System.Text.StringBuilder Result = new StringBuilder(aValue.Length);
            foreach (char c in aValue)
            {
                if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
                {
                    Result.Append("\\u" + ((int)c).ToString("x4"));
                }
                else
                {
                    Result.Append(c);
                }
            }
            return Result.ToString();
        }
        public static void UnitInitialization()
        {
        }
    }
}
