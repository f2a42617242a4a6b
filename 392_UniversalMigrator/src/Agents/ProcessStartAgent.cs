/*
 * Runs an external program as an agent step and reports one result record. It checks that the
 * configured path exists, starts the process, awaits its exit, and then yields success, any caught
 * error, the process id and the path. Failures are logged and carried in the result rather than
 * thrown.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Framework;

namespace UniversalMigrator.Agents
{
    public abstract class ProcessStartAgent<TOptions, TArgs> : AgentBase<TOptions, TArgs> where TOptions : ProcessStartAgentOptions where TArgs : AgentBaseArgs
    {
        protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
        {
            bool Success = false;
            Exception Error = null;
            Counter<Type> TotalsByType = new();
            int Process_Id = 0;
            string ProcessPath = Options.Process_FullPath;
            try
            {
                if (!File.Exists(Options.Process_FullPath))
                {
                    AgentLogger.Error("Path does not exist");
                    throw new FileNotFoundException();
                }
                AgentLogger.Information("Starting Process: {Process} {Parameters}...", Options.Process_FullPath, Options.Process_Parameters.JoinSpace());
                System.Diagnostics.ProcessStartInfo Info = new();
                Info.FileName = Options.Process_FullPath;
                Info.ArgumentList.Add(Options.Process_Parameters);
                System.Diagnostics.Process Process = System.Diagnostics.Process.Start(Info);
                // Process.Start may return null, in which case the id stays 0.
                Process_Id = Process?.Id ?? 0;
                AgentLogger.Information("Waiting on Process to Complete...");
                // Cancelling Token makes the wait throw, and the catch below turns that into a
                // failed result instead of propagating it.
                await Process?.WaitForExitAsync(Token)!;
                AgentLogger.Information("Process exited");
                Success = true;
            }
            catch (Exception e)
            {
                AgentLogger.Error(e);
                Error = e;
            }
            // The yield sits outside the try because a C# iterator cannot yield inside a try that
            // has a catch clause. Exactly one result is produced whether or not the step
            // succeeded.
            yield return new ProcessStartAgentResults
            {
                Agent = Localizer.Localize(GetType()),
                Success = Success,
                Error = Error,
                TotalsByType = TotalsByType.ToImmutableDictionary(),
                ProcessId = Process_Id,
                ProcessPath = ProcessPath
            };
            yield break;
        }
    }
}
