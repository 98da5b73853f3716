/*
 * Checks that Settings round-trips through its JSON file in the directory held by the static
 * ServiceProvider.SettingsDir. It also checks that ProgramSettings keeps the first acquisition
 * date it is given. SettingsDir is process-wide and shared with the fixture, so the first test
 * points it elsewhere and restores it in finally.
 */
using Foundation.Core.Services;
using Xunit;

namespace Foundation.Core.Tests.Api;

[Collection("Api")]
public class SettingsTests(ApiFixture fixture)
{
    [Fact]
    public void DefaultSettingsAreSavedToAndLoadedFromTheirJsonFile()
    {
        // A fresh subfolder has no earlier file in it, so Load can only read what Save writes
        // here.
        var freshDir = Path.Combine(fixture.SettingsDir, "fresh", "Boom3D");
        ServiceProvider.SettingsDir = freshDir;
        try
        {
            var settings = Settings.Default;
            settings.IsMiniMode = true;
            settings.Effects.BassValue = 4.5;
            settings.Player.RepeatMode = RepeatMode.All;
            settings.Offer.PreviousCampaigns.Add("spring");

            Assert.True(settings.Save());
            // A separate Settings instance proves that the asserted values come from the file and
            // not from the object in memory.
            var loaded = new Settings();

            Assert.True(File.Exists(Path.Combine(freshDir, "Boom.json")));
            Assert.True(loaded.Load());
            Assert.True(loaded.IsMiniMode);
            Assert.Equal(4.5, loaded.Effects.BassValue);
            Assert.Equal(RepeatMode.All, loaded.Player.RepeatMode);
            Assert.Contains("spring", loaded.Offer.PreviousCampaigns);
            // The saved file also carries the account API URL, and it matches the fixture server's
            // address.
            Assert.Equal(fixture.Server.BaseUrl, loaded.AppSettings.AccountApiUrl);
        }
        finally
        {
            ServiceProvider.SettingsDir = fixture.SettingsDir;
        }
    }

    [Fact]
    public void ProgramSettingsKeepTheFirstAcquisitionDate()
    {
        var program = new ProgramSettings();

        program.AquisitionDate = new DateTime(2024, 1, 1);
        // The second assignment is ignored, so the date stays 2024-01-01.
        program.AquisitionDate = new DateTime(2025, 1, 1);

        Assert.Equal(new DateTime(2024, 1, 1), program.AquisitionDate);
    }
}
