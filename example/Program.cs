/*
 * Reads command-line options into GameOptions and rejects any unknown one with a usage line and
 * exit code 2. It then runs the host: one frame, the first screen, and one command per input line
 * until the game quits, input ends or a line reads quit.
 */
using System;
using System.Globalization;

// Starts the game on the engine stand-in: options, then one command a line from standard input.
var options = new GameOptions();
for (int i = 0; i < args.Length; i++)
{
    // Consumes the option's value by advancing i; an option given last with no value throws.
    string Next() => args[++i];
    switch (args[i])
    {
        case "--seed": options.seed = int.Parse(Next(), CultureInfo.InvariantCulture); break;
        case "--prefs": options.prefs = Next(); break;
        case "--difficulty": options.difficulty = int.Parse(Next(), CultureInfo.InvariantCulture); break;
        case "--skin": options.playerSkin = int.Parse(Next(), CultureInfo.InvariantCulture); break;
        case "--control-scheme": options.controlScheme = int.Parse(Next(), CultureInfo.InvariantCulture); break;
        case "--demo": options.demoMode = true; break;
        case "--god": options.godMode = true; break;
        default:
            Console.Error.WriteLine("options: --seed N --prefs FILE --difficulty 1-3 --skin 1-7 --control-scheme 1-2 --demo --god");
            return 2;
    }
}
var game = new GameHost(options);
game.Frame();
Console.WriteLine(game.Screen());
string line;
while (!game.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var output = game.Command(line);
    if (output != null) Console.WriteLine(output);
}
if (game.Quit) Console.WriteLine("the game quit");
return 0;
