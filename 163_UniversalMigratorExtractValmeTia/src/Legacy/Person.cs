/*
 * Reads tblPeople into Person records with a string Id, identity fields and an optional date of
 * birth. ListAsync sends a wide SELECT and Parser to the inherited ListAsync. Parser copies nine
 * of the returned columns into the record, each looked up by name: eight as strings and the date
 * through TryParseDateTime. The debugger view shows the first and last names. ToString lists every
 * field after the base members, and DateOfBirth is printed through its own ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record Person : LegacyRecord<String>
{
    public required String SexId { get; init; }
    public required String EthnicityId { get; init; }
    public required String ReferenceCode { get; init; }
    public required String Title { get; init; }
    public required String FirstName { get; init; }
    public required String LastName { get; init; }
    public required String NationalInsuranceNumber { get; init; }

    /// <summary>
    /// This is the only non-string field. It is nullable, so a person can carry no date of birth.
    /// </summary>
    public required DateTime? DateOfBirth { get; init; }

    /// <summary>
    /// The first and last names go into the display as one two-element array rather than as two
    /// separate entries.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[] { FirstName, LastName });

    /// <summary>
    /// Id depends on the UserId AS Id alias in the query. The other properties are looked up under
    /// their own names through nameof.
    /// </summary>
    private static Person Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseString(nameof(Id), true),
        SexId = Context.TryParseString(nameof(SexId), true),
        EthnicityId = Context.TryParseString(nameof(EthnicityId), true),
        ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
        Title = Context.TryParseString(nameof(Title), true),
        FirstName = Context.TryParseString(nameof(FirstName), true),
        LastName = Context.TryParseString(nameof(LastName), true),
        NationalInsuranceNumber = Context.TryParseString(nameof(NationalInsuranceNumber),true),
        DateOfBirth = Context.TryParseDateTime(nameof(DateOfBirth)).OldIsNull(default)
    };

    public static IAsyncEnumerable<Person> ListAsync
        (
            String ConnectionString, 
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // Id is taken from the UserId column, so each person is keyed by its user identifier.
        var SQL = $@"
SELECT
    UserId AS Id, 
    CreatedBySystemUserId,
    CreatedByUserId,
    ModifiedBySystemUserId,
    ModifiedByUserId,
    CreatedOn,
    ModifiedOn,
    PortalUserId,
    SexId,
    Tel,
    EthnicityId,
    PlayUserId,
    MobileTel,
    FaxTel,
    UserDivisionId,
    IsAdministrator,
    IsFileManager,
    AreInformationPackMattersVisible,
    IsMatterLinkingAdministrator,
    ClientCode,
    HasAllMatterRelationship,
    CutOffAllocationAmount,
    CostRateAmount,
    UserLocationTypeId,
    ReferenceCode,
    IsIncludedInDiaryInformationPack,
    IsArchived,
    IsAllocationControlAuthorizer,
    IsAllAllocationAuthorizer,
    IsAllAllocationCalculator,
    IsAllAllocationApprover,
    MaxDailyAppointmentBookingAmount,
    MaxAllocationThresholdAmount,
    MaxInvoiceThresholdAmount,
    IsAnonymised,
    Code,
    IsApprover,
    IsMatterCopier,
    Title,
    Firstname,
    Lastname,
    BarCouncilNumber,
    NationalInsuranceNumber,
    DateOfBirth,
    HomeAddress,
    DefaultDepartmentId,
    MatterChargeRateGradeId,
    DefaultMatterSourceId,
    MatterManagerCostRateAmount
FROM 
    tblPeople
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(Person));
        Builder.Append(" { ");
        // PrintMembers always returns true, so the text always ends with " }".
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed members, so the field list starts cleanly
        // either way.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(SexId));
        builder.Append(" = ");
        builder.Append(SexId);
        builder.Append(", ");
        builder.Append(nameof(EthnicityId));
        builder.Append(" = ");
        builder.Append(EthnicityId);
        builder.Append(", ");
        builder.Append(nameof(ReferenceCode));
        builder.Append(" = ");
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append(nameof(Title));
        builder.Append(" = ");
        builder.Append(Title);
        builder.Append(", ");
        builder.Append(nameof(FirstName));
        builder.Append(" = ");
        builder.Append(FirstName);
        builder.Append(", ");
        builder.Append(nameof(LastName));
        builder.Append(" = ");
        builder.Append(LastName);
        builder.Append(", ");
        builder.Append(nameof(NationalInsuranceNumber));
        builder.Append(" = ");
        builder.Append(NationalInsuranceNumber);
        builder.Append(", ");
        builder.Append(nameof(DateOfBirth));
        builder.Append(" = ");
        // Nullable<DateTime>.ToString() returns an empty string when there is no value, so a
        // missing date prints as "DateOfBirth = " with nothing after it. A present date is
        // formatted with the current culture.
        builder.Append(DateOfBirth.ToString());
        return true;
    }
}
