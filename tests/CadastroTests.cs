/*
 * Tests that drive cadastro.aspx, pesquisacliente.aspx and calendario.aspx through Site sessions,
 * checking both the returned HTML and the CLIENTE table through Site.Query. Each Site has to Get a
 * page before it can Post, because Post rebuilds the form from the last response's Html. SaveNew,
 * Pick and Unique are shared with DependenteTests, so a change to their click sequence affects
 * both classes. The button names map to actions as the assertions show: ImageButton1 New,
 * ImageButton2 Delete, ImageButton3 Save, ImageButton4 search pop-up and ImageButton5 calendar
 * pop-up.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace DicasJS.Tests
{
    public class CadastroTests
    {
        /// <summary>
        /// These are the exact alert scripts the pages emit after an update or an insert, and
        /// DependenteTests asserts against them too.
        /// </summary>
        internal const string Updated = "alert(\"Atualização realizada com sucesso!\");";
        internal const string Saved = "alert(\"Informação cadastrada com sucesso!\");";

        /// <summary>
        /// The tick suffix keeps names distinct from rows left in the shared database by earlier
        /// runs, so lookups by name find only this run's row.
        /// </summary>
        internal static string Unique(string prefix)
        {
            return prefix + DateTime.Now.Ticks;
        }

        /// <summary>
        /// New, then Save on cadastro.aspx.
        /// </summary>
        internal static Site SaveNew(string name, string date)
        {
            Site site = new Site();
            site.Get("cadastro.aspx");
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", name, "txtDataNascimento", date);
            return site;
        }

        /// <summary>
        /// Searches for name on pesquisacliente.aspx and picks its row.
        /// </summary>
        internal static void Pick(Site site, string act, string name)
        {
            site.Get("pesquisacliente.aspx?act=" + act);
            site.Post("ImageButton1", "txtPesquisa", name);
            // The regex finds the Selecionar button whose row holds an id and exactly this name,
            // and Groups[1] is that button's name. If no row matches, the value is empty, so no
            // button is clicked and the post only resubmits the form.
            site.Post(Regex.Match(site.Html, "name=\"([^\"]+)\" value=\"Selecionar\" /></td><td>\\d+</td><td>" + name + "</td>").Groups[1].Value);
        }

        /// <summary>
        /// This returns null when no customer has the name, which the delete and rename tests rely
        /// on.
        /// </summary>
        private static object IdOf(string name)
        {
            return Site.Query("select ID_CLIENTE from CLIENTE where NOME_CLIENTE = @P0", name);
        }

        [Fact]
        public void NewAndSaveInsertsEachCustomerWithTheNextIdAndSavingAgainUpdatesIt()
        {
            // GEN_ID with step 0 reads the Firebird generator without advancing it. The expected
            // ids before+1 and before+2 therefore hold only because tests run serially.
            int before = Convert.ToInt32(Site.Query("select GEN_ID(GEN_CLIENTE_ID, 0) from RDB$DATABASE"));
            string first = Unique("Primeiro "), second = Unique("Segundo ");
            Site site = SaveNew(first, "25/12/1980");
            Assert.Contains(Saved, site.Html);
            // Pressing New before the second Save makes it insert another customer instead of
            // updating the first one.
            site.Post("ImageButton1");
            site.Post("ImageButton3", "txtNome", second, "txtDataNascimento", "26/12/1980");
            Assert.Contains(Saved, site.Html);
            Assert.Equal(before + 1, IdOf(first));
            Assert.Equal(before + 2, IdOf(second));
            Assert.Equal(new DateTime(1980, 12, 25), Site.Query("select DATA_NASCIMENTO from CLIENTE where NOME_CLIENTE = @P0", first));
            string renamed = Unique("Renomeado ");
            // Saving again without New updates the customer just inserted. The birth date is
            // resubmitted unchanged, because Post copies every text input from the current Html.
            site.Post("ImageButton3", "txtNome", renamed);
            Assert.Contains(Updated, site.Html);
            Assert.Equal(before + 2, IdOf(renamed));
        }

        [Fact]
        public void CustomersSavedAtOnceEachGetTheirOwnId()
        {
            string name = Unique("Juntos ");
            Site[] sites = new Site[8];
            // Every session opens the form first, so that its Post has Html to build the form
            // from.
            for (int i = 0; i < sites.Length; i++)
                (sites[i] = new Site()).Get("cadastro.aspx");
            Parallel.ForEach(sites, site => site.Post("ImageButton3", "txtNome", name, "txtDataNascimento", "01/01/1970"));
            Assert.All(sites, site => Assert.Contains(Saved, site.Html));
            // Eight concurrent inserts that give eight distinct ids show that no two saves shared
            // a generator value. The expected value is cast to long to match the boxed count.
            Assert.Equal((long)sites.Length, Site.Query("select count(distinct ID_CLIENTE) from CLIENTE where NOME_CLIENTE = @P0", name));
        }

        [Fact]
        public void SearchListsByPrefixInAnyCaseAndPickingLoadsTheCustomer()
        {
            // The prefix has no trailing space, so the lowercase search for it must find this one
            // customer, which shows that the match ignores case.
            string prefix = Unique("Busca"), name = prefix + " Souza";
            SaveNew(name, "05/03/1990");
            Site site = new Site();
            site.Get("pesquisacliente.aspx?act=cli");
            string rows = "value=\"Selecionar\" /></td><td>(\\d+)</td><td>([^<]*)</td>";
            site.Post("ImageButton1", "txtPesquisa", prefix.ToLower());
            MatchCollection found = Regex.Matches(site.Html, rows);
            Assert.Single(found);
            Assert.Equal(name, found[0].Groups[2].Value);
            // An empty search should list every customer that has a name, so the row count is
            // compared with the table count.
            site.Post("ImageButton1", "txtPesquisa", "");
            Assert.Equal(Site.Query("select count(*) from CLIENTE where NOME_CLIENTE is not null"), (long)Regex.Matches(site.Html, rows).Count);

            // Picking stores the customer in the session, so a plain Get of cadastro.aspx shows
            // its id, name and date, with the date day first.
            Pick(site, "cli", name);
            string html = site.Get("cadastro.aspx");
            Assert.Contains("<span id=\"lblCodigo\">" + IdOf(name) + "</span>", html);
            Assert.Contains("value=\"" + name + "\" name=\"txtNome\"", html);
            Assert.Contains("value=\"05/03/1990\" name=\"txtDataNascimento\"", html);
        }

        [Fact]
        public void SaveUpdatesTheLoadedCustomer()
        {
            string name = Unique("Antes "), renamed = Unique("Depois ");
            Site site = SaveNew(name, "01/01/1970");
            Pick(site, "cli", name);
            site.Get("cadastro.aspx");
            site.Post("ImageButton3", "txtNome", renamed, "txtDataNascimento", "02/03/1971");
            Assert.Contains(Updated, site.Html);
            Assert.Null(IdOf(name));
            // The form's "02/03/1971" is read day first and becomes 2 March 1971.
            Assert.Equal(new DateTime(1971, 3, 2), Site.Query("select DATA_NASCIMENTO from CLIENTE where NOME_CLIENTE = @P0", renamed));
        }

        [Fact]
        public void DeleteRemovesTheLoadedCustomerAndAfterNewDeletesNothing()
        {
            string name = Unique("Excluir ");
            Site site = SaveNew(name, "01/01/1970");
            Pick(site, "cli", name);
            site.Get("cadastro.aspx");
            site.Post("ImageButton2");
            Assert.Contains("alert(\"Exclusão ralizada com sucesso!\");", site.Html);
            // A loaded form renders value= before name=, so this exact prefix shows that txtNome
            // came back empty.
            Assert.Contains("<input type=\"text\" name=\"txtNome\"", site.Html);
            Assert.Null(IdOf(name));

            object count = Site.Query("select count(*) from CLIENTE");
            // After New there is no loaded customer, so Delete must show no alert and remove no
            // row.
            site.Post("ImageButton1");
            site.Post("ImageButton2");
            Assert.DoesNotContain("alert(", site.Html);
            Assert.Equal(count, Site.Query("select count(*) from CLIENTE"));
            // Opened again with no customer loaded, the page shows an empty form.
            site.Get("cadastro.aspx");
            Assert.Equal(HttpStatusCode.OK, site.Status);
        }

        [Fact]
        public void SearchAndCalendarButtonsOpenTheirPopUps()
        {
            Site site = new Site();
            site.Get("cadastro.aspx");
            site.Post("ImageButton4");
            Assert.Contains("window.open(\"pesquisacliente.aspx?act=cli\",\"\", \"channelmode=yes, resizable=no,fullscreen=0, width=500, height=300\");", site.Html);
            site.Post("ImageButton5");
            Assert.Contains("window.open(\"calendario.aspx\",\"\", \"channelmode=yes, resizable=no,fullscreen=0, width=240, height=230\");", site.Html);
        }

        [Fact]
        public void CalendarSelectsTodayAndWritesThePickedDayIntoTheOpener()
        {
            Site site = new Site();
            string html = site.Get("calendario.aspx");
            DateTime origin = new DateTime(2000, 1, 1);
            // The selected day is the link styled color:White, and its postback argument counts
            // days from 1 January 2000: 5 January 2000 gives 4.
            string selected = Regex.Match(html, "__doPostBack\\('Calendar1','(\\d+)'\\)\" style=\"color:White\"").Groups[1].Value;
            Assert.Equal((DateTime.Today - origin).Days.ToString(), selected);
            // The first day the calendar shows.
            int day = int.Parse(Regex.Match(html, "__doPostBack\\('Calendar1','(\\d+)'\\)").Groups[1].Value);
            // With no button clicked, the __EVENTTARGET and __EVENTARGUMENT fields raise the
            // calendar selection as the page's __doPostBack link would.
            site.Post(null, "__EVENTTARGET", "Calendar1", "__EVENTARGUMENT", day.ToString());
            // The picked day is turned back into a date, so argument 4 would be written into the
            // opener as "05/01/2000".
            Assert.Contains("window.opener.document.forms[0][\"txtDataNascimento\"].value=\"" + origin.AddDays(day).ToString("dd/MM/yyyy") + "\"; window.close();", site.Html);
        }

        [Fact]
        public void SaveWithABirthDateThatIsNotADateInsertsNothing()
        {
            string name = Unique("Data ruim ");
            // 31/02/1990 is not a real date, so the save ends in a server error and no row is
            // inserted.
            Site site = SaveNew(name, "31/02/1990");
            Assert.Equal(HttpStatusCode.InternalServerError, site.Status);
            Assert.Null(IdOf(name));
        }
    }
}
