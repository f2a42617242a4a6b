/*
 * Creates users in the remote system through its bulk CSV import, for user packets whose result
 * has no Id yet. Before importing, it lists existing users and matches them by email, so only
 * unmatched rows are imported. InjectRowsAsync runs one batch import for the whole input and
 * ignores its errors, then hands every row to the base injection. InjectItemAsync handles a single
 * row: it looks the user up, imports it if absent, and searches again to return the created user.
 * Imports are uploaded, started and polled until they finish; an import where every row failed is
 * undone and deleted.
 */
#nullable enable

using System.Collections.Immutable;
using System.Linq.Expressions;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class UserBotClickerAgent : Agent<
    UserPacket,
    UserJson,
    Include_User>
{
    public required Activate_Unofficial_Agents Activate_Unofficial_Agents { protected get; init; }

    /// <summary>
    /// Runs only when the base agent allows it, the unofficial-agents option is switched on, and
    /// the bot clicker is usable.
    /// </summary>
    protected override bool IsEnabled()
    {
        return (base.IsEnabled() &&
                ((AgentOptionsFlag)Activate_Unofficial_Agents).IsEnabled() &&
                CanUseBotClicker());
    }

    /// <summary>
    /// Injection is not spread over concurrent groups, so imports and user listings are never
    /// issued in parallel by this agent.
    /// </summary>
    protected override int Maximum_Concurrent_Groups()
    {
        return AgentConcurrency.None;
    }

    /// <summary>
    /// All frames fall into one group, so a single batch import can cover the whole input.
    /// </summary>
    protected override IEnumerable<Expression<Func<Frame<UserPacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.OneBigGroup<UserPacket>();
    }

    /// <summary>
    /// The batch step is best effort: with no bot clicker or no default client it is skipped, and
    /// any import exception is dropped; the base injection still receives every input row.
    /// </summary>
    protected override async Task InjectRowsAsync(ImmutableArray<Frame<UserPacket>> Input, CancellationToken Token)
    {
        if (CanUseBotClicker())
        {
            var ApiClient = ApiClients.DefaultClient;
            if (ApiClient != null)
            {
                ImmutableArray<Frame<UserPacket>> ToDo = Input.Where(x => x.Result.Id.IsBlank()).ToImmutableArray();
                var Found = await FindUsersAsync(ToDo, ApiClient, Token);
                // Keeps only rows whose frame Id has no email match among the listed users.
                ImmutableArray<Frame<UserPacket>> AddDevices = ToDo.Where(x => Found.TryGetValue(x.Id, null) == null).ToImmutableArray();
                try
                {
                    await ImportUserAsync(AddDevices, ApiClient, Token);
                }
                catch (Exception AddCallerErrorDevice)
                {
                    AddCallerErrorDevice.Ignore();
                }
            }
        }

        await base.InjectRowsAsync(Input, Token);
    }

    /// <summary>
    /// Returns null when the row already has a result Id or no default client exists;
    /// RequireBotClicker runs first, before any of these checks.
    /// </summary>
    protected override async Task<UserJson?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        UserJson? ret = null;
        RequireBotClicker();
        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient != null)
        {
            if (Input.Result.Id.IsBlank())
            {
                if (ret == null)
                {
                    ret ??= await FindUserAsync(Input, ApiClient, Context.Token);
                }

                if (ret == null)
                {
                    // ImportUserAsync reports failures per frame Id; an empty map means the import
                    // raised no row error, so a second search should now find the new user.
                    var AddDevices = await ImportUserAsync([Input], ApiClient, Context.Token);
                    if (AddDevices.IsEmpty)
                    {
                        ret ??= await FindUserAsync(Input, ApiClient, Context.Token);
                    }
                    else
                    {
                        // A failed single-row import surfaces as the first reported error instead
                        // of a null result.
                        throw AddDevices.Values.First();
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Wraps the batch lookup for one frame; null when no listed user has that email.
    /// </summary>
    protected async Task<UserJson?> FindUserAsync(Frame<UserPacket> Input, CachedApiClient ApiClient, CancellationToken Token)
    {
        return (await FindUsersAsync([Input], ApiClient, Token)).Values.FirstOrDefault();
    }

    protected async Task<ImmutableDictionary<string, UserJson>> FindUsersAsync(ImmutableArray<Frame<UserPacket>> Group, CachedApiClient ApiClient, CancellationToken Token)
    {
        Dictionary<string, UserJson> ret = [];
        // Every call lists all users and matches in memory. The match is a case-insensitive
        // comparison of the email text.
        List<UserJson> All = await ApiClient.Users.AdaptiveSearch.AsPages().EnumerateItemsAsync(Token).ToListAsync(Token);
        foreach (Frame<UserPacket> Input in Group)
        {
            // If several users share the email, the first one in listing order is used.
            UserJson? Found = All.Where(x => string.Equals(x.Email, Input.Final.Email, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (Found != null)
            {
                ret[Input.Id] = Found;
            }
        }

        return ret.ToImmutableDictionary();
    }

    /// <summary>
    /// Returns a map from frame Id to the error the import reported for that row; rows without
    /// errors do not appear.
    /// </summary>
    async Task<ImmutableDictionary<string, Exception>> ImportUserAsync(ImmutableArray<Frame<UserPacket>> Input, CachedApiClient ApiClient, CancellationToken Token)
    {
        Dictionary<string, Exception> ret = [];
        string None = "Unspecified".Translate();
        // Rows without an email are skipped, and blank names fall back to the translated
        // "Unspecified". Ordering by active status puts inactive rows first, and the ordering is
        // stable, so duplicate emails (compared in upper case) keep the first inactive row if
        // there is one: for an active and an inactive row with the same email, the inactive one is
        // imported.
        LinkedList<UserCsv> Csv = (
            from x in Input
            where x.Result.Id.IsBlank() && x.Final.Email.IsNotBlank()
            let FirstName = new[] { x.Final.FirstName, None }.WhereIsNotBlank().Coalesce()
            let Last_Name = new[] { x.Final.LastName, None }.WhereIsNotBlank().Coalesce()
            let Enabled = x.Final.Status == PacketStatus.Active
            let V = new UserCsv
            {
                Id = x.Id,
                First_Name = FirstName,
                Last_Name = Last_Name,
                Phone = x.Final.Phone,
                Email = x.Final.Email,
                Initials = x.Final.ReferenceCode,
                Enabled = Enabled,
                Subscription_Type = UserSubscriptionType.Attorney.ToString(),
                City = "",
                Region = "",
                PostalCode = "",
                Address = "",
                Country = "",
                Time_Zone = "",
            }
            orderby x.Final.Status == PacketStatus.Active
            group V by V?.Email?.ToUpperInvariant() into G
            select G.First()
        ).ToLinkedList();
        // With nothing to import, no request is sent and the map is empty.
        if (Csv.Count > 0)
        {
            string Content = CsvHelper.Write.ToString(Csv);
            // The mapping file is sent alongside the CSV and tells the importer how the CSV
            // columns map.
            var JsonContent = UserCsv.JsonMap();
            string JsonMapping = ConfiguredJsonSerializers.Http.Serialize(JsonContent);
            ImportDetailRequest UploadDetails = new()
            {
                Importer_Type = ImportDetailImporterType.User,
                DataFile_FileType = ImportDetailFileType.Csv,
                Source = ImportDetailSource.Custom,
                DataFile_Content = System.Text.Encoding.UTF8.GetBytes(Content),
                MappingFile_Content = System.Text.Encoding.UTF8.GetBytes(JsonMapping),
            };

            // Upload, start and wait must run in this order, each using the Id returned by the
            // previous step.
            var Request = await ApiClient.ImportDetails.UploadItem.ByRequest(UploadDetails).InvokeAsync();
            Request = await ApiClient.ImportDetails.StartItem.ById(Request.Id).InvokeAsync();
            Request = await WaitUntilAsync(
                ApiClient,
                Request.Id,
                x => x.Status is ImportDetailStatus.Completed or ImportDetailStatus.Failed,
                Token);

            if (Request.Error_Count > 0)
            {
                // The error file lists the failing CSV rows; since the CSV Id column holds the
                // frame Id, errors map back to frames.
                var ErrorFiles = await (await ApiClient
                    .ImportDetails
                    .DownloadError
                    .WithId(Request.Id)
                    .InvokeAsync(Token))
                    .ToTemporaryFileAsync(Token);
                if (ErrorFiles != null)
                {
                    foreach (UserCsvResponse Scan in CsvHelper.Read.FromFile<UserCsvResponse>(ErrorFiles.FullPath))
                    {
                        string? Id = Scan.Id;
                        if (Id != null && Id.IsNotBlank())
                        {
                            string? Errors = Scan.Error;
                            if (Errors != null && Errors.IsNotBlank())
                            {
                                ret[Id] = UnknownApiException.FromMessage(Scan.Error);
                            }
                        }
                    }
                }
            }

            // Compared with the deduplicated row count: when every row failed, the import is
            // undone, polled until finished and marked undone, then deleted.
            if (Request.Error_Count == Csv.Count)
            {
                Request = await ApiClient.ImportDetails.UndoItem.ById(Request.Id).InvokeAsync(Token);
                Request = await WaitUntilAsync(
                    ApiClient,
                    Request.Id,
                    x => x.Status is ImportDetailStatus.Completed or ImportDetailStatus.Failed && x.Undone,
                    Token);
                await ApiClient.ImportDetails.DeleteItem.WithId(Request.Id).InvokeAsync(Token);
            }
        }

        return ret.ToImmutableDictionary();
    }

    /// <summary>
    /// Polls the import from the web, waiting one second before each fetch, until the predicate
    /// holds; only cancellation ends the loop early.
    /// </summary>
    private async Task<ImportDetailJson> WaitUntilAsync(CachedApiClient ApiClient, long ImportDetailId, Func<ImportDetailJson, bool> IsFinished, CancellationToken Token)
    {
        ImportDetailJson ret;
        do
        {
            Token.ThrowIfCancellationRequested();
            await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token);
            ret = await ApiClient
                .ImportDetails
                .GetItem
                .FromWeb
                .WithId(ImportDetailId)
                .InvokeAsync();
        }
        while (!IsFinished(ret));

        return ret;
    }
}
