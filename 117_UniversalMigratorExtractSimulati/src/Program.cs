/*
 * Runs one simulation, seeded from the first argument or at random, then prints its span, seed and
 * a report.
 */
using UniversalMigrator.Extract.Simulation.AI;

int seed = args.Length > 0 ? int.Parse(args[0]) : Random.Shared.Next();
Game game = new Game(seed);

game.Run();

string began = game.StartedOn.ToString("M/d/yyyy");
string ended = game.Firm.Clock.Now.ToString("M/d/yyyy");
// 365.25 averages in leap years: 730 days gives 1.9986, printed as 2.0.
double years = game.Days / 365.25;

Console.WriteLine();
Console.WriteLine($"{game.Firm.Name} ran {game.Days} days, {years:0.0} years, {began} to {ended}, seed {seed}.");

Report.Print(game.Firm, game.StartedOn);
