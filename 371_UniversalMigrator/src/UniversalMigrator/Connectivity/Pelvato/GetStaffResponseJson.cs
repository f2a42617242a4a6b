/*
 * Holds one firm's staff listing as read from JSON: firm name, staff ids, two addresses, current
 * users keyed by string, former users, people keyed by string, creation date and account id. Every
 * property is nullable and init-only, so a key missing from the payload stays null. ToString and
 * PrintMembers build record-style text by hand, and the debugger display adds only the firm name.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record GetStaffResponseJson : JsonRecord
{
    public string? FirmName { get; init; }
    public ImmutableArray<string>? CurrentStaff { get; init; }
    public AddressJson? BusinessAddress { get; init; }
    public AddressJson? MailingAddress { get; init; }
    public ImmutableDictionary<string, UserPersonJson>? CurrentUsers { get; init; }
    public ImmutableArray<UserPersonJson>? FormerUsers { get; init; }
    public DateTime? CreationDate { get; init; }
    public string? AccountId { get; init; }
    public ImmutableDictionary<string, PersonJson>? People { get; init; }

    /// <summary>
    /// Maps the JSON key "$sbSyncValue", which a C# property name can't spell. Here it is read as a
    /// date, unlike the string SbSyncValue in InvoiceJson.
    /// </summary>
    [JsonPropertyName("$sbSyncValue")]
    public DateTime? SbSyncValue { get; init; }

    /// <summary>
    /// Lets the base fill the builder first, then appends FirmName to its Data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        =>
        base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FirmName);

    public override string ToString()
    {
        var sb = new StringBuilder()
            .Append(@"GetStaffResponseJson { ");

        if (PrintMembers(sb))
            sb.Append(' ');

        return
            sb
                .Append('}')
                .ToString();
    }

    /// <summary>
    /// Always returns true, so ToString always adds a space before the closing brace. A null member
    /// appends nothing after its label, e.g. "FirmName = , CurrentStaff = ...".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        builder.Append(@"FirmName = ");
        builder.Append((object?)FirmName);
        builder.Append(@", CurrentStaff = ");
        builder.Append((object?)CurrentStaff);
        builder.Append(@", BusinessAddress = ");
        builder.Append((object?)BusinessAddress);
        builder.Append(@", MailingAddress = ");
        builder.Append((object?)MailingAddress);
        builder.Append(@", CurrentUsers = ");
        builder.Append((object?)CurrentUsers);
        builder.Append(@", FormerUsers = ");
        builder.Append((object?)FormerUsers);
        builder.Append(@", CreationDate = ");
        builder.Append((object?)CreationDate);
        builder.Append(@", AccountId = ");
        builder.Append((object?)AccountId);
        builder.Append(@", People = ");
        builder.Append((object?)People);
        builder.Append(@", SbSyncValue = ");
        builder.Append((object?)SbSyncValue);

        return true;
    }
}
