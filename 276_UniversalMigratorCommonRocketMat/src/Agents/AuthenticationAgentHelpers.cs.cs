/*
 * Runs a browser-based login for the given shard. It finds the shard's application, starts an
 * authentication host, asks for a login through the URL invoker, and waits until either one login
 * is accepted or the delay passes. Returns null when the shard has no application.
 */
using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

public static class AuthenticationAgentHelpers
{
  public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
  {
    ApiClient? True = default;
    GlobalApplication Master = GlobalApplications.UniversalMigrator;
    Application? App = Master.ForShard(Shard);

    if (App is not null)
    {
      Logger.BotClickerAuthentication_Launched();
      AuthenticationQueue Service = new(Logger, Master.Applications);
      _ = await Service.TryStartHostAsync().DefaultAwait();
      Task<ApiClient> CompleteTask;
      try
      {
        await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();
        Task CompleteDelay = SafeDelay.DelayAsync(Delay, Token);
        CompleteTask = Task.Run(() => Service.AcceptOneAsync(true, default));
        await TaskExtensions_WhenAnyAsync.WhenAnyAsync([CompleteDelay, CompleteTask], Token).DefaultAwait();
      }
      finally
      {
        // The host is stopped whether the wait finished or a step threw, before the login task's
        // result is read.
        await Service.StopHostAsync().DefaultAwait();
      }
      True = await CompleteTask.DefaultAwait();
    }

    return True;
  }
}
