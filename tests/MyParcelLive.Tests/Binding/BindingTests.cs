/*
 * Exercises the .NET bindings of the Com.Torvarel library directly, with no app running. Each test
 * builds its own config, settings, session, expiry, module manager or JSON writer and checks that
 * values go in and come back through the binding as given. The nested Module, Carrier, Collector
 * and Hit classes are minimal implementations of the library's interfaces. They derive from
 * Java.Lang.Object because binding interfaces are implemented by Java-peer classes. No state is
 * shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torvarel.Core;
using Com.Torvarel.Core.Collection;
using Com.Torvarel.Core.Events;
using Com.Torvarel.Core.Persistence;
using Com.Torvarel.Core.Settings;
using Com.Torvarel.Dispatcher;
using Xunit;

namespace MyParcelLive.Tests.Binding
{
    public class BindingTests
    {
        private class Module : Java.Lang.Object, IModule
        {
            public Module(string name) => Name = name;
            public string Name { get; }
            public bool Enabled { get; set; }
        }

        /// <summary>
        /// Only this class also implements IConnectivityData, so lookups by that interface find it
        /// and not a plain Module. Its Carrier property is implemented explicitly because C#
        /// forbids a member named like its enclosing class.
        /// </summary>
        private class Carrier : Module, IConnectivityData
        {
            public Carrier(string name) : base(name) { }
            string IConnectivityData.Carrier => "Post";
            public string CarrierIso => "gb";
            public string CarrierMcc => "234";
            public string CarrierMnc => "10";
            public Java.Lang.Object Collect(Kotlin.Coroutines.IContinuation p0) => null;
        }

        /// <summary>
        /// These have no members of their own. They exist only to be added to a collection and to
        /// serve as the dispatch passed to the encode helpers.
        /// </summary>
        private class Collector : Java.Lang.Object, ICollectorFactory { }

        private class Hit : Java.Lang.Object, IDispatch { }

        [Fact]
        public void A_config_holds_what_it_is_given_and_its_options()
        {
            var application = new Android.App.Application();
            // Environment.ValueOf parses an enum constant by name, and "QA" is one of them.
            var config = new TorvarelConfig(application, "acct", "main", Com.Torvarel.Core.Environment.ValueOf("QA"), "ds1");
            config.LogLevel = LogLevel.ValueOf("WARN");
            config.QrTraceEnabled = true;
            config.Options["channel"] = "app";
            config.OverrideDefaultLibrarySettings = new LibrarySettings { RefreshInterval = 30 };
            config.Collectors.Add(new Collector());

            Assert.Same(application, config.Application);
            // All seven values are checked in one tuple. DeepLinkTrackingEnabled is never set, so
            // its default is expected to be false.
            Assert.Equal(("acct", "main", "QA", "ds1", "WARN", true, false), (config.AccountName, config.ProfileName, config.Environment.ToString(),
                config.DataSourceId, config.LogLevel.ToString(), config.QrTraceEnabled, config.DeepLinkTrackingEnabled));
            Assert.Equal("app", config.Options["channel"].ToString());
            Assert.Equal("channel", config.Options.ToList().Single().Key);
            Assert.Single(config.Collectors.ToList());
            Assert.Equal(30, config.OverrideDefaultLibrarySettings.RefreshInterval);
            // The library's directory name is built from the account, the profile and the
            // environment, joined by dots.
            Assert.EndsWith("acct.main.QA", config.TorvarelDirectory.Path);
            // A name that is not an environment constant makes ValueOf throw.
            Assert.Throws<ArgumentException>(() => Com.Torvarel.Core.Environment.ValueOf("STAGING"));
        }

        [Fact]
        public void Settings_and_sessions_copy_with_the_values_given()
        {
            // ComponentN reads the Nth constructor value, as Kotlin data classes define it. In
            // copy, the first value is false, the fourth true, the sixth 60 and the eighth the
            // INFO level.
            var settings = new LibrarySettings(true, false, null, false, true, 10, false, LogLevel.ValueOf("INFO"));
            var copy = settings.Copy(false, false, null, true, true, 60, false, settings.LogLevel);
            var session = new Session(7, 1000, 2, true);
            // Copying changes only the new session. The original keeps 1000 and 2, as checked at
            // the end.
            var next = session.Copy(session.Id, 2000, session.EventCount + 1, false);

            Assert.Equal((true, 10), (settings.CollectDispatcherEnabled, settings.RefreshInterval));
            Assert.Equal((false, true, 60, "INFO"), (copy.Component1(), copy.Component4(), copy.Component6(), copy.Component8().ToString()));
            Assert.Equal((7L, 2000L, 3, false), (next.Component1(), next.LastEventTime, next.Component3(), next.SessionStarted));
            Assert.Equal((1000L, 2), (session.LastEventTime, session.EventCount));
        }

        [Fact]
        public void Expiry_times_come_from_the_inputs_and_the_clock()
        {
            // The same now is passed to every factory, so expected expiry times are exact sums.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // One in the hours slot gives now + 3600 seconds. Two days gives now + 172800.
            var inAnHour = Expiry.AfterDate(0, 1, 0, 0, now);
            var inTwoDays = Expiry.CompanionInstance.AfterTimeUnit(2, Java.Util.Concurrent.TimeUnit.Days, now);

            Assert.Equal(now + 3600, inAnHour.ExpiryTime());
            // TimeRemaining reads the clock again, so the range allows up to two seconds to pass.
            Assert.InRange(inAnHour.TimeRemaining(), 3598, 3600);
            Assert.Equal(now + 2 * 86400, inTwoDays.ExpiryTime());
            Assert.False(Expiry.IsExpired(inAnHour));
            // An epoch time one second in the past already counts as expired.
            Assert.True(Expiry.IsExpired(Expiry.AfterEpochTime(now - 1)));
            Assert.False(Expiry.IsExpired(Expiry.Forever));
            // FromLongValue maps the session sentinel value back to the same shared instance.
            Assert.Same(Expiry.Session, Expiry.FromLongValue(Expiry.Session.ExpiryTime()));
        }

        [Fact]
        public void The_module_manager_finds_modules_by_name_and_type()
        {
            var tags = new Module("tags");
            var carrier = new Carrier("carrier");
            var manager = new ModuleManager(new List<IModule> { tags, carrier });

            Assert.Same(tags, manager.GetModule("tags"));
            Assert.Null(manager.GetModule("missing"));
            // Looking up by the Java class of an interface returns the module that implements it.
            Assert.Same(carrier, manager.GetModule(Java.Lang.Class.FromType(typeof(IConnectivityData))));
            Assert.Equal(new object[] { carrier }, manager.GetModulesForType(Java.Lang.Class.FromType(typeof(IConnectivityData))).Cast<object>());
            // Both modules implement IModule, so a search by that type returns both of them.
            Assert.Equal(2, manager.GetModulesForType(Java.Lang.Class.FromType(typeof(IModule))).Count);
        }

        [Fact]
        public void Settings_that_disable_the_library_turn_its_modules_off_until_they_enable_it()
        {
            var tags = new Module("tags") { Enabled = true };
            var carrier = new Carrier("carrier") { Enabled = true };
            var manager = new ModuleManager(new List<IModule> { tags, carrier });

            // Settings with DisableLibrary switch every module off. Default settings passed
            // afterwards switch them back on.
            manager.OnLibrarySettingsUpdated(new LibrarySettings { DisableLibrary = true });
            Assert.Equal((false, false), (tags.Enabled, carrier.Enabled));

            manager.OnLibrarySettingsUpdated(new LibrarySettings());
            Assert.Equal((true, true), (tags.Enabled, carrier.Enabled));
        }

        [Fact]
        public void Event_triggers_are_made_by_name_and_kept_as_timed_event_triggers()
        {
            var config = new TorvarelConfig(new Android.App.Application(), "acct", "main", Com.Torvarel.Core.Environment.ValueOf("DEV"));
            // The third argument becomes the trigger's event name. The first two are the start and
            // end event names.
            var trigger = EventTrigger.Companion.ForEventName("checkout_start", "checkout_end", "checkout");

            config.TimedEventTriggers = new List<IEventTrigger> { trigger };

            Assert.Equal("checkout", trigger.EventName);
            Assert.Equal(new[] { "checkout" }, config.TimedEventTriggers.ToList().Select(t => t.EventName));
        }

        [Fact]
        public void The_encode_helpers_write_keys_and_values_as_json()
        {
            // The stringer has an object opened before any key is written, and EndObject closes
            // it.
            var json = new Org.Json.JSONStringer().Object();
            var hit = new Hit();
#pragma warning disable CS0618
            DispatchDefaultImpls.Encode(hit, json, "screen", "home");
            DispatchDefaultImpls.Encode(hit, json, "count", 3);
            // EncodeString writes the number 42 as the string "42", while Encode keeps 3 as a
            // number.
            DispatchDefaultImpls.EncodeString(hit, json, "id", 42);
            DispatchDefaultImpls.Encode(hit, json, "a\nb", "t\tx\u0001");
#pragma warning restore CS0618

            // Keys come out in the order written. The newline, the tab and the control character
            // are escaped in both keys and values.
            Assert.Equal("{\"screen\":\"home\",\"count\":3,\"id\":\"42\",\"a\\nb\":\"t\\tx\\u0001\"}", json.EndObject().ToString());
        }
    }
}
