using System.ComponentModel;
using Xunit;

namespace Foundation.Core.Tests.Api;

[Collection("Api")]
public class SettingsTests(ApiFixture fixture)
{
    [Fact]
    public void DefaultSettingsAreSavedToAndLoadedFromTheirJsonFile()
    {
        var settings = Settings.Default;
        settings.IsMiniMode = true;
        settings.Effects.BassValue = 4.5;
        settings.Player.RepeatMode = RepeatMode.All;
        settings.Offer.PreviousCampaigns.Add("spring");

        Assert.True(settings.Save());
        settings.IsMiniMode = false;
        settings.Effects.BassValue = 0;
        settings.Player.RepeatMode = RepeatMode.None;

        Assert.True(File.Exists(Path.Combine(fixture.SettingsDir, "Boom.json")));
        Assert.True(settings.Load());
        Assert.True(settings.IsMiniMode);
        Assert.Equal(4.5, settings.Effects.BassValue);
        Assert.Equal(RepeatMode.All, settings.Player.RepeatMode);
        Assert.Contains("spring", settings.Offer.PreviousCampaigns);
        Assert.Equal(fixture.Server.BaseUrl, settings.AppSettings.AccountApiUrl);
    }

    [Fact]
    public void PropertyStoreNotifiesChangesAndKeepsDefaults()
    {
        var radio = new RadioSettings();
        var changed = new List<string>();
        radio.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        Assert.Equal(-1, radio.RadioOptionsSelectedIndex);
        radio.IsRadioPlaying = true;

        Assert.True(radio.IsRadioPlaying);
        Assert.Equal(["IsRadioPlaying"], changed);
    }

    [Fact]
    public void ProgramSettingsKeepTheFirstAcquisitionDate()
    {
        var program = new ProgramSettings();

        program.AquisitionDate = new DateTime(2024, 1, 1);
        program.AquisitionDate = new DateTime(2025, 1, 1);

        Assert.Equal(new DateTime(2024, 1, 1), program.AquisitionDate);
    }

    [Fact]
    public void SystemInfoKeepsItsDefaultsWithoutWmi()
    {
        var wmi = Settings.Default.WMIProperties;

        wmi.UpdateDriverVersion();

        Assert.Equal(new Version(0, 0, 0, 0), wmi.DriverVersion);
    }
}
