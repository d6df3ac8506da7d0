// Stand-in for the Gems back-end servers, not the servers themselves: starts StandInServer for
// one game id and key and serves until it is stopped.
using Renvetra.Gems.Stubs;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: GemsStandIn <gameId> <gameKey>");
    return 2;
}

var app = StandInServer.Start(args[0], args[1]);
Console.WriteLine("Gems stand-in servers are listening");
app.WaitForShutdown();
return 0;
