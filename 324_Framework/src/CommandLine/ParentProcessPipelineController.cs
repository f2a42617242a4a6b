/*
 * Background task that stops the controller once the parent process named by the ParentProcessId
 * argument exits. With no positive ID it stops at once while StopOnMissingProcess is true, its
 * default. Lookup errors, wait errors and cancellation are logged, and the controller is stopped
 * after them as well.
 */
using Framework.Extensions;
using System.Diagnostics;

namespace Framework.CommandLine;

public class ParentProcessPipelineController : BackgroundTaskExtension
{
    protected bool StopOnMissingProcess { get; private set; } = true;

    public required CommandLineArguments ProgramArguments { protected get; init; }


    protected override async Task BackgroundTaskAsync(CancellationToken Token)
    {
        var ParentProcessId = ParentProcessCommandLineArgumentSetParser.StaticParse(ProgramArguments.Values).ParentProcessId;

        if (ParentProcessId > 0 || StopOnMissingProcess)
        {
            if (ParentProcessId > 0)
            {
                try
                {
                    await Process.GetProcessById(ParentProcessId).WaitForExitAsync(Token);
                }
                catch (Exception E)
                {
                    Logger?.Error(E);
                }
            }

            Controller?.Stop();
        }
    }
}
