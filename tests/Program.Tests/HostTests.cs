using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class HostTests
    {
        [Fact]
        public void PluginThatFailsIsLeftOutWhileTheOthersStart()
        {
            // A mistyped type, a blank after the comma, a throw in ProcessConfig (ip without a
            // value) and one in ConfigFinished (Sound4 without an address).
            PluginHost host = HostFixture.Start(@"
plugin typo Player.PlayerStandin,Player
elem_type 3
plugin blank Player.PlayerStandIn, Player
plugin noip Solrovan.ProStreamPlugin,ProStream
ip
plugin noaddress Solrovan.ProStreamPlugin,ProStream
type sound4
plugin player Player.PlayerStandIn,Player
elem_type 3
");
            try
            {
                Assert.Equal(new[] { "player" }, host.Plugins.Select(p => p.Site.UniqueId));
            }
            finally
            {
                host.Shutdown();
            }
        }
    }
}
