// The start: plays the Unity host's part for the game in src/ (see README.md).
// dotnet run --project example -- [WIDTH HEIGHT ENEMIES]
using System;
using System.Linq;

int[] numbers = args.Select(int.Parse).ToArray();
Host.Begin(numbers.Length >= 2 ? numbers : null, numbers.Length >= 3 ? numbers[2] : 3);
Console.WriteLine(Host.Status());
for(string line; (line = Console.ReadLine()) != null;){
	Host.Command(line);
}
