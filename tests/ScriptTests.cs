/*
 * Covers the client scripts: the wiring of WebForm1's buttons through real requests, and the uLib
 * helpers called directly on a Page that records each script block registered on it. The helpers
 * all register under the key "client", so only the first call on a page adds a block.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.UI;
using Xunit;

namespace DicasJS.Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// A page that keeps each script block registered on it.
        /// </summary>
        private class ScriptPage : Page
        {
            public List<string> Scripts = new List<string>();

            /// <summary>
            /// Each call is recorded as key:script before the base registration, so the test also
            /// sees calls that the base would ignore as duplicates.
            /// </summary>
            public override void RegisterClientScriptBlock(string key, string script)
            {
                Scripts.Add(key + ":" + script);
                base.RegisterClientScriptBlock(key, script);
            }
        }

        [Fact]
        public void WebForm1WiresItsButtonsAndButton2AlertsOnce()
        {
            Site site = new Site();
            string html = site.Get("WebForm1.aspx");
            Assert.Matches("name=\"Button1\"[^>]*onclick=\"javascript:AlertMessage\\(\\)", html);
            Assert.Matches("name=\"Button3\"[^>]*onclick=\"javascript:OpenWindow\\(\\)", html);
            Assert.Contains("function AlertMessage() { alert(", html);
            Assert.Contains("function OpenWindow() { window.open('WebForm2.aspx'", html);
            site.Post("Button2");
            // The Button2 postback must emit its alert exactly once.
            Assert.Single(Regex.Matches(site.Html, "alert\\('Mensagem do JavaScript - Delphi'\\);"));
        }

        [Fact]
        public void HelpersRegisterOneEscapedBlockUnderClient()
        {
            ScriptPage page = new ScriptPage();
            uLib.Units.uLib.MessageScript(page, "a\"b'c\\d</script>\ne");
            Assert.Equal(new[] { "client:<script language=\"JavaScript\">alert(\"a\\u0022b\\u0027c\\u005cd\\u003c/script\\u003e\\u000ae\");</script>" }, page.Scripts);
            Assert.True(page.IsClientScriptBlockRegistered("client"));

            page = new ScriptPage();
            // The apostrophe in the width is escaped, and the null height leaves "height=" empty.
            uLib.Units.uLib.OpenWindow(page, "p.aspx?a=\"1\"", "5'0", null);
            uLib.Units.uLib.MessageScript(page, "second");
            uLib.Units.uLib.ExecuteScript(page, "third();");
            // One entry means the later MessageScript and ExecuteScript calls registered nothing,
            // because the "client" block already existed.
            Assert.Equal(new[] { "client:<script language=\"JavaScript\">window.open(\"p.aspx?a=\\u00221\\u0022\", \"\",\"resizable=no, menubar=no, scrollbars=yes, status=yes, left=350, top=150, width=5\\u00270, height=\")</script>" }, page.Scripts);

            page = new ScriptPage();
            // ExecuteScript inserts its script as is, unescaped, and again only this first block
            // is registered.
            uLib.Units.uLib.ExecuteScript(page, "go(\"x\");");
            uLib.Units.uLib.OpenWindow(page, "p.aspx", "1", "2");
            uLib.Units.uLib.MessageScript(page, null);
            Assert.Equal(new[] { "client:<script language=\"JavaScript\">go(\"x\");</script>" }, page.Scripts);
        }
    }
}
