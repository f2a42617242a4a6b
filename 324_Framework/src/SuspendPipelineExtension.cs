/*
 * Makes its own start wait until the pipeline controller's token is cancelled, so startup is held
 * at this extension until then.
 */
namespace Framework;

public class SuspendPipelineExtension
    : Extension
{
    #region Required Properties

    public required PipelineControllerExtension Controller { protected get; init; }

    #endregion

    protected override async Task StartAsync()
    {
        await SafeDelay.DelayAsync(TimeSpans.Infinite,
                this.Controller.Token)
            .DefaultAwait();
    }
}
