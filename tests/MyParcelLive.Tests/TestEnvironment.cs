using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyParcelLive.Tests
{
    /// <summary>
    /// The app keeps its databases, settings and secure storage in $HOME/Documents, behind static
    /// state; each test run gets a home of its own and the tests run one at a time.
    /// </summary>
    internal static class TestEnvironment
    {
        [ModuleInitializer]
        internal static void Initialize()
        {
            var home = Path.Combine(Path.GetTempPath(), "myparcellive-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
            SQLitePCL.Batteries_V2.Init();
        }
    }
}
