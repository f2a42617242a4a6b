/*
 * Runs a subclass's long-lived work on the thread pool, tied to the pipeline controller's
 * cancellation token. StartAsync links a fresh token source to that token, launches the work and
 * returns at once, so starting never waits for the work. StopAsync cancels the source and then
 * waits for the work to end, discarding any exception.
 */
namespace Framework.Extensions;

public abstract class BackgroundTaskExtension
    : Extension
{
    protected abstract Task BackgroundTaskAsync(CancellationToken Token);

    #region Required Properties

    public required PipelineControllerExtension Controller { protected get; init; }

    #endregion

    /// <summary>
    /// Assigned only in StartAsync and null until then, which is why StopAsync checks it before
    /// cancelling.
    /// </summary>
    private SafeCancellationTokenSource ExtensionTokenSource { get; set; } = default!;
    private Task? Task { get; set; }
    
    protected override Task StartAsync()
    {
        var linkedTokens = new CancellationToken?[]
        {
            this.Controller?.Token
        }.ToArray();
        
        this.ExtensionTokenSource = SafeCancellationTokenSources.CreateLinkedTokenSource(linkedTokens);
        var token = ((ICancellationTokenSource)this.ExtensionTokenSource).Token;
        
        this.Logger?.Information("{v1}: Starting Background Task", this.GetType());

        this.Task = Task.Run(() =>
        {
            return this.StartBackgroundTaskAsync(token);
        });

        return Task.CompletedTask;
    }

    protected override async Task StopAsync()
    {
        if (this.ExtensionTokenSource is not null)
        {
            await ((ICancellationTokenSource)this.ExtensionTokenSource).CancelAsync().DefaultAwait();
        }

        try
        {
            // Task is null if StartAsync never ran, so stopping an extension that was never
            // started completes at once.
            await (this.Task ?? Task.CompletedTask).DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
    }

    private async Task StartBackgroundTaskAsync(CancellationToken Token)
    {
        try
        {
            this.Logger?.Information("{v1}: Running Background Task", this.GetType());
            
            await this.BackgroundTaskAsync(Token).DefaultAwait();

            this.Logger?.Information("{v1}: Background Task Finished Successfully", this.GetType());
        }
        catch (Exception ex)
        {
            // Catching here means a failure in the subclass's work is logged and never surfaces
            // when StopAsync awaits the task.
            this.Logger?.Error(ex, "{v1}: Background Task Errored", this.GetType());
        }
    }
}
