/*
 * Drives the Torvarel library from the command line and prints each result. It builds a
 * configuration from the account, profile and environment arguments, copies settings and a
 * session, and computes expiries. It then toggles modules through their manager, subscribes a
 * messenger listener and encodes values into JSON. Later steps reuse the account, the settings,
 * the module list and the expiry made earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torvarel.Core;
using Com.Torvarel.Core.Events;
using Com.Torvarel.Core.Messaging;
using Com.Torvarel.Core.Persistence;
using Com.Torvarel.Core.Settings;
using Com.Torvarel.Dispatcher;

// Usage: dotnet run --project example/Torvarel [account] [profile] [environment: DEV, QA or PROD]
var account = args.Length > 0 ? args[0] : "myparcel";
var profile = args.Length > 1 ? args[1] : "main";
var environment = args.Length > 2 ? args[2] : "PROD";

var config = new TorvarelConfig(new Android.App.Application(), account, profile, Com.Torvarel.Core.Environment.ValueOf(environment), "parcels");
config.LogLevel = LogLevel.ValueOf("INFO");
config.Options["region"] = "GB";
config.TimedEventTriggers = new List<IEventTrigger> { EventTrigger.Companion.ForEventName("track_start", "track_end", "tracking") };
Console.WriteLine($"config: {config.AccountName}/{config.ProfileName}/{config.Environment}, data source {config.DataSourceId}, log level {config.LogLevel}");
Console.WriteLine($"  options: {string.Join(", ", config.Options.OrderBy(o => o.Key).Select(o => o.Key + "=" + o.Value))}; timed events: {string.Join(", ", config.TimedEventTriggers.ToList().Select(t => t.EventName))}");
Console.WriteLine($"  directory: {config.TorvarelDirectory.Path}");

var settings = new LibrarySettings();
// Copy takes its values positionally; the fifth turns wifi only on and the sixth doubles the
// refresh interval, which the next line prints beside the originals.
var wifiOnly = settings.Copy(settings.CollectDispatcherEnabled, settings.TagManagementDispatcherEnabled, settings.Batching, settings.BatterySaver, true, settings.RefreshInterval * 2, false, settings.LogLevel);
Console.WriteLine($"settings: refresh {settings.RefreshInterval}, wifi only {settings.WifiOnly}; copy: refresh {wifiOnly.RefreshInterval}, wifi only {wifiOnly.WifiOnly}");

var session = new Session(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 0, 0, true);
// Keeps the id and start flag, passes the id plus 90 and one more event, and the print shows that
// 90-second gap from the id.
var later = session.Copy(session.Id, session.Id + 90, session.EventCount + 1, session.SessionStarted);
Console.WriteLine($"session {later.Id}: {later.EventCount} event(s), last at +{later.LastEventTime - later.Id}s, started {later.SessionStarted}");

long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
var expiry = Expiry.AfterDate(1, 2, 0, 0, now);
Console.WriteLine($"expiry after 1 day 2 hours: at {expiry.ExpiryTime()}, {expiry.TimeRemaining()}s left, expired {Expiry.IsExpired(expiry)}");
// A time a minute in the past and Expiry.Forever go through the same IsExpired check as the future
// expiry above.
Console.WriteLine($"expiry at now - 60: expired {Expiry.IsExpired(Expiry.AfterEpochTime(now - 60))}; forever expired {Expiry.IsExpired(Expiry.Forever)}");

var modules = new List<IModule> { new Module("tags"), new Module("consent") };
var manager = new ModuleManager(modules);
// Looks up one name that is in the list and one, audit, that is not.
Console.WriteLine($"modules: consent found {manager.GetModule("consent") != null}, audit found {manager.GetModule("audit") != null}, " +
    $"{manager.GetModulesForType(Java.Lang.Class.FromType(typeof(IModule))).Count} of type Module");
string ModuleStates() => string.Join(", ", modules.Select(m => m.Name + (m.Enabled ? " on" : " off")));
// Passes settings with DisableLibrary set, then the original settings, printing each module's
// Enabled flag after both calls.
manager.OnLibrarySettingsUpdated(new LibrarySettings { DisableLibrary = true });
Console.WriteLine($"  library disabled by its settings: {ModuleStates()}");
manager.OnLibrarySettingsUpdated(settings);
Console.WriteLine($"  enabled again: {ModuleStates()}");

var messenger = (MessengerService)Java.Lang.Class.FromType(typeof(MessengerService)).NewInstance();
messenger.Subscribe(new Listener());
Console.WriteLine("messenger: listener subscribed");

var json = new Org.Json.JSONStringer().Object();
#pragma warning disable CS0618
DispatchDefaultImpls.Encode(new Dispatch(), json, "account", account);
DispatchDefaultImpls.Encode(new Dispatch(), json, "expires", expiry.ExpiryTime());
DispatchDefaultImpls.Encode(new Dispatch(), json, "note", "line 1\n\tline 2");
#pragma warning restore CS0618
Console.WriteLine($"encoded: {json.EndObject()}");

/// <summary>
/// Enabled starts true, so every module prints on until the manager changes it.
/// </summary>
class Module : Java.Lang.Object, IModule
{
    public Module(string name) => Name = name;
    public string Name { get; }
    public bool Enabled { get; set; } = true;
}

/// <summary>
/// Listener and Dispatch add no members of their own.
/// </summary>
class Listener : Java.Lang.Object, IListener { }

class Dispatch : Java.Lang.Object, IDispatch { }
