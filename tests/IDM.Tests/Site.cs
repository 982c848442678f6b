/*
 * Wraps one HttpClient with its own cookie jar, so each Site is a separate signed-in session. Get
 * and Post block on each request. Both keep the response in Response and the body in page, and the
 * next Post scrapes its anti-forgery token from that body.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace IDM.Tests
{
    // A browser session against the site that start.sh serves. A post sends the anti-forgery token of the page
    // last shown, as its form would.
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        readonly HttpClient client;
        /// <summary>
        /// Starts empty, so a first post sends no token.
        /// </summary>
        string page = "";

        /// <summary>
        /// Passing false keeps redirect responses visible to the caller instead of following them.
        /// </summary>
        public Site(bool followRedirects = true)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = followRedirects }) { BaseAddress = new Uri(Root) };
        }

        /// <summary>
        /// The login is posted without loading the login page first. Because page is still empty,
        /// no token is sent with it.
        /// </summary>
        public static Site SignedIn(string userName = "admin", string password = "admin123", bool followRedirects = true)
        {
            Site site = new Site(followRedirects);
            site.Post("/EmployeeLogin/Login", "UserName", userName, "Password", password);
            return site;
        }

        public HttpResponseMessage Response { get; private set; }

        public string Get(string url)
        {
            Response = client.GetAsync(url).Result;
            return page = Response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Form values are given as name, value pairs. For example ("Name", "x", "Flag", "1")
        /// becomes two fields. An odd count fails at form[i + 1].
        /// </summary>
        public string Post(string url, params string[] form)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < form.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>(form[i], form[i + 1]));
            // The pattern matches only when the attributes appear in the order name, type, value.
            Match token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"");
            if (token.Success)
                fields.Add(new KeyValuePair<string, string>("__RequestVerificationToken", token.Groups[1].Value));
            Response = client.PostAsync(url, new FormUrlEncodedContent(fields)).Result;
            return page = Response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// RequestMessage is the last request sent, so after followed redirects this is the final
        /// path.
        /// </summary>
        public string Path { get { return Response.RequestMessage.RequestUri.AbsolutePath; } }

        public static string Unique(string name)
        {
            // Adds the first six hex digits of a new GUID, so repeated runs are unlikely to reuse
            // a name.
            return name + Guid.NewGuid().ToString("N").Substring(0, 6);
        }
    }
}
