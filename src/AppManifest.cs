/*
 * Models one application's update manifest for JSON binding, with defaults for absent fields.
 * UpdateWindow.IsNow checks local time against Start and End, which are parsed on every call, and
 * treats a start later than the end as a window spanning midnight.
 */
using System;
using System.Text.Json.Serialization;

namespace GarlaTo.Host.Models;

public sealed class AppManifest
{
    public string Id              { get; set; } = "";
    public string DisplayName     { get; set; } = "";
    public string Version         { get; set; } = "0.0.0";
    public string CheckUrl        { get; set; } = "";
    public string DownloadUrl     { get; set; } = "";
    public string ExePath         { get; set; } = "";
    public string InstallArgs     { get; set; } = "/qn";
    public string[] PreserveFiles { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Serialized as the enum name, such as "Windowed", rather than its number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public UpdatePolicy UpdatePolicy { get; set; } = UpdatePolicy.Optional;

    public UpdateWindow? UpdateWindow { get; set; }

    public bool WatchdogEnabled { get; set; } = false;

    /// <summary>Путь к манифесту на диске (НЕ сериализуется).</summary>
    [JsonIgnore]
    public string? ManifestPath { get; set; }
}

public sealed class UpdateWindow
{
    public string Start { get; set; } = "00:00";
    public string End   { get; set; } = "23:59";

    public bool IsNow()
    {
        var now   = TimeOnly.FromDateTime(DateTime.Now);
        var start = TimeOnly.Parse(Start);
        var end   = TimeOnly.Parse(End);
        // Both bounds are inclusive: with 22:00 to 02:00, 23:30 and 01:00 match but 12:00 does
        // not.
        return start <= end ? now >= start && now <= end
                            : now >= start || now <= end; // переход через полночь
    }
}
