using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using Newtonsoft.Json.Linq;

namespace PodCasts.Infrastructure.YouTube
{
    /// <summary>
    /// Google sign-in of a publishing profile. Each user id keys its own token in the store folder.
    /// </summary>
    public static class GoogleAuthorizationHelper
    {
        private static readonly string[] Scopes = { "https://www.googleapis.com/auth/youtube" };

        /// <summary>
        /// Gives the credential of userId: the stored token when there is one, else the browser asks
        /// the user to sign in. The client secrets file names the sign-in servers (auth_uri,
        /// token_uri), as the one that Google issues does.
        /// </summary>
        public static Task<UserCredential> AuthorizeAsync(string userId, string secretsPath, string storeDir, CancellationToken token)
        {
            JObject secrets = JObject.Parse(File.ReadAllText(secretsPath));
            JToken client = secrets["installed"] ?? secrets["web"];
            GoogleAuthorizationCodeFlow.Initializer initializer = new SignInServers((string)client["auth_uri"], (string)client["token_uri"])
            {
                ClientSecrets = new ClientSecrets
                {
                    ClientId = (string)client["client_id"],
                    ClientSecret = (string)client["client_secret"]
                }
            };
            return GoogleWebAuthorizationBroker.AuthorizeAsync(initializer, Scopes, userId, token, new FileDataStore(storeDir, true), new LocalServerCodeReceiver());
        }

        /// <summary>
        /// Forgets the token stored for userId, so that its next sign-in asks the user again.
        /// </summary>
        public static Task ReauthorizeAsync(string userId, string storeDir)
        {
            return new FileDataStore(storeDir, true).DeleteAsync<TokenResponse>(userId);
        }

        /// <summary>
        /// Google's flow, with the sign-in servers that the client secrets name.
        /// </summary>
        private sealed class SignInServers : GoogleAuthorizationCodeFlow.Initializer
        {
            public SignInServers(string authorizationServerUrl, string tokenServerUrl) : base(authorizationServerUrl, tokenServerUrl, null)
            {
            }
        }
    }
}
