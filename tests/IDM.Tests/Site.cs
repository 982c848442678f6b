using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace IDM.Tests
{
    // A browser session against the site that start.sh serves.
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        readonly HttpClient client;

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true }) { BaseAddress = new Uri(Root) };
        }

        public static Site SignedIn(string userName = "admin", string password = "admin123")
        {
            Site site = new Site();
            site.Post("/EmployeeLogin/Login", "UserName", userName, "Password", password);
            return site;
        }

        public HttpResponseMessage Response { get; private set; }

        public string Get(string url)
        {
            Response = client.GetAsync(url).Result;
            return Response.Content.ReadAsStringAsync().Result;
        }

        public string Post(string url, params string[] form)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < form.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>(form[i], form[i + 1]));
            Response = client.PostAsync(url, new FormUrlEncodedContent(fields)).Result;
            return Response.Content.ReadAsStringAsync().Result;
        }

        public string Path { get { return Response.RequestMessage.RequestUri.AbsolutePath; } }

        public static string Unique(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 6);
        }
    }
}
