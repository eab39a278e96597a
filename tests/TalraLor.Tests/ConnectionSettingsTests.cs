using Support;
using Xunit;

namespace TalraLor.Tests
{
    public class ConnectionSettingsTests
    {
        [Fact]
        public void SevenParts_FillEveryFieldInItsPlace()
        {
            // The seven parts fill Key, Host, UserName, Password, DatabaseName, Region and Token
            // in that order.
            ConnectionSettings settings = new ConnectionSettings("key;host;user;secret;db;eu;token", 0);

            Assert.Equal(new[] { "key", "host", "user", "secret", "db", "eu", "token" },
                new[] { settings.Key, settings.Host, settings.UserName, settings.Password, settings.DatabaseName, settings.Region, settings.Token });
            Assert.True(settings.IsEnabled);
        }

        [Fact]
        public void ShortLine_KeepsTheFieldsBeforeTheGapAndIsNotEnabled()
        {
            // With three parts, Password stays null and the settings are not enabled.
            ConnectionSettings settings = new ConnectionSettings("key;host;user", 0);

            Assert.Equal(new[] { "key", "host", "user" }, new[] { settings.Key, settings.Host, settings.UserName });
            Assert.Null(settings.Password);
            Assert.False(settings.IsEnabled);
        }
    }
}
