// Stand-in for the Java classes com.torvarel.core.TorvarelConfig, Environment, LogLevel, Session, Modules and ModuleManager.
using System.Linq;
using java.util;
using Java.Interop;

namespace com.torvarel.core
{
    public sealed class Environment : java.lang.Enum
    {
        public static readonly Environment DEV = new Environment("DEV"), QA = new Environment("QA"), PROD = new Environment("PROD");

        Environment(string name) : base(name)
        {
        }

        public static Environment valueOf(string name) => ValueOf<Environment>(name);
    }

    public sealed class LogLevel : java.lang.Enum
    {
        public static readonly LogLevel DEBUG = new LogLevel("DEBUG"), INFO = new LogLevel("INFO"), WARN = new LogLevel("WARN"),
            ERROR = new LogLevel("ERROR"), SILENT = new LogLevel("SILENT");

        LogLevel(string name) : base(name)
        {
        }

        public static LogLevel valueOf(string name) => ValueOf<LogLevel>(name);
    }

    // Holds what it is given; the sets, lists and map are the config's own, read and changed in place.
    public sealed class TorvarelConfig
    {
        readonly object application;
        readonly string accountName, profileName;
        readonly Environment environment;
        readonly Set collectors, dispatchers, modules, validators = new LinkedHashSet();
        readonly Map options = new HashMap();
        readonly List events = new ArrayList();
        List timedEventTriggers = new ArrayList();
        string dataSourceId, existingVisitorId, overrideLibrarySettingsUrl;
        bool deepLinkTrackingEnabled, qrTraceEnabled, useRemoteLibrarySettings;
        LogLevel logLevel;
        settings.LibrarySettings overrideDefaultLibrarySettings;

        public TorvarelConfig(object application, string accountName, string profileName, Environment environment)
            : this(application, accountName, profileName, environment, null) { }

        public TorvarelConfig(object application, string accountName, string profileName, Environment environment, string dataSourceId)
            : this(application, accountName, profileName, environment, dataSourceId, new LinkedHashSet()) { }

        public TorvarelConfig(object application, string accountName, string profileName, Environment environment, string dataSourceId, Set collectors)
            : this(application, accountName, profileName, environment, dataSourceId, collectors, new LinkedHashSet()) { }

        public TorvarelConfig(object application, string accountName, string profileName, Environment environment, string dataSourceId, Set collectors, Set dispatchers)
            : this(application, accountName, profileName, environment, dataSourceId, collectors, dispatchers, new LinkedHashSet()) { }

        public TorvarelConfig(object application, string accountName, string profileName, Environment environment, string dataSourceId, Set collectors, Set dispatchers, Set modules)
        {
            this.application = application;
            this.accountName = accountName;
            this.profileName = profileName;
            this.environment = environment;
            this.dataSourceId = dataSourceId;
            this.collectors = collectors;
            this.dispatchers = dispatchers;
            this.modules = modules;
        }

        public string getAccountName() => accountName;
        public object getApplication() => application;
        public Set getCollectors() => collectors;
        public string getDataSourceId() => dataSourceId;
        public void setDataSourceId(string value) => dataSourceId = value;
        public bool getDeepLinkTrackingEnabled() => deepLinkTrackingEnabled;
        public void setDeepLinkTrackingEnabled(bool value) => deepLinkTrackingEnabled = value;
        public Set getDispatchers() => dispatchers;
        public Environment getEnvironment() => environment;
        public List getEvents() => events;
        public string getExistingVisitorId() => existingVisitorId;
        public void setExistingVisitorId(string value) => existingVisitorId = value;
        public LogLevel getLogLevel() => logLevel;
        public void setLogLevel(LogLevel value) => logLevel = value;
        public Set getModules() => modules;
        public Map getOptions() => options;
        public settings.LibrarySettings getOverrideDefaultLibrarySettings() => overrideDefaultLibrarySettings;
        public void setOverrideDefaultLibrarySettings(settings.LibrarySettings value) => overrideDefaultLibrarySettings = value;
        public string getOverrideLibrarySettingsUrl() => overrideLibrarySettingsUrl;
        public void setOverrideLibrarySettingsUrl(string value) => overrideLibrarySettingsUrl = value;
        public string getProfileName() => profileName;
        public bool getQrTraceEnabled() => qrTraceEnabled;
        public void setQrTraceEnabled(bool value) => qrTraceEnabled = value;
        public List getTimedEventTriggers() => timedEventTriggers;
        public void setTimedEventTriggers(List value) => timedEventTriggers = value;
        public bool getUseRemoteLibrarySettings() => useRemoteLibrarySettings;
        public void setUseRemoteLibrarySettings(bool value) => useRemoteLibrarySettings = value;
        public Set getValidators() => validators;

        // The library's files for this account, profile and environment, under the app's documents folder.
        public java.io.File getTorvarelDirectory() => new java.io.File(System.IO.Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "torvarel", $"{accountName}.{profileName}.{environment}"));
    }

    public sealed class Session
    {
        readonly long id;
        long lastEventTime;
        int eventCount;
        bool sessionStarted;

        public Session(long id, long lastEventTime, int eventCount, bool sessionStarted)
        {
            this.id = id;
            this.lastEventTime = lastEventTime;
            this.eventCount = eventCount;
            this.sessionStarted = sessionStarted;
        }

        public long getId() => id;
        public long getLastEventTime() => lastEventTime;
        public void setLastEventTime(long value) => lastEventTime = value;
        public int getEventCount() => eventCount;
        public void setEventCount(int value) => eventCount = value;
        public bool getSessionStarted() => sessionStarted;
        public void setSessionStarted(bool value) => sessionStarted = value;
        public long component1() => id;
        public long component2() => lastEventTime;
        public int component3() => eventCount;
        public bool component4() => sessionStarted;
        public Session copy(long id, long lastEventTime, int eventCount, bool sessionStarted) => new Session(id, lastEventTime, eventCount, sessionStarted);
    }

    public sealed class Modules
    {
        public static readonly Modules INSTANCE = new Modules();
    }

    // Looks its modules up by name (each module's getName) and by Java type. As the listener of library-settings
    // updates, it turns every module off while the settings disable the library, and on again when they don't.
    public class ModuleManager
    {
        readonly List modules;

        public ModuleManager(List moduleList)
        {
            modules = new ArrayList(moduleList);
        }

        static string NameOf(object module) => (string)JniVM.Call(module, "getName", "()Ljava/lang/String;");

        public Map getAllModules()
        {
            var all = new HashMap();
            foreach (var module in modules)
                all[NameOf(module)] = module;
            return all;
        }

        public object getModule(java.lang.Class clazz) => modules.FirstOrDefault(clazz.isInstance);

        public object getModule(string name) => modules.FirstOrDefault(m => NameOf(m) == name);

        public Set getModulesForType(java.lang.Class clazz) => new LinkedHashSet(modules.Where(clazz.isInstance));

        public void onLibrarySettingsUpdated(settings.LibrarySettings librarySettings)
        {
            foreach (var module in modules)
                JniVM.Call(module, "setEnabled", "(Z)V", !librarySettings.getDisableLibrary());
        }
    }
}
