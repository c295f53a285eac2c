// Stand-in for the Java classes com.torvarel.core.settings.LibrarySettings and Batching.
using com.torvarel.core;

namespace com.torvarel.core.settings
{
    public sealed class Batching
    {
    }

    public sealed class LibrarySettings
    {
        bool collectDispatcherEnabled, tagManagementDispatcherEnabled, batterySaver, wifiOnly, disableLibrary;
        Batching batching;
        int refreshInterval;
        LogLevel logLevel;

        // The values of the no-argument constructor.
        public LibrarySettings() : this(false, false, new Batching(), false, false, 15, false, LogLevel.ERROR) { }

        public LibrarySettings(bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, Batching batching, bool batterySaver,
            bool wifiOnly, int refreshInterval, bool disableLibrary, LogLevel logLevel)
        {
            this.collectDispatcherEnabled = collectDispatcherEnabled;
            this.tagManagementDispatcherEnabled = tagManagementDispatcherEnabled;
            this.batching = batching;
            this.batterySaver = batterySaver;
            this.wifiOnly = wifiOnly;
            this.refreshInterval = refreshInterval;
            this.disableLibrary = disableLibrary;
            this.logLevel = logLevel;
        }

        public Batching getBatching() => batching;
        public void setBatching(Batching value) => batching = value;
        public bool getBatterySaver() => batterySaver;
        public void setBatterySaver(bool value) => batterySaver = value;
        public bool getCollectDispatcherEnabled() => collectDispatcherEnabled;
        public void setCollectDispatcherEnabled(bool value) => collectDispatcherEnabled = value;
        public bool getDisableLibrary() => disableLibrary;
        public void setDisableLibrary(bool value) => disableLibrary = value;
        public LogLevel getLogLevel() => logLevel;
        public void setLogLevel(LogLevel value) => logLevel = value;
        public int getRefreshInterval() => refreshInterval;
        public void setRefreshInterval(int value) => refreshInterval = value;
        public bool getTagManagementDispatcherEnabled() => tagManagementDispatcherEnabled;
        public void setTagManagementDispatcherEnabled(bool value) => tagManagementDispatcherEnabled = value;
        public bool getWifiOnly() => wifiOnly;
        public void setWifiOnly(bool value) => wifiOnly = value;
        public bool component1() => collectDispatcherEnabled;
        public bool component2() => tagManagementDispatcherEnabled;
        public Batching component3() => batching;
        public bool component4() => batterySaver;
        public bool component5() => wifiOnly;
        public int component6() => refreshInterval;
        public bool component7() => disableLibrary;
        public LogLevel component8() => logLevel;

        public LibrarySettings copy(bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, Batching batching, bool batterySaver,
            bool wifiOnly, int refreshInterval, bool disableLibrary, LogLevel logLevel) =>
            new LibrarySettings(collectDispatcherEnabled, tagManagementDispatcherEnabled, batching, batterySaver, wifiOnly, refreshInterval, disableLibrary, logLevel);
    }
}
