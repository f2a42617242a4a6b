/*
 * Declares the CasePeer query and cache types that pull entities through an ApiClient, plus
 * helpers that produce an authenticated ApiClient. Most queries are bare ApiQuery subclasses keyed
 * by string. The firm query overrides retrieval to fetch only the current firm. The case note
 * query issues one request per case id taken from a CaseApiCache and merges the results. The
 * authentication helpers either run a browser login through a local authentication host or build a
 * client from a refresh or access token, and each can return null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Framework;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;


namespace UniversalMigrator.Common.CasePeer.Agents;





/// <summary>
/// Each of these declarations inherits all its behavior from ApiQuery&lt;string, T&gt; and differs
/// only in the JSON type it requests.
/// </summary>
public class ClientApiQuery : ApiQuery<string, ClientJson>;

public class ClientInsuranceApiQuery : ApiQuery<string, ClientInsuranceJson>;

public class ContactApiQuery : ApiQuery<string, ContactJson>;

public class ContactTypeApiQuery : ApiQuery<string, ContactTypeJson>;

public class CostApiQuery : ApiQuery<string, CostJson>;

public class DefendantApiQuery : ApiQuery<string, DefendantJson>;

public class DefendantTypeApiQuery : ApiQuery<string, DefendantTypeJson>;

public class DefendantInsuranceApiQuery : ApiQuery<string, DefendantInsuranceJson>;

public class DocumentCategoryApiQuery : ApiQuery<string, DocumentCategoryJson>;

public class ExpertWitnessTypeApiQuery : ApiQuery<string, ExpertWitnessTypeJson>;

public class HealthLienApiQuery : ApiQuery<string, HealthLienJson>;

public class IncidentApiQuery : ApiQuery<string, IncidentJson>;

public class InjuryApiQuery : ApiQuery<string, InjuryJson>;

public class LanguageApiQuery : ApiQuery<string, LanguageJson>;

public class NoteCategoryApiQuery : ApiQuery<string, NoteCategoryJson>;

public class PriorityApiQuery : ApiQuery<string, PriorityJson>;

public class ReminderApiQuery : ApiQuery<string, ReminderJson>;

public class TreatmentCategoryApiQuery : ApiQuery<string, TreatmentCategoryJson>;

public class YesNoMaybeApiQuery : ApiQuery<string, YesNoMaybeJson>;




public class FirmApiQuery : ApiQuery<string, FirmJson>
{
    /// <summary>
    /// Requests the current firm, rather than listing firms.
    /// </summary>
    protected override async IAsyncEnumerable<FirmJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token)
    {
        // A null firm produces an empty sequence rather than a null item, so this yields zero or
        // one value. ThrowOnException set to true lets request failures surface as exceptions
        // instead.
        if (await ApiClient.Firm
               .GetCurrentFirmAsync(ThrowOnException: true, Token) is { } Value)
            yield return Value;
    }
}

/// <summary>
/// Holds a single firm value built from FirmApiQuery's output, using that base type's
/// first-or-default selection.
/// </summary>
public class FirmApiCache : AsyncValue<FirmJson>.FirstOrDefault<FirmApiQuery>;




public class PriorityApiCache : AsyncDictionary<string, PriorityJson, PriorityJson>.FromQuery<PriorityApiQuery>;

public class CaseApiCache : AsyncDictionary<string, CaseJson, CaseJson>.FromQuery<CaseApiQuery>;


public class CaseNoteApiQuery : ApiQuery<string, CaseNoteJson>
{
    /// <summary>
    /// Must be set at initialization, because its SafeIds decide which cases get a note request.
    /// </summary>
    public required CaseApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<CaseNoteJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token)
    {
        // For each case id, this builds a CaseNote query sorted by id and filtered to that case,
        // keeps only the query, and merges the streams with concurrency capped by
        // AgentConcurrency.WebRequests. For example, three ids produce three merged requests.
        return Cache.SafeIds.Select(x => new
        {
            x,

            V = ApiClient.CaseNote
                         .GetQuery([
                             ArgRequests.SortBy_Id(),
                             ArgRequests.CaseId_Is(x)
                         ])
        })
        .Select(
            x => x.V)
        .MergeAsync(
            () => AgentConcurrency.WebRequests);
    }
}






public static class AuthenticationAgentHelpers
{
    /// <summary>
    /// Uses GlobalApplications.UniversalMigrator as the application set.
    /// </summary>
    public static Task<ApiClient?> BrowserAuthenticationAsync(
        ILogger Logger,
        Shard Shard,
        UrlInvoker? UrlInvoker = null,
        TimeSpan Delay = default,
        CancellationToken Token = default)
    {
        return BrowserAuthenticationAsync(
                   Logger: Logger,
                   Shard: Shard,
                   Apps: GlobalApplications.UniversalMigrator,
                   UrlInvoker: UrlInvoker,
                   Delay: Delay,
                   Token: Token);
    }

    public static async Task<ApiClient?> BrowserAuthenticationAsync(
        ILogger Logger,
        Shard Shard,
        GlobalApplication? Apps = null,
        UrlInvoker? UrlInvoker = null,
        TimeSpan Delay = default,
        CancellationToken Token = default)
    {
        // Stays null when Apps is null or has no application for the shard, and in that case no
        // host is started.
        ApiClient? Result = null;

        if (Apps != null &&
            Apps.ForShard(Shard) is { } App)
        {
            Logger.BotClickerAuthentication_Launched();

            AuthenticationQueue     Service = new(
                                                Logger: Logger,
                                                Apps: Apps.Applications);

            // The host starts before the login request is sent. The finally block stops it even if
            // the request, delay or wait throws or is cancelled.
            await Service.TryStartHostAsync();

            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(App,
                                                UrlInvoker: UrlInvoker);

                // The delay races the acceptance of one login. With the default zero Delay, the
                // wait may end almost immediately.
                var Delaying     = SafeDelay.DelayAsync(Delay, Token);

                CompleteTask = Task.Run(
                                   () => Service.AcceptOneAsync(true));

                // Returns when either task finishes or Token is cancelled, without observing the
                // other task's result.
                await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                await Service.StopHostAsync();
            }

            // This runs only after CompleteTask was assigned, because an earlier exception
            // propagates out of the try. The accept result is awaited after the host has stopped,
            // so if the delay won, the outcome depends on how AcceptOneAsync reacts to the stopped
            // host.
            Result = await CompleteTask;
        }

        return Result;
    }

    public static Task<ApiClient?> RefreshTokenAuthenticationAsync(
        ILogger Logger,
        Shard Shard,
        string? RefreshToken,
        CancellationToken Token)
    {
        return RefreshTokenAuthenticationAsync(
                   Logger: Logger,
                   GlobalApplication: GlobalApplications.UniversalMigrator,
                   Shard: Shard,
                   RefreshToken: RefreshToken,
                   Token: Token);
    }

    public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(
        ILogger Logger,
        GlobalApplication? GlobalApplication,
        Shard Shard,
        string? RefreshToken,
        CancellationToken Token)
    {
        // GlobalApplication may be null, in which case no application is passed and the client is
        // built from the shard and refresh token alone.
        return
            await ApiClient.FromRefreshTokenAsync(
                       Application: GlobalApplication?.ForShard(Shard),
                       Shard: Shard,
                       RefreshToken: RefreshToken,
                       Token: Token);
    }

    public static async Task<ApiClient?> AccessTokenAuthenticationAsync(
        ILogger Logger,
        Shard Shard,
        string? AccessToken,
        CancellationToken Token)
    {
        // No application is supplied, so the client is built only from the shard and access token.
        return await ApiClient.FromAccessTokenAsync(
                          Application: null,
                          Shard: Shard,
                          AccessToken: AccessToken,
                          Token: Token);
    }
}
