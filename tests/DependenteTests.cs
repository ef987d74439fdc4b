/*
 * Tests for dependente.aspx, each run against a freshly saved customer that is picked through the
 * search pop-up with act=dep, so the page has an owner loaded. The checks go through the
 * DEPENDENTES table by dependent name and reuse the CadastroTests helpers and alert strings. A
 * Site keeps its session cookies, so what Pick stores is still there when dependente.aspx is
 * opened.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace DicasJS.Tests
{
    public class DependenteTests
    {
        /// <summary>
        /// A new customer, picked through dependente's search, with dependente.aspx open.
        /// </summary>
        private static Site ForCustomer(string customer)
        {
            Site site = CadastroTests.SaveNew(customer, "01/01/1970");
            CadastroTests.Pick(site, "dep", customer);
            site.Get("dependente.aspx");
            return site;
        }

        private static object Dependent(string column, string name)
        {
            // The column is pasted into the SQL, so callers can pass an aggregate such as
            // count(distinct ID_DEPENDENTE). The result is null when no dependent has the name.
            return Site.Query("select " + column + " from DEPENDENTES where NOME_DEPENDENTE = @P0", name);
        }

        [Fact]
        public void CustomerSearchOpensThePopUpAndThePickedCustomerOwnsTheDependent()
        {
            string customer = CadastroTests.Unique("Titular "), name = CadastroTests.Unique("Filho ");
            Site site = ForCustomer(customer);
            site.Post("ImageButton5");
            Assert.Contains("window.open(\"pesquisacliente.aspx?act=dep\",\"\", \"channelmode=yes, resizable=no,fullscreen=0, width=500, height=300\");", site.Html);
            // New then Save inserts a dependent, and its ID_CLIENTE must be the customer picked in
            // ForCustomer.
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", name);
            Assert.Equal(Site.Query("select ID_CLIENTE from CLIENTE where NOME_CLIENTE = @P0", customer), Dependent("ID_CLIENTE", name));
        }

        [Fact]
        public void SaveInsertsEachDependentWithTheNextIdAlsoBeforeNew()
        {
            string first = CadastroTests.Unique("Primeiro "), second = CadastroTests.Unique("Segundo ");
            Site site = ForCustomer(CadastroTests.Unique("Titular "));
            // The generator is read after ForCustomer has run, and only the customer generator
            // moves during that call. The first Save below runs without New, which covers saving
            // before New.
            int before = Convert.ToInt32(Site.Query("select GEN_ID(GEN_DEPENDENTES_ID, 0) from RDB$DATABASE"));
            site.Post("ImageButton3", "txtNome", first);
            Assert.Contains(CadastroTests.Saved, site.Html);
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", second);
            Assert.Contains(CadastroTests.Saved, site.Html);
            Assert.Equal(before + 1, Dependent("ID_DEPENDENTE", first));
            Assert.Equal(before + 2, Dependent("ID_DEPENDENTE", second));
        }

        [Fact]
        public void DependentsSavedAtOnceEachGetTheirOwnId()
        {
            string name = CadastroTests.Unique("Juntos ");
            Site[] sites = new Site[8];
            for (int i = 0; i < sites.Length; i++)
                sites[i] = ForCustomer(CadastroTests.Unique("Titular "));
            // Each session has its own customer but all use the same dependent name, so eight
            // distinct ids show that the concurrent inserts did not collide.
            Parallel.ForEach(sites, site => site.Post("ImageButton3", "txtNome", name));
            Assert.All(sites, site => Assert.Contains(CadastroTests.Saved, site.Html));
            Assert.Equal((long)sites.Length, Dependent("count(distinct ID_DEPENDENTE)", name));
        }

        [Fact]
        public void LoadShowsTheSavedDependentAlsoOnAFreshPage()
        {
            string customer = CadastroTests.Unique("Titular "), name = CadastroTests.Unique("Filha ");
            Site site = ForCustomer(customer);
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", name);
            string code = "<span id=\"lblCodigo\">" + Dependent("ID_DEPENDENTE", name) + "</span>";
            // The array is built in order: first ImageButton4 is posted with both name fields
            // blanked, then a fresh Get follows. Both must refill the saved dependent and its
            // customer, the Get only from session state.
            foreach (string html in new[] { site.Post("ImageButton4", "txtNome", "", "txtNomeCliente", ""), site.Get("dependente.aspx") })
            {
                Assert.Contains(code, html);
                Assert.Contains("value=\"" + name + "\" name=\"txtNome\"", html);
                Assert.Contains("value=\"" + customer + "\" name=\"txtNomeCliente\"", html);
            }
        }

        [Fact]
        public void SaveUpdatesTheCurrentDependent()
        {
            string name = CadastroTests.Unique("Antes "), renamed = CadastroTests.Unique("Depois ");
            Site site = ForCustomer(CadastroTests.Unique("Titular "));
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", name);
            object id = Dependent("ID_DEPENDENTE", name);
            // A second Save without New must keep the id and rename the dependent, leaving no row
            // under the old name.
            site.Post("ImageButton3", "txtNome", renamed);
            Assert.Contains(CadastroTests.Updated, site.Html);
            Assert.Equal(id, Dependent("ID_DEPENDENTE", renamed));
            Assert.Null(Dependent("ID_DEPENDENTE", name));
        }

        [Fact]
        public void DeleteRemovesTheCurrentDependentOnce()
        {
            string name = CadastroTests.Unique("Excluir ");
            Site site = ForCustomer(CadastroTests.Unique("Titular "));
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", name);
            site.Post("ImageButton2");
            Assert.Contains("alert(\"Exclusão ralizada com sucesso!\");", site.Html);
            Assert.Contains("<input type=\"text\" name=\"txtNome\"", site.Html);
            Assert.Null(Dependent("ID_DEPENDENTE", name));

            object count = Site.Query("select count(*) from DEPENDENTES");
            // After the delete nothing is loaded, so a second Delete must show no alert and leave
            // the count unchanged.
            site.Post("ImageButton2");
            Assert.DoesNotContain("alert(", site.Html);
            Assert.Equal(count, Site.Query("select count(*) from DEPENDENTES"));
            site.Get("dependente.aspx");
            Assert.Equal(HttpStatusCode.OK, site.Status);
        }
    }
}
