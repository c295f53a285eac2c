// Stand-in for the delivery-service API: starts it, by default on http://127.0.0.1:5080.
using MyParcelLive.ApiServer;

var app = ApiServer.Create(args);
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine($"API stand-in listening on {string.Join(", ", app.Urls)}"));
app.Run();
