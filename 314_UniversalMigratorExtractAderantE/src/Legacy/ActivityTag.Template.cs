/*
 * Reads the TimeSetup.JunctionPhaseTask table, which pairs a phase code with a task code, into
 * ActivityTagTemplate records keyed by PhaseTaskId. ListAsync hands the query and Parser to
 * LegacyParser.ListAsync. The rest of the record writes its text form, equality, hashing and copy
 * constructor by hand, and each of these must cover the same three members, Phase_Code, Task_Code
 * and Updated_At, on top of what the LegacyRecord base handles, so adding a property means
 * extending all four.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Local

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagTemplate : Storage.Legacy.LegacyRecord<long>
{
    // -------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagTemplate Parser(System.Data.DataReaderParserContext Context)
    {
        // The two codes are carried as the row holds them; nothing here checks them against the
        // phase or task tables.
        return new ActivityTagTemplate
        {
            Id = Context.TryParseLong(@"PhaseTaskId"),
            Phase_Code = Context.TryParseString(@"PhaseCode", true),
            Task_Code = Context.TryParseString(@"TaskCode", true),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagTemplate> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No ORDER BY, so records arrive in database order.
        var sql = @"
SELECT t.PhaseTaskId, t.PhaseCode, t.TaskCode, t.LastAmendmentMade
FROM TimeSetup.JunctionPhaseTask AS t";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion

    // -----------------------------------------------------------------------------------------------------------------
    #region debug support
    public override string ToString()
    {
        // Gives text such as ActivityTagTemplate { <base members>, Phase_Code = P1, Task_Code =
        // T1, Updated_At = ... }; the space before the closing brace depends on PrintMembers,
        // which here always returns true.
        StringBuilder builder = new();

        builder.Append(@"ActivityTagTemplate");
        builder.Append(@" {");
        if (PrintMembers(builder))
            builder.Append(@" ");
        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base printed something, so the output never opens
        // with a stray comma; a null code appends nothing, leaving "Phase_Code = , Task_Code =
        // ...".
        if (base.PrintMembers(builder))
            builder.Append(@", ");
        builder.Append($"{nameof(Phase_Code)} = ");
        builder.Append(Phase_Code);
        builder.Append($", {nameof(Task_Code)} = ");
        builder.Append(Task_Code);
        builder.Append($", {nameof(Updated_At)} = ");
        builder.Append(Updated_At);
        return true;
    }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region IEquatable
    public override int GetHashCode()
    {
        // Starts from the base hash, then for each member multiplies the running value by
        // -1521134295 and adds that member's hash, wrapping on overflow in the default unchecked
        // context. Using the same three members as Equals keeps equal records hashing alike.
        return (((base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Phase_Code)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Task_Code)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
    }

    public virtual bool Equals(ActivityTagTemplate? other)
    {
        // The same reference returns true at once; otherwise the base must agree first, then
        // Phase_Code, Task_Code and Updated_At are compared with default comparers, so codes
        // differing only in case are unequal.
        return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(Phase_Code, other.Phase_Code) && EqualityComparer<string?>.Default.Equals(Task_Code, other.Task_Code) && EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At)));
    }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region Constructors
    [SetsRequiredMembers]
    protected ActivityTagTemplate(ActivityTagTemplate original) : base(original)
    {
        // Copy constructor used by with-expressions: base(original) copies the base members, then
        // these three are copied; [SetsRequiredMembers] counts the required properties as set so
        // no initializer is needed.
        Phase_Code = original.Phase_Code;
        Task_Code = original.Task_Code;
        Updated_At = original.Updated_At;
    }

    /// <summary>
    /// Leaves the required properties to an object initializer, as Parser supplies.
    /// </summary>
    public ActivityTagTemplate()
    { }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region Properties
    public required string? Phase_Code { get; init; }

    /// <summary>
    /// Required, so any construction outside the copy constructor must assign it, even if only to
    /// null.
    /// </summary>
    public required string? Task_Code { get; init; }

    public required DateTime? Updated_At { get; init; }
    #endregion
}
