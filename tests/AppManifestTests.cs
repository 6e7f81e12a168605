/*
 * Checks how AppManifest goes through System.Text.Json: omitted fields get defaults, the policy is
 * stored by name, the path field is kept out of JSON both ways, and an update window reports
 * whether the current time falls inside it.
 */
using System;
using System.Text.Json;
using GarlaTo.Host.Models;
using Xunit;

namespace GarlaTo.Host.Models.Tests;

public class AppManifestTests
{
    [Fact]
    public void LoadsAndSavesByPolicyName()
    {
        var m = JsonSerializer.Deserialize<AppManifest>(
            """{"Id":"app","UpdatePolicy":"Windowed","UpdateWindow":{"Start":"22:00","End":"06:00"},"ManifestPath":"x"}""")!;

        Assert.Equal("app", m.Id);
        Assert.Equal("0.0.0", m.Version);
        Assert.Equal("/qn", m.InstallArgs);
        Assert.Empty(m.PreserveFiles);
        Assert.Equal(UpdatePolicy.Windowed, m.UpdatePolicy);
        Assert.Equal("22:00", m.UpdateWindow!.Start);
        // The JSON supplies "x", yet ManifestPath stays null, so it is not read from JSON.
        Assert.Null(m.ManifestPath);

        m.ManifestPath = "app.json";
        var json = JsonSerializer.Serialize(m);
        Assert.Contains("\"UpdatePolicy\":\"Windowed\"", json);
        Assert.DoesNotContain("ManifestPath", json);
    }

    [Fact]
    public void RefusesUnknownPolicy() =>
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<AppManifest>("""{"UpdatePolicy":"Sometimes"}"""));

    // Окна от текущего часа: без перехода через полночь и с ним, открытые и закрытые
    [Theory]
    [InlineData(-1, 1, true)]
    [InlineData(1, 2, false)]
    [InlineData(-1, -2, true)]
    [InlineData(1, -1, false)]
    public void TellsWhetherWindowIsOpen(int startHours, int endHours, bool open)
    {
        var now = DateTime.Now;
        // With offsets (-1, -2), End is an hour before Start, so the window runs past midnight and
        // still holds now; (1, -1) runs past midnight but leaves now out.
        var window = new UpdateWindow
        {
            Start = now.AddHours(startHours).ToString("HH:mm"),
            End   = now.AddHours(endHours).ToString("HH:mm")
        };
        Assert.Equal(open, window.IsNow());
    }
}
