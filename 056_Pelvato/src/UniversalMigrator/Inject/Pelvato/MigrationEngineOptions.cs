/*
 * Holds the settings for one injection run as an immutable record. It starts the run by handing
 * itself, a logger and a cancellation token to a new MigrationEngine. Credentials, target path and
 * page limits, account id and the per-entity Include switches are all set through init accessors,
 * and every switch defaults to false.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Pelvato;

public record MigrationEngineOptions : InjectorEngineOptionsBase
{
    /// <summary>
    /// Null unless set in an object initializer, even though the type is non-nullable.
    /// </summary>
    public ImmutableDictionary<string, string> Authorization_Users { get; init; } = default!;

    public string Authorization_User_Login { get; init; } = default!;
    public string Authorization_User_Password { get; init; } = default!;

    public string Target_Path { get; init; } = Localization.StringPool.GetString2();
    /// <summary>
    /// Both page limits default to zero when not set.
    /// </summary>
    public long Target_Page_ItemCount_Max { get; init; } = default;
    public long Target_Page_FileSize_Max { get; init; } = default;

    public string Authorization_AccountId { get; init; } = Localization.StringPool.GetString2();

    public bool Include_PracticeArea { get; init; } = default;
    public bool Include_User { get; init; } = default;
    public bool Include_Contact { get; init; } = default;
    public bool Include_Matter { get; init; } = default;
    public bool Include_Matter_Tags { get; init; } = default;
    public bool Include_MatterRates { get; init; } = default;
    public bool Include_MatterNote { get; init; } = default;
    public bool Include_MatterParticipatingContact { get; init; } = default;
    public bool Include_CalendarEntry { get; init; } = default;
    public bool Include_TaskEntry { get; init; } = default;
    public bool Include_DocumentFile { get; init; } = default;
    public bool Include_DocumentFolder { get; init; } = default;
    public bool Include_TimeActivity_Unbilled { get; init; } = default;
    public bool Include_ExpenseActivity_Unbilled { get; init; } = default;
    public bool Include_ArInvoice { get; init; } = default;

    /// <summary>
    /// Records compare equal only when their EqualityContract types match, so this keeps equality
    /// tied to this type.
    /// </summary>
    protected override Type EqualityContract => typeof(MigrationEngineOptions);
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
