// The host: builds the scene named on the command line, then reads commands from standard input, one a line.
using System;

if (args.Length != 1 || !Host.Open(args[0]))
{
	Console.Error.WriteLine("usage: dotnet run --project example -- \"<scene>\"; scenes: " + string.Join(", ", Scenes.Names));
	return 1;
}
string line;
while ((line = Console.ReadLine()) != null)
{
	string answer = Host.Execute(line);
	if (answer.Length > 0)
		Console.WriteLine(answer);
}
return 0;
