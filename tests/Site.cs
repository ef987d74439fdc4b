using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

// The tests share one database and its generators.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DicasJS.Tests
{
    /// <summary>
    /// One browser session on the running site (DICASJS_URL, else http://127.0.0.1:8080/): GETs a
    /// page and posts it back as a browser would, with its hidden and text fields.
    /// </summary>
    public class Site
    {
        private const string Database = "User=SYSDBA;Password=YOUR_PASSWORD;Database=C:\\CADASTRO.FDB;DataSource=localhost;Port=3050";
        private readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("DICASJS_URL") ?? "http://127.0.0.1:8080/")
        };
        private string Page;
        public string Html;
        public HttpStatusCode Status;

        public string Get(string page)
        {
            Page = page;
            return Answer(Client.GetAsync(page).Result);
        }

        /// <summary>
        /// Posts the page back with fields (name, value, name, value…) over the form's own values,
        /// clicking the image or submit button named click, if any.
        /// </summary>
        public string Post(string click, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match tag in Regex.Matches(Html, "<input [^>]*>"))
            {
                string type = Attr(tag.Value, "type"), name = Attr(tag.Value, "name");
                if (type == "hidden" || type == "text")
                    form[name] = Attr(tag.Value, "value") ?? "";
                else if (name == click && type == "image")
                    form[name + ".x"] = form[name + ".y"] = "1";
                else if (name == click && type == "submit")
                    form[name] = Attr(tag.Value, "value");
            }
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return Answer(Client.PostAsync(Page, new FormUrlEncodedContent(form)).Result);
        }

        private string Answer(HttpResponseMessage response)
        {
            Status = response.StatusCode;
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>
        /// The first column of the first row of sql, with @P0, @P1… the given values; null if no row.
        /// </summary>
        public static object Query(string sql, params object[] values)
        {
            using (FbConnection connection = new FbConnection(Database))
            {
                connection.Open();
                FbCommand command = new FbCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@P" + i, values[i]);
                return command.ExecuteScalar();
            }
        }
    }
}
