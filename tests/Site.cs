using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using MySqlConnector;

namespace WPT.Tests
{
    /// <summary>
    /// Drives the running site the way a browser does: GET a page, then post its form back with the
    /// hidden fields, the changed inputs and the clicked button. Also reads and seeds MariaDB.
    /// </summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        public const string Db = "Server=127.0.0.1;Port=3306;Database=dbo;User ID=wpt;Password=wpt_db_pass;SslMode=None;AllowUserVariables=True";

        private readonly HttpClient client;
        public string Url { get; private set; }
        public string Html { get; private set; }
        /// <summary>Where the last request was first redirected to, or null.</summary>
        public string RedirectedTo { get; private set; }

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        }

        /// <summary>A site already logged in as the given user (the administrator by default).</summary>
        public static Site LoggedIn(string user = "admin", string password = "admin123")
        {
            Site site = new Site();
            site.Get("default.aspx");
            site.Post("btnLogin", new Dictionary<string, string> { { "txtUserID", user }, { "txtPassword", password } });
            return site;
        }

        /// <summary>Form fields from name, value pairs.</summary>
        public static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            return form;
        }

        /// <summary>
        /// The period fields of a report control: yesterday 12:00 AM to tomorrow 11:00 PM, so that what was
        /// seeded in the last hours is inside whatever the time of day.
        /// </summary>
        public static Dictionary<string, string> Period(string control)
        {
            return Form(control + "$txtStartDate", DateTime.Now.AddDays(-1).ToString("M/d/yyyy"), control + "$StartTime_DropDownList", "12:00 AM",
                        control + "$txtEndDate", DateTime.Now.AddDays(1).ToString("M/d/yyyy"), control + "$EndTime_DropDownList", "11:00 PM");
        }

        public Site Get(string page)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Root), page)));
        }

        /// <summary>
        /// Posts the current page's form back. Keys of fields and of the button are matched by the end of
        /// their control name (e.g. "txtUserID" or "ChangeSetPoint1$btnSubmit"). An event target with no
        /// button posts a __doPostBack (eventTarget, eventArgument).
        /// </summary>
        public Site Post(string button, Dictionary<string, string> fields = null, string eventTarget = null, string eventArgument = "")
        {
            Dictionary<string, string> form = FormFields();
            foreach (KeyValuePair<string, string> f in fields ?? new Dictionary<string, string>())
                form[Name(f.Key)] = f.Value;
            if (button != null)
            {
                string buttonName = Name(button);
                if (Regex.IsMatch(Html, "type=\"image\"[^>]*name=\"" + Regex.Escape(buttonName) + "\""))
                {
                    form[buttonName + ".x"] = "1";
                    form[buttonName + ".y"] = "1";
                }
                else
                    form[buttonName] = Attr(buttonName, "value") ?? "";
            }
            if (eventTarget != null)
            {
                form["__EVENTTARGET"] = Name(eventTarget);
                form["__EVENTARGUMENT"] = eventArgument;
            }
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Url), action));
            request.Content = new FormUrlEncodedContent(form);
            return Send(request);
        }

        /// <summary>The bytes of a file the site serves.</summary>
        public byte[] Download(string path)
        {
            return client.GetByteArrayAsync(new Uri(new Uri(Url), path)).Result;
        }

        private Site Send(HttpRequestMessage request)
        {
            RedirectedTo = null;
            for (int i = 0; i < 5; i++)
            {
                HttpResponseMessage response = client.SendAsync(request).Result;
                Url = request.RequestUri.ToString();
                Html = response.Content.ReadAsStringAsync().Result;
                if ((int)response.StatusCode / 100 != 3)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(response.StatusCode + " from " + Url + "\n" + Html);
                    return this;
                }
                string location = new Uri(request.RequestUri, response.Headers.Location).ToString();
                RedirectedTo = RedirectedTo ?? location;
                request = new HttpRequestMessage(HttpMethod.Get, location);
            }
            throw new Exception("too many redirects");
        }

        /// <summary>The names and values a browser would post for the current page's form.</summary>
        public Dictionary<string, string> FormFields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>"))
            {
                string tag = m.Value;
                string name = TagAttr(tag, "name");
                string type = (TagAttr(tag, "type") ?? "text").ToLower();
                if (name == null || type == "submit" || type == "image" || type == "button" || tag.Contains("disabled=\"disabled\""))
                    continue;
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked=\"checked\""))
                    continue;
                form[name] = HttpUtility.HtmlDecode(TagAttr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(Html, "<select\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                if (m.Value.Contains("disabled=\"disabled\""))
                    continue;
                Match selected = Regex.Match(m.Groups[2].Value, "<option[^>]*selected=\"selected\"[^>]*value=\"([^\"]*)\"");
                if (!selected.Success)
                    selected = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (selected.Success)
                    form[m.Groups[1].Value] = HttpUtility.HtmlDecode(selected.Groups[1].Value);
            }
            foreach (Match m in Regex.Matches(Html, "<textarea\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        /// <summary>The full control name that ends with the given short name (a name from ctl00$ on is taken as full).</summary>
        public string Name(string shortName)
        {
            if (shortName.StartsWith("__") || shortName.StartsWith("ctl00$"))
                return shortName;
            string suffix = shortName.Replace('_', '$');
            foreach (Match m in Regex.Matches(Html, "name=\"([^\"]+)\"|__doPostBack\\(&#39;([^&]+)&#39;"))
            {
                string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                if (name == shortName || name.EndsWith("$" + shortName) || name.Replace('_', '$').EndsWith("$" + suffix))
                    return name;
            }
            throw new Exception("no control named " + shortName + " on " + Url);
        }

        /// <summary>An attribute of the element whose name or id ends with the given name.</summary>
        public string Attr(string name, string attribute)
        {
            Match m = Regex.Match(Html, "<[^>]*(name|id)=\"[^\"]*" + Regex.Escape(name) + "\"[^>]*>");
            return m.Success ? TagAttr(m.Value, attribute) : null;
        }

        /// <summary>The inner text of the element whose id ends with the given id, its tags and runs of white space made one space.</summary>
        public string Text(string id)
        {
            Match m = Regex.Match(Html, "<(\\w+)[^>]*id=\"[^\"]*" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? Regex.Replace(HttpUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", " ")), "\\s+", " ").Trim() : null;
        }

        private static string TagAttr(string tag, string attribute)
        {
            Match m = Regex.Match(tag, "\\s" + attribute + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                return Command(c, sql, args).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                return Command(c, sql, args).ExecuteScalar();
            }
        }

        public static int Int(string sql, params object[] args)
        {
            return Convert.ToInt32(Scalar(sql, args));
        }

        /// <summary>The rows of a query, each as its columns' values.</summary>
        public static List<object[]> Rows(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                using (MySqlDataReader r = Command(c, sql, args).ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>Arguments bind to @p0, @p1, … in order.</summary>
        private static MySqlCommand Command(MySqlConnection c, string sql, object[] args)
        {
            MySqlCommand command = new MySqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i]);
            return command;
        }
    }
}
