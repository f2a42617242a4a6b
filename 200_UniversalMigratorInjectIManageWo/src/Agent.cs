/*
 * Base class for injector agents that push migrated items to a target API. It narrows the frames
 * to process to those allowed for insert or update, then hands each item to a virtual overload.
 * That overload gets a richer context whenever a default API client, a default user and a resolved
 * library are all available. It also supplies helpers for cleaning names, checking dates and
 * resolving document category mappings. It builds result ids and view URLs for the item kinds it
 * knows and falls back to the base class for the rest.
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal abstract partial class Agent<TPacket, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
    where TPacket : Packet, new()
    where TJson : class
    where TOptions : class
{
    /// <summary>
    /// Required init-only inputs: they must be set when the agent is created and can be read only
    /// by derived agents.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required ScopeResolverAgentResults Scopes { protected get; init; }

    public required Data_Insert Data_Insert { protected get; init; }

    public required Data_Update Data_Update { protected get; init; }

    protected static DateTimeOffset MinDate { get; } = new DateTimeOffset(year: 1971, month: 1, day: 1, hour: 0, minute: 0, second: 0, offset: TimeSpan.Zero);

    /// <summary>
    /// Set once when the type is initialised, so during a long run this bound stays at start time
    /// plus one day.
    /// </summary>
    protected static DateTimeOffset MaxDate { get; } = DateTimeOffset.Now.AddDays(days: 1);

    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
    {
        return DbSet.WhereCanUpsert(Data_Insert, Data_Update);
    }

    protected static string GetSafeReferenceCode(string Input)
    {
        // For example "A+B" becomes "A&B"; the case-insensitive comparison has no effect on these
        // symbols.
        return Input.Replace(oldValue: "+", newValue: "&", comparisonType: StringComparison.InvariantCultureIgnoreCase);
    }

    protected static string GetSafeName(string Input)
    {
        // Characters outside the regex's allowed ranges, such as a newline or tab, become spaces
        // before trimming, so "Report\nDraft" becomes "Report Draft".
        return GetSafeNameRegex.Replace(Input, replacement: " ").Trim().WithoutDuplicateSpaces();
    }

    protected static IEnumerable<string> GetSafeFolderName(IEnumerable<string> Input)
    {
        return Input.Select(selector: GetSafeFileName);
    }

    protected static string GetSafeFileName(string Input)
    {
        // Cleans the name as GetSafeName does, then shortens it in the middle to at most 250
        // characters.
        return GetSafeName(Input).EllipsizeMiddle(MaxLength: 250);
    }

    protected override JsonNode? SerializeToNode<TInput>(TInput Input)
    {
        // Uses the same ApiClientSerializer instance that GetResultId uses to build its ids.
        return StaticJsonSerializer<ApiClientSerializer>.Instance.SerializeToNode(Input);
    }

    protected override async Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        TJson? __TARGETVAR__;

        // All three of client, user and library must be present; if any is missing, the base path
        // runs without the richer context.
        if (ApiClients.DefaultClient is { } _ApiClient &&
            ApiClients.DefaultUser is { } _User &&
            Scopes.Value is { } _Library)
        {
            // Copies the base context's members so that derived overloads still get the logger,
            // token, database context and group actions.
            AgentContext _AgentContext = new AgentContext
            {
                ApiClient = _ApiClient,
                User = _User,
                Library = _Library,
                Action_Group_Failure = Context.Action_Group_Failure,
                Action_Group_Success = Context.Action_Group_Success,
                Logger = Context.Logger,
                Token = Context.Token,
                DbContext = Context.DbContext,
            };

            __TARGETVAR__ = await InjectItemAsync(Input, _AgentContext)
                                  .DefaultAwait();
        }
        else
            __TARGETVAR__ = await base.InjectItemAsync(Input, Context)
                                      .DefaultAwait();

        return __TARGETVAR__;
    }

    protected override string GetResultId(object Result)
    {
        string __TARGETVAR__ = string.Empty;

        if (Result is DocumentCategoryJson _DocumentCategory)
        {
            // With a parent, Class1 holds the parent id and Class2 the category's own id; without
            // a parent, Class1 holds the category's own id. With no Id, the result stays empty.
            if (_DocumentCategory.Parent?.Id is { } _ParentId &&
                _DocumentCategory.Id is { } _DocumentCategoryId)
                __TARGETVAR__ = StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(new DocumentCategoryResultId {Class1 = _ParentId, Class2 = _DocumentCategoryId});
            else if (_DocumentCategory.Id is { } _Class1_DocumentCategoryId)
                __TARGETVAR__ = StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(new DocumentCategoryResultId {Class1 = _Class1_DocumentCategoryId});
        }
        else if (Result is CaptionJson _Caption)
        {
            // Both the caption's Id and its custom number must be non-null, or the id stays empty.
            if (_Caption.Id is { } _Field &&
                _Field.GetCustomNumber() is { } _Custom)
                __TARGETVAR__ = StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(new CustomFieldDefinitionResultId {Field = _Field, Custom = _Custom});
        }
        else if (Result is MatterResult _MatterResult)
        {
            // Custom1_Key may be null when Custom2 has no parent.
            __TARGETVAR__ = StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(new MatterResultId {Custom1_Key = _MatterResult.Custom2.Parent?.Id, Custom2_Key = _MatterResult.Custom2.Id!, Workspace_Id = _MatterResult.Workspace.Id!});
        }
        else
            __TARGETVAR__ = base.GetResultId(Result);

        return __TARGETVAR__;
    }

    protected override string GetResultViewUrl(object Result)
    {
        string __TARGETVAR__ = string.Empty;

        if (ApiClients.DefaultClient is { } _ApiClient)
        {
            __TARGETVAR__ = _ApiClient.GetViewUrl(Result);

            // For a matter, the workspace URL replaces the general one computed just above.
            if (Result is MatterResult _MatterResult)
                __TARGETVAR__ = _ApiClient.GetViewUrl(_MatterResult.Workspace);
        }

        return __TARGETVAR__;
    }

    protected virtual Task<TJson?> InjectItemAsync(Frame<TPacket> Input, AgentContext Context)
    {
        // AgentContext derives from the base context, so by default this just runs the base
        // injection; derived agents override it to use the client, user and library.
        return base.InjectItemAsync(Input, Context);
    }

    protected bool IsDateValid(DateTimeOffset? Input)
    {
        bool __TARGETVAR__ = false;

        // A null input makes both lifted comparisons false, and both bounds are exclusive, so
        // exactly 1971-01-01 00:00 UTC is rejected.
        if (Input > MinDate &&
            Input < MaxDate)
        {
            __TARGETVAR__ = true;
        }

        return __TARGETVAR__;
    }

    protected (string Class1, string Class2) GetClass<TSourcePacket>(AgentContext AgentContext, Frame<TSourcePacket> Input, Func<Frame<TSourcePacket>, string?> ValueFunc, Expression<Func<Frame<TSourcePacket>, string?>> ValueExpression, Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResultId> DocumentCategories) where TSourcePacket : Packet, new()
    {
        string __TARGETVAR__ = string.Empty;
        string __TARGETVAR__1 = string.Empty;

        string? _Value = ValueFunc(Input);

        // When the lookup returns null, the method returns two empty strings.
        if (StorageAccess.GetIfPresentOrThrow(Input, DocumentCategories, ValueFunc, ValueExpression) is { } _DocumentCategoryResultId)
        {
            // A mapping found with a blank Class1 is treated as broken; the message names the
            // source column and value.
            if (_DocumentCategoryResultId.Class1.IsBlank())
                throw new InvalidOperationException(
                    message: $"Mapping '{AgentContext.DbContext.GetColumnName<Frame<TSourcePacket>, string?>(ValueExpression)}=={_Value}' does not exist in '{nameof(DocumentCategories)}'. Manual intervention required");

            __TARGETVAR__ = _DocumentCategoryResultId.Class1.Coalesce();
            __TARGETVAR__1 = _DocumentCategoryResultId.Class2.Coalesce();
        }

        return (__TARGETVAR__, __TARGETVAR__1);
    }

    [GeneratedRegex(pattern: @"[^\u0020-\uD7FF^\uF900-\uFDCF^\uFDF0-\uFFEF]", options: RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetSafeNameRegex { get; }
}
