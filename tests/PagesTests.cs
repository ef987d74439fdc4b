/*
 * Opens every page in a fresh session and checks that it answers OK and that each listed control
 * id appears in its HTML.
 */
using System.Net;
using Xunit;

namespace DicasJS.Tests
{
    public class PagesTests
    {
        [Theory]
        [InlineData("WebForm1.aspx", "Button1", "Button2", "Button3")]
        [InlineData("WebForm2.aspx", "__VIEWSTATE")]
        [InlineData("cadastro.aspx", "lblCodigo", "txtNome", "txtDataNascimento", "ImageButton1", "ImageButton2", "ImageButton3", "ImageButton4", "ImageButton5")]
        [InlineData("pesquisacliente.aspx", "txtPesquisa", "ImageButton1")]
        [InlineData("dependente.aspx", "lblCodigo", "txtNome", "txtNomeCliente", "ImageButton1", "ImageButton2", "ImageButton3", "ImageButton4", "ImageButton5")]
        [InlineData("calendario.aspx", "Calendar1")]
        public void EachPageOpensWithItsControls(string page, params string[] ids)
        {
            Site site = new Site();
            string html = site.Get(page);
            Assert.Equal(HttpStatusCode.OK, site.Status);
            // This is a plain substring test of id="…", so it checks that the control is present,
            // not where it sits or what it holds.
            foreach (string id in ids)
                Assert.Contains("id=\"" + id + "\"", html);
        }
    }
}
