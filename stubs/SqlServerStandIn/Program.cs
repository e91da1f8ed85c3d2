// Stand-in for SQL Server (not the real server): starts the TDS listener on 127.0.0.1 with the
// SQLite-backed engine. Usage:
//   dotnet run --project stubs/SqlServerStandIn -- [port] [dataDir] [database script.sql ...]
// Scripts given after a database name are run into that database first, batch by batch
// (batches are separated by lines holding only GO), as sqlcmd would run them.
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SqlServerStandIn;

int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
string dataDirectory = args.Length > 1 ? args[1] : "standin-data";

var engine = new SqlEngine(dataDirectory);
if (args.Length > 3)
{
    using var session = engine.Open(args[2]);
    foreach (var script in args.Skip(3))
        foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
            foreach (var result in session.Execute(batch, Array.Empty<Parameter>()))
                if (result is ErrorResult error)
                    throw error.Error;
    Console.WriteLine($"ran {args.Length - 3} script(s) into {args[2]}");
}

var stopped = new TaskCompletionSource();
void Stop(PosixSignalContext context)
{
    context.Cancel = true;
    stopped.TrySetResult();
}
using var interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Stop);
using var terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Stop);

using var server = new TdsServer(engine, port);
server.Start();
Console.WriteLine($"listening on 127.0.0.1:{server.Port}");
await stopped.Task;
