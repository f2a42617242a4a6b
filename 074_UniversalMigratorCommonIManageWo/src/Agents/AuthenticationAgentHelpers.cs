/*
 * Offers several ways to get an ApiClient for a shard: a sign-in handled by an AuthenticationQueue
 * host, an automated admin or user browser, or direct username/password, refresh-token or
 * access-token calls. All paths except the automated browser build one ordered list of candidate
 * applications, with the caller's application first and ApiClientApplications.All after it. The
 * three credential paths try each candidate until one returns a client. Both browser paths race
 * the sign-in task against a delay before they stop the host or cancel the browser.
 */
namespace UniversalMigrator.Common.IManageWork.Agents;

using Framework;
using Microsoft.Playwright;
using OAuthProxy;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Playwright;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

internal static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?> BrowserAuthenticationAsync(
        ILogger Logger,
        ApiClientApplication App, 
        Shard Shard,
        UrlInvoker UrlInvoker,
        TimeSpan Delay,
        CancellationToken Token)
    {
        ApiClient? ApiClient = null;
        List<ApiClientApplication> AppList = new List<ApiClientApplication>() { App };
        AppList.AddRange(ApiClientApplications.All);
        // Distinct keeps the first occurrence of each item, so the caller's application stays at
        // the front even if ApiClientApplications.All also contains it. MyApp is that application
        // whenever it passes the WhereIsNotNull filter.
        ImmutableArray<ApiClientApplication> Apps = AppList.WhereIsNotNull().Distinct().ToImmutableArray();
        ApiClientApplication? MyApp = Apps.FirstOrDefault();
        // With no candidate application or no shard, nothing is launched and null is returned.
        if (MyApp is not null && Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();
            AuthenticationQueue Service = new AuthenticationQueue(Apps) { Shard = Shard, };
            await Service.TryStartHostAsync();
            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(MyApp, UrlInvoker);
                Task TaskDelay = SafeDelay.DelayAsync(Delay, Token);
                // AcceptOneAsync gets a default token, so Token can cancel the wait below but is
                // not passed to the acceptance itself.
                CompleteTask = Task.Run(() => Service.AcceptOneAsync(true, default));
                await new Task[] { TaskDelay, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                // The host is stopped on every exit from the try block, including when
                // RequestLoginAsync or the wait throws.
                await Service.StopHostAsync();
            }
            // If the delay finished first, this still awaits the acceptance task, now after the
            // host has stopped, and its outcome becomes the method's result.
            ApiClient = await CompleteTask;
        }
        return ApiClient;
    }

    public static async Task<ApiClient?> BotClickerAuthenticationAsync(
        ILogger Logger,
        Shard Shard,
        bool IsAdmin,
        string BrowserProfilePath,
        TimeSpan Delay,
        CancellationToken Token)
    {
        ApiClient? ApiClient = null;
        Logger.BotClickerAuthentication_Launched();
        // The linked source lets this method cancel both the delay and the browser without
        // cancelling the caller's Token.
        using (var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]))
        {
            AuthenticationBrowser Service = null;
            if (IsAdmin)
            {
                Service =  new AdminAuthenticationBrowser() { Shard = Shard, BrowserProfilePath = BrowserProfilePath, };
            }
            else
            {
                Service = new UserAuthenticationBrowser() { Shard = Shard, BrowserProfilePath = BrowserProfilePath, };
            }
            Task TaskDelay = SafeDelay.DelayAsync(Delay, CTS.Token);
            Task<ApiClient?> CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
            await new Task[] { TaskDelay, CompleteTask }.WhenAnyAsync(CTS.Token);
            // Signals whichever task is still running. For example, with a five-minute Delay and
            // no sign-in, the delay finishes first and this cancellation is what tells
            // AcceptOneAsync to stop.
            await CTS.CancelAsync();
            // The result is whatever the browser task produced, which is null when the browser
            // detected no acceptable client.
            ApiClient = await CompleteTask;
        }
        return ApiClient;
    }

    public static async Task<ApiClient?> UserAuthenticationAsync(
        ILogger Logger,
        ApiClientApplication Application,
        Shard Shard,
        string Username,
        string Password,
        CancellationToken Token = default)
    {
        ApiClient? ApiClient = null;
        List<ApiClientApplication> AppList = new List<ApiClientApplication>() { Application };
        AppList.AddRange(ApiClientApplications.All);
        ImmutableArray<ApiClientApplication> Apps = AppList.WhereIsNotNull().Distinct().ToImmutableArray();
        // Candidates are tried in order and the first non-null client wins. If every attempt
        // returns null, the method returns null, and an exception from any attempt ends the loop
        // and propagates.
        foreach (ApiClientApplication App in Apps)
        {
            ApiClient = await ApiClient.FromUserAsync(Shard, App, Username, Password, Token);
            if (ApiClient is not null)
            {
                break;
            }
        }
        return ApiClient;
    }

    public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(
        ILogger Logger,
        ApiClientApplication Application,
        Shard Shard,
        string RefreshToken,
        CancellationToken Token = default)
    {
        ApiClient? ApiClient = null;
        List<ApiClientApplication> AppList = new List<ApiClientApplication>() { Application };
        AppList.AddRange(ApiClientApplications.All);
        ImmutableArray<ApiClientApplication> Apps = AppList.WhereIsNotNull().Distinct().ToImmutableArray();
        // Uses the same first-success loop as the username path, here offering the refresh token
        // to each application in turn.
        foreach (ApiClientApplication App in Apps)
        {
            ApiClient = await ApiClient.FromRefreshTokenAsync(Shard, App, RefreshToken, Token);
            if (ApiClient is not null)
            {
                break;
            }
        }
        return ApiClient;
    }

    public static async Task<ApiClient?> AccessTokenAuthenticationAsync(
        ILogger Logger,
        ApiClientApplication Application,
        Shard Shard,
        string AccessToken,
        CancellationToken Token = default)
    {
        ApiClient? ApiClient = null;
        List<ApiClientApplication> AppList = new List<ApiClientApplication>() { Application };
        AppList.AddRange(ApiClientApplications.All);
        ImmutableArray<ApiClientApplication> Apps = AppList.WhereIsNotNull().Distinct().ToImmutableArray();
        // Uses the same first-success loop, here offering the access token to each application in
        // turn.
        foreach (ApiClientApplication App in Apps)
        {
            ApiClient = await ApiClient.FromAccessTokenAsync(Shard, App, AccessToken, Token);
            if (ApiClient is not null)
            {
                break;
            }
        }
        return ApiClient;
    }
}
