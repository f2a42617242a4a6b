/*
 * Data contract for user metadata returned by the service. IsRequired makes each member's element
 * mandatory in the payload, even though its value may be null.
 */
using System.Runtime.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataContracts")]
public record GetUserMetaDataResult: DisplayRecord
{
    [DataMember(IsRequired = true)]
    public string? CountryCode { get; init; }

    [DataMember(IsRequired = true)]
    public string? UserType { get; init; }

    [DataMember(IsRequired = true)]
    public string? FirmType { get; init; }

    /// <summary>
    /// Adds CountryCode, labelled with its name, and UserType to the inherited debugger display;
    /// FirmType is left out.
    /// </summary>
    override
    public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data .AddExpression(CountryCode, nameof(CountryCode))
            .Postfix.AddExpression(UserType);
}
