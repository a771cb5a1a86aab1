/*
 * Reads lists from the YouTube Data API on behalf of a signed-in Google account. The constructor
 * fixes the API base address from ConfigRepository, which reads the settings file once. Each
 * public method builds a relative request, and Get attaches a bearer token from the credential and
 * parses the JSON answer. The public methods then map the answer's "items" array into id-and-name
 * pairs. The publisher owns its HttpClient and disposes it, but not the credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Newtonsoft.Json.Linq;
using PodCasts.Settings;

namespace PodCasts.Infrastructure.YouTube
{
    /// <summary>
    /// Calls the YouTube Data API for a signed-in account. Its address is a setting
    /// (ConfigRepository.GetYouTubeApiUri).
    /// </summary>
    public class YouTubePublisher : IDisposable
    {
        private readonly UserCredential _credential;
        private readonly HttpClient _client;

        public YouTubePublisher(UserCredential credential)
        {
            _credential = credential;
            // Relative request paths are resolved against BaseAddress. A configured address must
            // therefore end with "/", or its last path segment is dropped.
            _client = new HttpClient { BaseAddress = new Uri(ConfigRepository.GetYouTubeApiUri()) };
        }

        /// <summary>
        /// Regions that YouTube serves: region code and name.
        /// </summary>
        public async Task<IEnumerable<KeyValuePair<string, string>>> GetRegions(CancellationToken token)
        {
            JObject answer = await Get("i18nRegions?part=snippet", token);
            // ToList runs the projection now, so a missing "snippet" or "name" throws here rather
            // than later in the caller.
            return answer["items"].Select(x => new KeyValuePair<string, string>((string)x["id"], (string)x["snippet"]["name"])).ToList();
        }

        /// <summary>
        /// Video categories of a region: category id and title.
        /// </summary>
        public async Task<IEnumerable<KeyValuePair<string, string>>> GetCategories(string regionCode, CancellationToken token)
        {
            // The region code is escaped, so any character in it stays inside the query value.
            JObject answer = await Get("videoCategories?part=snippet&regionCode=" + Uri.EscapeDataString(regionCode), token);
            return answer["items"].Select(x => new KeyValuePair<string, string>((string)x["id"], (string)x["snippet"]["title"])).ToList();
        }

        private async Task<JObject> Get(string request, CancellationToken token)
        {
            // The token is asked for on every request, and the Google credential refreshes it when
            // it has expired.
            string accessToken = await _credential.GetAccessTokenForRequestAsync(cancellationToken: token);
            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, request))
            {
                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                using (HttpResponseMessage response = await _client.SendAsync(message, token))
                {
                    // Throws HttpRequestException on any non-success status before the body is
                    // read.
                    response.EnsureSuccessStatusCode();
                    return JObject.Parse(await response.Content.ReadAsStringAsync());
                }
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
