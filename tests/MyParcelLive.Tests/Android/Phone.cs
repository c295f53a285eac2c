using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MyParcelLive.ApiServer;
using Xunit;

namespace MyParcelLive.Tests.Droid
{
    /// <summary>
    /// The app on the device (example/Device), each phone in a process and home of its own, talking
    /// to the API stand-in run in the test. Commands go in as a user types them; the screens it
    /// prints come back.
    /// </summary>
    internal sealed class Phone : IDisposable
    {
        /// <summary>
        /// A server of the phones' own, apart from the core tests' one, so that their users don't meet.
        /// </summary>
        private static readonly Lazy<string> ServerUrl =
            new Lazy<string>(() => ApiServer.ApiServer.Start("http://127.0.0.1:0").Urls.First());

        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();
        private int _read;

        public Phone(string home = null)
        {
            Home = home ?? Directory.CreateTempSubdirectory("myparcelLive-phone-").FullName;
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Device.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.Environment["HOME"] = Home;
            start.Environment["MYPARCELLIVE_API"] = ServerUrl.Value + "/";
            _process = Process.Start(start);
            _process.OutputDataReceived += (s, e) => { lock (_lines) { if (e.Data != null) _lines.Add(e.Data); Monitor.PulseAll(_lines); } };
            _process.ErrorDataReceived += (s, e) => { lock (_lines) { if (e.Data != null) _lines.Add("stderr: " + e.Data); Monitor.PulseAll(_lines); } };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public string Home { get; }

        /// <summary>
        /// From a first start to the tab screen with cookie consent answered, under the terms popup.
        /// </summary>
        public static Phone StartPastConsent()
        {
            var phone = new Phone();
            phone.WaitFor("continueButton");
            phone.Do("tap Continue").WaitFor("onboarding_get_started");
            phone.Do("tap Get started").WaitFor("AddMoreButton");
            phone.Do("tap Accept all").WaitFor("terms_popup_accept");
            return phone;
        }

        /// <summary>
        /// From a first start to the track tab with the cookies and terms accepted and the service
        /// alert read.
        /// </summary>
        public static Phone StartOnTrackTab()
        {
            var phone = StartPastConsent();
            phone.Do("tap terms_popup_accept").WaitFor("service_alert_ok");
            phone.Do("tap service_alert_ok");
            return phone;
        }

        /// <summary>
        /// Types a device command: tap, type, item, back, offline, online, js, install.
        /// </summary>
        public Phone Do(string command)
        {
            _process.StandardInput.WriteLine(command);
            return this;
        }

        /// <summary>
        /// Waits for the screen to show the text, and returns what the device printed up to it.
        /// </summary>
        public string WaitFor(string text, int timeoutMs = 20000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (_lines)
            {
                while (true)
                {
                    var index = _lines.FindIndex(_read, l => l.Contains(text));
                    if (index >= 0)
                    {
                        var seen = string.Join("\n", _lines.Skip(_read).Take(index - _read + 1));
                        _read = index + 1;
                        return seen;
                    }
                    var left = deadline - DateTime.UtcNow;
                    Assert.False(left <= TimeSpan.Zero || _process.HasExited && _lines.Count == _read,
                        $"The screen never showed '{text}'. The device printed:\n{string.Join("\n", _lines.Skip(_read))}");
                    Monitor.Wait(_lines, left > TimeSpan.Zero ? left : TimeSpan.Zero);
                }
            }
        }

        /// <summary>
        /// Everything printed since the last wait, once the device has been quiet for a moment.
        /// </summary>
        public string Settle(int quietMs = 1500)
        {
            int count;
            do
            {
                lock (_lines)
                    count = _lines.Count;
                Thread.Sleep(quietMs);
            }
            while (_lines.Count != count);
            lock (_lines)
            {
                var seen = string.Join("\n", _lines.Skip(_read));
                _read = _lines.Count;
                return seen;
            }
        }

        public bool HasExited(int timeoutMs = 10000) => _process.WaitForExit(timeoutMs);

        /// <summary>
        /// The last PIN the service sent by text to the number.
        /// </summary>
        public static Task<string> PinSentToAsync(string phoneNumber) => TestApp.PinSentToAsync(phoneNumber, ServerUrl.Value);

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.StandardInput.WriteLine("quit");
                if (!_process.WaitForExit(5000))
                    _process.Kill();
            }
            _process.Dispose();
        }
    }
}
