// Stand-in for Google's sign-in servers and the YouTube Data API, which can't be had here. It is
// loaded by the host like a plugin and listens on the address of its "prefix" line; its
// "category" lines give the video categories of a region:
//   prefix http://127.0.0.1:8790/
//   category <region code> <id> <title>
// Sign-in consents at once: o/oauth2/auth sends the browser straight back with a code, and
// "token" trades codes and refresh tokens for access tokens. youtube/v3/i18nRegions lists this
// machine's regions and youtube/v3/videoCategories the categories of one of them, to holders of
// an access token that it issued.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using Solrovan.Plugins;

namespace GoogleStandIn
{
    public class GoogleServer : IBasePlugin, IConfigMember, IConfigPart
    {
        private readonly HttpListener Listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> Codes = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> RefreshTokens = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> AccessTokens = new ConcurrentDictionary<string, string>();
        private readonly List<string[]> Categories = new List<string[]>();
        private readonly Dictionary<string, string> Regions = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
            .Select(x => { try { return new RegionInfo(x.Name); } catch (ArgumentException) { return null; } })
            .Where(x => x != null && x.TwoLetterISORegionName.All(char.IsLetter))
            .GroupBy(x => x.TwoLetterISORegionName)
            .OrderBy(x => x.First().EnglishName)
            .ToDictionary(x => x.Key, x => x.First().EnglishName);

        public void SetSite(IPluginSite site)
        {
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings[0] == "category" && strings.Length == 4)
                Categories.Add(strings);
            else if (strings[0] == "prefix" && strings.Length == 2)
                Listener.Prefixes.Add(strings[1]);
            else
                return false;
            return true;
        }

        public void ConfigFinished()
        {
            Listener.Start();
            Listener.BeginGetContext(OnRequest, null);
        }

        public void Shutdown()
        {
            Listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = Listener.EndGetContext(result);
                Listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException)
            {
                return;
            }

            using (HttpListenerResponse response = context.Response)
            {
                HttpListenerRequest request = context.Request;
                string path = request.Url.AbsolutePath;
                if (path.EndsWith("/o/oauth2/auth"))
                    Consent(request.QueryString, response);
                else if (path.EndsWith("/token"))
                    using (StreamReader reader = new StreamReader(request.InputStream))
                        IssueToken(HttpUtility.ParseQueryString(reader.ReadToEnd()), response);
                else if (!AccessTokens.ContainsKey((request.Headers["Authorization"] ?? "").Replace("Bearer ", "")))
                    Answer(response, 401, new { error = new { code = 401, message = "Invalid Credentials" } });
                else if (path.EndsWith("/youtube/v3/i18nRegions"))
                    Answer(response, 200, new { items = Regions.Select(x => new { id = x.Key, snippet = new { gl = x.Key, name = x.Value } }) });
                else if (path.EndsWith("/youtube/v3/videoCategories") && Regions.ContainsKey(request.QueryString["regionCode"] ?? ""))
                    Answer(response, 200, new { items = Categories.Where(x => x[1] == request.QueryString["regionCode"]).Select(x => new { id = x[2], snippet = new { title = x[3], assignable = true } }) });
                else
                    Answer(response, 400, new { error = new { code = 400, message = "Bad request" } });
            }
        }

        private void Consent(NameValueCollection query, HttpListenerResponse response)
        {
            // Google shows a consent screen and checks the client and its redirect URI before
            // redirecting; this stub checks neither and redirects to any redirect_uri given.
            string code = Guid.NewGuid().ToString("N");
            Codes[code] = query["client_id"];
            string state = query["state"] == null ? "" : "&state=" + Uri.EscapeDataString(query["state"]);
            response.Redirect(query["redirect_uri"] + "?code=" + code + state);
        }

        private void IssueToken(NameValueCollection form, HttpListenerResponse response)
        {
            string refreshToken = form["refresh_token"];
            // Google's token endpoint also checks client_secret and that the code belongs to the
            // same client and redirect URI; this stub only checks that the code or refresh token
            // exists.
            bool known = form["grant_type"] == "authorization_code"
                ? Codes.TryRemove(form["code"] ?? "", out _)
                : form["grant_type"] == "refresh_token" && RefreshTokens.ContainsKey(refreshToken ?? "");
            if (!known)
            {
                Answer(response, 400, new { error = "invalid_grant" });
                return;
            }

            string accessToken = Guid.NewGuid().ToString("N");
            // Tokens here never expire and are never revoked, although expires_in says 3600
            // seconds; Google rejects an access token once its lifetime is over.
            AccessTokens[accessToken] = form["client_id"];
            if (form["grant_type"] == "authorization_code")
            {
                refreshToken = Guid.NewGuid().ToString("N");
                RefreshTokens[refreshToken] = form["client_id"];
                Answer(response, 200, new { access_token = accessToken, token_type = "Bearer", expires_in = 3600, refresh_token = refreshToken });
            }
            else
                Answer(response, 200, new { access_token = accessToken, token_type = "Bearer", expires_in = 3600 });
        }

        private static void Answer(HttpListenerResponse response, int status, object body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(body));
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
