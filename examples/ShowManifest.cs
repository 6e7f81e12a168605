/*
 * Loads the manifest named by the first argument, prints its policy and window state, and
 * re-serializes it.
 */
#:project ../src
#:property PublishAot=false
using System.Text.Json;
using GarlaTo.Host.Models;

var m = JsonSerializer.Deserialize<AppManifest>(File.ReadAllText(args[0]))!;
m.ManifestPath = args[0];
Console.WriteLine($"{m.DisplayName} {m.Version} {m.UpdatePolicy} {m.UpdateWindow?.IsNow()}");
Console.WriteLine(JsonSerializer.Serialize(m));
