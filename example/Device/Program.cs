// The phone: creates the app's MainApplication and starts its launcher activity (SplashScreen), as
// Android would, then prints the screen once the app is idle after each command read from stdin:
//   tap <id or visible text> | type <id> <text> | item <id> <n> | back | offline | online
//   js <interface>.<method> <argument>  (the page's script calling the app, e.g. a solved captcha)
//   install <package>  (installs another app, as from the store) | quit
// A link or another app the app opens comes to the front, over any opened before it; back returns
// through them to the app.
// The app talks to the API stand-in on 127.0.0.1:5080 (dotnet run --project stubs/ApiServer).
using System;
using System.IO;
using Android.Host;
using Plugin.Connectivity;
using QUAMELIN.MyParcelLive.Android;
using QUAMELIN.MyParcelLive.Android.Views;
using QUAMELIN.MyParcelLive.Core.Configuration;

var api = Environment.GetEnvironmentVariable("MYPARCELLIVE_API") ?? "http://127.0.0.1:5080/";
AppConfig.ApiBaseUrl = api + "api/";
AppConfig.ReachabilityProbeUrl = api;

// The app keeps its data in $HOME/Documents, which .NET reports only when the folder exists.
Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));

Device.Start(typeof(MainApplication), typeof(SplashScreen));
var shown = Screen.Describe();
Console.Write(shown);

// Input comes from its own thread; the UI thread keeps running while the user reads the screen.
var input = new System.Collections.Concurrent.BlockingCollection<string>();
new System.Threading.Thread(() =>
{
    string read;
    while ((read = Console.ReadLine()) != null)
        input.Add(read);
    input.CompleteAdding();
}) { IsBackground = true }.Start();

while (!Device.IsClosed && !input.IsCompleted)
{
    if (!input.TryTake(out var line, 20))
    {
        // The display also follows what the app does on its own (timers, late replies).
        if (UiThread.Current.RunUntilIdle(50) && Screen.Describe() != shown)
        {
            UiThread.Current.RunUntilIdle();
            Console.Write(shown = Screen.Describe());
        }
        continue;
    }
    var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0)
        continue;
    try
    {
        switch (parts[0])
        {
            case "tap":
                Device.Tap(line.Trim().Substring(4).Trim());
                break;
            case "type":
                Device.Type(parts[1], parts.Length > 2 ? parts[2] : string.Empty);
                break;
            case "item":
                Device.Item(parts[1], int.Parse(parts[2]));
                break;
            case "back":
                Device.Back();
                break;
            case "offline":
            case "online":
                ((ConnectivityImplementation)CrossConnectivity.Current).IsConnected = parts[0] == "online";
                break;
            case "install":
                Device.InstalledPackages.Add(parts[1]);
                break;
            case "js":
                var call = parts[1].Split('.', 2);
                Device.Script(call[0], call[1], parts.Length > 2 ? parts[2] : null);
                break;
            case "quit":
                return;
            default:
                Console.WriteLine("commands: tap <id or text> | type <id> <text> | item <id> <n> | back | offline | online | js <interface>.<method> <arg> | install <package> | quit");
                continue;
        }
    }
    catch (Exception exception) when (exception is DeviceInputException || exception is IndexOutOfRangeException || exception is FormatException)
    {
        Console.WriteLine($"! {exception.Message}");
        continue;
    }
    UiThread.Current.RunUntilIdle();
    Console.Write(shown = Screen.Describe());
}
