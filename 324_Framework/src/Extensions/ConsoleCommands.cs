/*
 * Looping background task that prompts on the console and reads one line per iteration; quit stops
 * the controller, and any other line is acknowledged.
 */
using Framework.Extensions;

namespace Framework.Extensions;

public class ConsoleCommands : LoopingBackgroundTaskExtension
{
    protected override Task BackgroundLoopIterationAsync(long Iteration, CancellationToken Token)
    {
        Console.Write("> ");
        var Command = Console.ReadLine();

        if (Command == null)
        {
            // Input has ended; idle until the loop is stopped.
            return Task.Delay(Timeout.Infinite, Token).ContinueWith(_ => { }, TaskScheduler.Default);
        }

        // The match is exact and case-sensitive, so only the bare word quit stops the controller.
        if (Command == "quit")
        {
            Controller?.Stop();
            return Task.CompletedTask;
        }

        Console.WriteLine("Command Accepted");
        Console.WriteLine();

        return Task.CompletedTask;
    }
}
