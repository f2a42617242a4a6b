/*
 * Holds the settings for one Time59 extraction run as an immutable record, and starts that run.
 * The Authorization_ properties carry the shard, bot clicker, URL invoker cache path, session
 * tokens and API clients. There is one Include_ property per kind of record, from users and
 * contacts through matters, activities, invoices, payments and bank or trust balances. InvokeAsync
 * passes the whole record to a new MigrationEngine. Because every property is init-only, options
 * are fixed once built, and a changed copy needs a with-expression.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Time59;

namespace UniversalMigrator.Extract.Time59;

/// <summary>
/// As a record deriving from a record base, equality compares these properties and those of the
/// base by value, so two separately built options objects with the same settings are equal.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase, IEquatable<MigrationEngineOptions>
{
    /// <summary>
    /// The properties in this group supply the credentials and connection settings the engine uses
    /// to reach the source system. None of them is marked required, so any of them can be left
    /// unset.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Authorization_BotClicker Authorization_BotClicker { get; init; }
    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
    public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { get; init; }
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }


    /// <summary>
    /// The properties from here down each control one kind of extracted data. They are grouped by
    /// area: users and snippets, contacts, matters, activities, receivables, then accounts.
    /// </summary>
    public Include_User Include_User { get; init; }
    public Include_TextSnippet Include_TextSnippet { get; init; }
    public Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { get; init; }
    public Include_ContactCategory Include_ContactCategory { get; init; }
    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

    public Include_Contact Include_Contact { get; init; }
    public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public Include_ContactNote Include_ContactNote { get; init; }

    public Include_Matter Include_Matter { get; init; }
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public Include_MatterNote Include_MatterNote { get; init; }

    public Include_TimeActivity Include_TimeActivity { get; init; }
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
    public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
    public Include_FeeActivity Include_FeeActivity { get; init; }

    public Include_ArInvoice Include_ArInvoice { get; init; }
    public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
    public Include_ArPayment Include_ArPayment { get; init; }
    public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }

    public Include_GlBankAccount Include_GlBankAccount { get; init; }
    public Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance { get; init; }
    
    /// <summary>
    /// Each call builds a fresh MigrationEngine and hands it this record, the logger and the token,
    /// so no engine state carries over between runs.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
