/*
 * Holds the run settings for a GoldMine extraction, adding fourteen include filters to the
 * settings of TargetMigrationEngineOptionsBase. There is one filter for each kind of item,
 * covering users and contacts, contact notes, email addresses, phones, postal addresses, custom
 * fields, and calendar entries with their participants and related contacts. InvokeAsync starts a
 * run by passing the whole options record to a new MigrationEngine and returning that engine's
 * stream of results. ToString and PrintMembers write every filter after the base members, for
 * logging.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.GoldMine.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Extract.GoldMine.Storage;
using Framework;

namespace UniversalMigrator.Extract.GoldMine;

/// <summary>
/// The filters are init-only and not required, so any filter left out of an initializer keeps the
/// default value of its type. To change a filter, make a copy with a with expression.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// Users Include Filter
    /// </summary>
    public Include_User Include_User { get; init; }

    /// <summary>
    /// Contacts Include Filter
    /// </summary>
    public Include_Contact Include_Contact { get; init; }

    /// <summary>
    /// Contacts Notes Include Filter
    /// </summary>
    public Include_ContactNote Include_ContactNote { get; init; }

    /// <summary>
    /// Contacts Email Address Include Filter
    /// </summary>
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

    /// <summary>
    /// Contacts Phone Number Include Filter
    /// </summary>
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

    /// <summary>
    /// Contacts Postal Address Include Filter
    /// </summary>
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

    /// <summary>
    /// Contacts Custom Field Definition Names Include Filter
    /// </summary>
    public Include_ContactCustomFieldDefinitionNames Include_ContactCustomFieldDefinitionNames { get; init; }

    /// <summary>
    /// Contacts Custom Field Definition Include Filter
    /// </summary>
    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

    /// <summary>
    /// Contacts Custom Fields Include Filter
    /// </summary>
    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

    /// <summary>
    /// Contacts Custom Fields Values Include Filter
    /// </summary>
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

    /// <summary>
    /// Calendars Include Filter
    /// </summary>
    public Include_CalendarEntry Include_CalendarEntry { get; init; }

    /// <summary>
    /// Calendar Contact Participants Include Filter
    /// </summary>
    public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

    /// <summary>
    /// Calendar User Participants Include Filter
    /// </summary>
    public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

    /// <summary>
    /// Calendar Related Contacts Include Filter
    /// </summary>
    public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }

    /// <summary>
    /// A new MigrationEngine is created on every call, so no engine instance is shared between
    /// runs. The engine receives this options record, the logger and the token, and its sequence is
    /// returned as it is.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger,
        CancellationToken Token) => new MigrationEngine()
        .InvokeAsync(this, Logger, Token);

    /// <summary>
    /// Yields MigrationEngineOptions { base members, Include_User = ..., ...,
    /// Include_CalendarEntryRelatedContact = ... }. PrintMembers here always returns true, so a
    /// space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("MigrationEngineOptions");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed something, so the output never opens
        // with a comma.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("Include_User = ");
        // Each filter goes through StringBuilder.Append, which writes the value's own text form,
        // so the filter types decide how they appear in logs.
        builder.Append(Include_User);
        builder.Append(", ");
        builder.Append("Include_Contact = ");
        builder.Append(Include_Contact);
        builder.Append(", ");
        builder.Append("Include_ContactNote = ");
        builder.Append(Include_ContactNote);
        builder.Append(", ");
        builder.Append("Include_ContactEmailAddress = ");
        builder.Append(Include_ContactEmailAddress);
        builder.Append(", ");
        builder.Append("Include_ContactPhoneNumber = ");
        builder.Append(Include_ContactPhoneNumber);
        builder.Append(", ");
        builder.Append("Include_ContactPostalAddress = ");
        builder.Append(Include_ContactPostalAddress);
        builder.Append(", ");
        builder.Append("Include_ContactCustomFieldDefinitionNames = ");
        builder.Append(Include_ContactCustomFieldDefinitionNames);
        builder.Append(", ");
        builder.Append("Include_ContactCustomFieldDefinition = ");
        builder.Append(Include_ContactCustomFieldDefinition);
        builder.Append(", ");
        builder.Append("Include_ContactCustomFieldPreset = ");
        builder.Append(Include_ContactCustomFieldPreset);
        builder.Append(", ");
        builder.Append("Include_ContactCustomFieldValue = ");
        builder.Append(Include_ContactCustomFieldValue);
        builder.Append(", ");
        // The calendar filters follow the contact filters, in the same order as the property
        // declarations. A new filter has to be added both as a property and here, or the text
        // leaves it out.
        builder.Append("Include_CalendarEntry = ");
        builder.Append(Include_CalendarEntry);
        builder.Append(", ");
        builder.Append("Include_CalendarEntryParticipatingContact = ");
        builder.Append(Include_CalendarEntryParticipatingContact);
        builder.Append(", ");
        builder.Append("Include_CalendarEntryParticipatingUser = ");
        builder.Append(Include_CalendarEntryParticipatingUser);
        builder.Append(", ");
        builder.Append("Include_CalendarEntryRelatedContact = ");
        builder.Append(Include_CalendarEntryRelatedContact);
        // Returning true tells ToString, and any derived record, that members were written, so
        // they add a space or a separator after them.
        return true;
    }
}
