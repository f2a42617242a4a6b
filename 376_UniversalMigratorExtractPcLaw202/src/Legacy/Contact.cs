/*
 * Turns rows of the legacy contact query into immutable Contact records and renders them as text.
 * ListAsync passes the query text and the static Parser to LegacyParser.ListAsync, which produces
 * the asynchronous stream of records. Parser reads columns by key, turns zero ids into null,
 * splits a flags bitmask into three booleans and turns a semicolon list into status ids. ToString
 * and PrintMembers then write every property in a fixed order for logs and debugging.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Events;
using UniversalMigrator.Events.v2;
using UniversalMigrator.Extract.PcLaw2021.View.Account;
using UniversalMigrator.Parsing;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Views;

#nullable enable

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

using static Branding;

internal partial record Contact
    : LegacyRecord<long>
{
    public required RecordStatus Status { get; init; }
    public required long? ContactRoleId { get; init; }
    public required long? OriginatingUserId { get; init; }
    public required string DisplayName { get; init; }
    public required string CompanyName { get; init; }
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Built from semicolon-separated text; empty entries are dropped before parsing, so "5;;12"
    /// yields two ids.
    /// </summary>
    public required ImmutableArray<long> ContactStatusIds { get; init; }
    public required string Notes { get; init; }
    public required bool IsClient { get; init; }
    public required bool IsVendor { get; init; }
    public required bool IsPrivate { get; init; }
    public required bool IsCompany { get; init; }
    public required bool IsInactive { get; init; }
    public required string DocumentPath { get; init; }
    public required long? AddressId1 { get; init; }
    public required long? AddressId2 { get; init; }
    /// <summary>
    /// Holds the distinct non-null values of AddressId1 and AddressId2, so it has zero, one or two
    /// entries.
    /// </summary>
    public required ImmutableArray<long> AddressIds { get; init; }

    /// <summary>
    /// Extends the base debugger display with DisplayName so records can be told apart in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(DisplayName);

    private static Contact Parser(DataReaderParserContext Context)
    {
        // A stored 0 means no address, so it becomes null and later drops out of AddressIds.
        var Address1 = Context.TryParseLong(AddressId1Key).ZeroIsNull();
        var Address2 = Context.TryParseLong(AddressId2Key).ZeroIsNull();
        // Only bits 1, 4 and 8 are read. For example, Flags 5 (1 + 4) gives IsPrivate and
        // IsCompany true and IsInactive false. Bit 2 and any higher bits are ignored.
        var Flags = Context.TryParseLong(FlagsKey);
        var Private = (Flags & 1L) != 0L;
        var Company = (Flags & 4L) != 0L;
        var Inactive = (Flags & 8L) != 0L;

        // Address1 and Address2 are computed once above because both AddressId1/AddressId2 and
        // AddressIds need them.
        return new()
        {
            Id = Context.TryParseLong(IdKey),
            CompanyName = Context.TryParseString(CompanyNameKey, true),
            DisplayName = Context.TryParseString(DisplayNameKey, true),
            ReferenceCode = Context.TryParseString(ReferenceCodeKey, true),
            IsClient = Context.TryParseBool(IsClientKey),
            IsVendor = Context.TryParseBool(IsVendorKey),
            Status = Context.TryParseRecordStatus(StatusKey),
            ContactRoleId = Context.TryParseLong(ContactRoleIdKey).ZeroIsNull(),
            OriginatingUserId = Context.TryParseLong(OriginatingUserIdKey).ZeroIsNull(),
            IsCompany = Company,
            IsInactive = Inactive,
            IsPrivate = Private,
            ContactStatusIds = Context.TryParseString(ContactStatusIdsKey, true)!.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Select(x => x.Parse().AsLong().GetValue(0L)).ToImmutableArray(),
            AddressId1 = Address1,
            AddressId2 = Address2,
            AddressIds = new long?[]
                {
                    Address1,
                    Address2
                }
                .WhereIsNotNull()
                .Distinct()
                .ToImmutableArray(),
            Notes = Context.TryParseString(NotesKey, true),
            DocumentPath = Context.TryParseString(DocumentPathKey, true),
        };
    }

    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The SQL text lives in Queries. Parser's column keys must match the columns that query
        // returns.
        const string Query = Queries.ListContactRecords;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            Query,
            Token
        );
    }

    public override string ToString()
    {
        // Produces OpenRecord, then the type name, then the members, then a closing brace.
        StringBuilder text = new();
        text.Append(OpenRecord);
        text.Append(nameof(Contact));

        // The space before the closing brace is added only when PrintMembers reports that it wrote
        // members. This override always returns true, so the space is always present.
        if (PrintMembers(text))
        {
            text.Append(' ');
        }

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first. The separator is added only if the base wrote something, so the
        // output never starts with a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(RecordSeparator);
        }

        // Each member is written as name, AssignValue, value, in the order the properties are
        // declared.
        builder.Append(nameof(Status));
        builder.Append(AssignValue);
        builder.Append(Status);
        builder.Append(RecordSeparator);
        builder.Append(nameof(ContactRoleId));
        builder.Append(AssignValue);
        builder.Append(ContactRoleId);
        builder.Append(RecordSeparator);
        builder.Append(nameof(OriginatingUserId));
        builder.Append(AssignValue);
        builder.Append(OriginatingUserId);
        builder.Append(RecordSeparator);
        builder.Append(nameof(DisplayName));
        builder.Append(AssignValue);
        builder.Append(DisplayName);
        builder.Append(RecordSeparator);
        builder.Append(nameof(CompanyName));
        builder.Append(AssignValue);
        builder.Append(CompanyName);
        builder.Append(RecordSeparator);
        builder.Append(nameof(ReferenceCode));
        builder.Append(AssignValue);
        builder.Append(ReferenceCode);
        builder.Append(RecordSeparator);
        builder.Append(nameof(ContactStatusIds));
        builder.Append(AssignValue);
        // An ImmutableArray is appended through StringBuilder's general Append overload, so the
        // individual ids may not be listed.
        builder.Append(ContactStatusIds);
        builder.Append(RecordSeparator);
        builder.Append(nameof(Notes));
        builder.Append(AssignValue);
        builder.Append(Notes);
        builder.Append(RecordSeparator);
        builder.Append(nameof(IsClient));
        builder.Append(AssignValue);
        builder.Append(IsClient);
        builder.Append(RecordSeparator);
        builder.Append(nameof(IsVendor));
        builder.Append(AssignValue);
        builder.Append(IsVendor);
        builder.Append(RecordSeparator);
        builder.Append(nameof(IsPrivate));
        builder.Append(AssignValue);
        builder.Append(IsPrivate);
        builder.Append(RecordSeparator);
        builder.Append(nameof(IsCompany));
        builder.Append(AssignValue);
        builder.Append(IsCompany);
        builder.Append(RecordSeparator);
        builder.Append(nameof(IsInactive));
        builder.Append(AssignValue);
        builder.Append(IsInactive);
        builder.Append(RecordSeparator);
        builder.Append(nameof(DocumentPath));
        builder.Append(AssignValue);
        builder.Append(DocumentPath);
        builder.Append(RecordSeparator);
        builder.Append(nameof(AddressId1));
        builder.Append(AssignValue);
        builder.Append(AddressId1);
        builder.Append(RecordSeparator);
        builder.Append(nameof(AddressId2));
        builder.Append(AssignValue);
        builder.Append(AddressId2);
        builder.Append(RecordSeparator);
        builder.Append(nameof(AddressIds));
        builder.Append(AssignValue);
        // The last member gets no trailing separator. Returning true tells ToString and any
        // derived PrintMembers that members were written.
        builder.Append(AddressIds);
        return true;
    }
}
