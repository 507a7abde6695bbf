// Stand-in for the Silverlight plug-in, run from a console: dotnet run --project stubs/Host [-- PAGE] < commands
using System;

var plugin = new Host.Plugin(args.Length > 0 ? args[0] : null);
try
{
    for (string line; (line = Console.ReadLine()) != null; ) plugin.Run(line);
}
catch (Exception ex)
{
    Console.Error.WriteLine(ex);
    return 1;
}
Console.Write(plugin.End());
return 0;
