/*
 * Tests the PodCasts settings view models and YouTube sign-in helpers against settings stored in a
 * new temporary folder for each test. The constructor points ConfigRepository at a unique folder.
 * Tests replace MessageBoxHelper.Ask to answer confirmation prompts, and Dispose puts the original
 * back. Tokens are written with FileDataStore into ConfigRepository.GetFileStoreDirectory, the
 * same directory the tests pass to GoogleAuthorizationHelper. The sign-in test starts a plugin
 * host that serves the OAuth and YouTube endpoints on a free local port, and points both the
 * settings and the client secrets file at it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using PodCasts.Infrastructure.Domain;
using PodCasts.Infrastructure.YouTube;
using PodCasts.Settings;
using PodCasts.Settings.Models;
using PodCasts.Settings.Models.Templates;
using PodCasts.Settings.Models.YouTube;
using PodCasts.Settings.ViewModels;
using PodCasts.Settings.ViewModels.Templates;
using PodCasts.Settings.ViewModels.YouTube;
using WpfUtils.Windows.Helpers;
using Xunit;

namespace Program.Tests.PodCasts
{
    /// <summary>
    /// The PodCasts settings view models, driven in code as their views would (WPF does not run
    /// under Mono), on settings in a temporary folder.
    /// </summary>
    public class PodCastsSettingsTests : IDisposable
    {
        /// <summary>
        /// The original Ask delegate is captured at construction so Dispose can restore it; without
        /// this, a later test would inherit a prompt that always answers the same way.
        /// </summary>
        private readonly Func<string, bool> _ask = MessageBoxHelper.Ask;

        public PodCastsSettingsTests()
        {
            // xUnit creates a new class instance for each test, so a new GUID here gives every
            // test its own empty settings folder.
            ConfigRepository.Folder = Path.Combine(Path.GetTempPath(), "Program.Tests", Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            MessageBoxHelper.Ask = _ask;
        }

        /// <summary>
        /// Passing true to FileDataStore makes it treat the directory as a full path rather than
        /// one under the user's application data folder.
        /// </summary>
        private static Task StoreToken(string userId, TokenResponse token)
        {
            return new FileDataStore(ConfigRepository.GetFileStoreDirectory(), true).StoreAsync(userId, token);
        }

        [Fact]
        public async Task SettingsDriveBothTabsAndAreSavedBack()
        {
            // Two profiles and one template are saved before the view model is created, so it
            // loads them from disk; only "books" gets a stored token.
            PodCastsSettings saved = new PodCastsSettings();
            saved.YouTubeProfiles.Add(new YouTubePublishProfile { Name = "Music", UserId = "music" });
            saved.YouTubeProfiles.Add(new YouTubePublishProfile { Name = "Books", UserId = "books" });
            saved.Templates.Add(new VideoEncodingTemplate { Description = "Small", Resolution = VideoResolution.Sd360 });
            ConfigRepository.Save(saved);
            await StoreToken("books", new TokenResponse { RefreshToken = "r" });

            using (SettingsViewModel settings = new SettingsViewModel())
            {
                Assert.Equal("PodCastsSettings", settings.WindowTitle);
                YouTubeTabViewModel youTube = (YouTubeTabViewModel)settings.Tabs[0];
                VideoEncodingTemplatesTabViewModel templates = (VideoEncodingTemplatesTabViewModel)settings.Tabs[1];
                // The view model opens with the second profile and the only template selected, and
                // the delete commands below act on that selection.
                Assert.Equal("Books", youTube.SelectedItem.Name);
                Assert.Equal("Small", templates.SelectedItem.Description);
                // Original is not offered in the picker list, yet the existing template reads back
                // with Original, so a template left untouched keeps that value.
                Assert.DoesNotContain(AudioBitRate.Original, templates.AudioBitRates);

                // Add creates a template with Hd720 resolution and selects it, so the bit rate set
                // next applies to the new template and not to "Small".
                templates.AddCommand.Execute(null);
                Assert.Equal(VideoResolution.Hd720, templates.SelectedItem.Resolution);
                templates.SelectedItem.AudioBitRate = AudioBitRate.Kbps320;

                // When the confirmation is answered no, both profiles stay; when it is answered
                // yes, "Books" is removed and the selection moves to "Music".
                MessageBoxHelper.Ask = question => false;
                youTube.DeleteCommand.Execute(null);
                Assert.Equal(2, youTube.Items.Count);

                MessageBoxHelper.Ask = question => true;
                youTube.DeleteCommand.Execute(null);
                Assert.Equal("Music", youTube.SelectedItem.Name);
                Assert.Single(youTube.Items);

                // OK writes the settings back, and the Load after the using block checks what
                // reached disk.
                Assert.True(settings.OkCommand.CanExecute(null));
                settings.OkCommand.Execute(null);
            }

            PodCastsSettings loaded = ConfigRepository.Load();
            Assert.Equal("music", loaded.YouTubeProfiles.Single().UserId);
            // Order matters here: the existing template comes first and the added one second.
            Assert.Equal(new[] { AudioBitRate.Original, AudioBitRate.Kbps320 }, loaded.Templates.Select(x => x.AudioBitRate).ToArray());

            // The deleted profile's token is forgotten in the background.
            FileDataStore store = new FileDataStore(ConfigRepository.GetFileStoreDirectory(), true);
            // The token is removed asynchronously, so the test checks up to 50 times at 100 ms,
            // about five seconds, before the final assert.
            for (int i = 0; i < 50 && await store.GetAsync<TokenResponse>("books") != null; i++)
                await Task.Delay(100);
            Assert.Null(await store.GetAsync<TokenResponse>("books"));
        }

        [Fact]
        public void NewProfileNeedsNameRegionAndSignIn()
        {
            // The constructor argument becomes Model.UserId. OK turns on without Name ever being
            // set, so the model starts with a usable name; OK also needs a region and IsConnected,
            // and a name made only of spaces turns it off again.
            using (AddYouTubePublishProfileViewModel add = new AddYouTubePublishProfileViewModel("user"))
            {
                Assert.Equal("user", add.Model.UserId);
                Assert.False(add.OkCommand.CanExecute(null));
                add.Model.RegionCode = "RU";
                Assert.False(add.OkCommand.CanExecute(null));
                add.IsConnected = true;
                Assert.True(add.OkCommand.CanExecute(null));
                add.Model.Name = " ";
                Assert.False(add.OkCommand.CanExecute(null));
            }
        }

        [Fact]
        public async Task SignedInProfileListsRegionsAndCategories()
        {
            int port = HostFixture.FreePort();
            string server = $"http://127.0.0.1:{port}/";
            // The host is configured with the server prefix and a single category, 10 "Music", for
            // region RU, which is what GetCategories is expected to return.
            PluginHost host = HostFixture.Start($"plugin google GoogleStandIn.GoogleServer,GoogleStandIn\nprefix {server}\ncategory RU 10 Music\n");
            try
            {
                // YouTubeApiUri sends API calls to the local host, and the secrets file gives auth
                // and token URIs on the same server, so sign-in stays on this machine.
                ConfigRepository.Save(new PodCastsSettings { YouTubeApiUri = server + "youtube/v3/" });
                File.WriteAllText(ConfigRepository.GetSecretsPath(), $"{{\"installed\":{{\"client_id\":\"id\",\"client_secret\":\"secret\",\"auth_uri\":\"{server}o/oauth2/auth\",\"token_uri\":\"{server}token\"}}}}");

                // An earlier sign-in, as the browser and the sign-in would have made it: only its
                // refresh token is still good.
                string code;
                // Redirects are off so the Location header of the consent response can be read.
                // The code is the text after the first '=' in its query, so it assumes one
                // parameter.
                using (HttpClient browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                {
                    HttpResponseMessage consent = await browser.GetAsync(server + "o/oauth2/auth?client_id=id&redirect_uri=http://127.0.0.1/back");
                    code = consent.Headers.Location.Query.Split('=')[1];
                    HttpResponseMessage token = await browser.PostAsync(server + "token", new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "authorization_code" }, { "code", code } }));
                    TokenResponse signedIn = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenResponse>(await token.Content.ReadAsStringAsync());
                    // Only the refresh token from the sign-in is kept; the access token was issued
                    // an hour ago and lasted one second, so authorization must refresh it.
                    await StoreToken("user", new TokenResponse { RefreshToken = signedIn.RefreshToken, AccessToken = "old", ExpiresInSeconds = 1, IssuedUtc = DateTime.UtcNow.AddHours(-1) });
                }

                var credential = await GoogleAuthorizationHelper.AuthorizeAsync("user", ConfigRepository.GetSecretsPath(), ConfigRepository.GetFileStoreDirectory(), CancellationToken.None);
                using (YouTubePublisher publisher = new YouTubePublisher(credential))
                {
                    Assert.Contains(new KeyValuePair<string, string>("RU", "Russia"), await publisher.GetRegions(CancellationToken.None));
                    Assert.Equal(new[] { new KeyValuePair<string, string>("10", "Music") }, await publisher.GetCategories("RU", CancellationToken.None));
                }

                // ReauthorizeAsync removes the stored token for "user", as the null read on the
                // next line confirms.
                await GoogleAuthorizationHelper.ReauthorizeAsync("user", ConfigRepository.GetFileStoreDirectory());
                Assert.Null(await new FileDataStore(ConfigRepository.GetFileStoreDirectory(), true).GetAsync<TokenResponse>("user"));
            }
            finally
            {
                // Shutdown sits in finally so the host and its port are released even when an
                // assert fails.
                host.Shutdown();
            }
        }
    }
}
