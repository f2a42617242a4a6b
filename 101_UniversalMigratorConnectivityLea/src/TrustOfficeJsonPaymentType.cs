/*
 * JSON record for one trust payment type. The ids and names are nullable, while the flags and
 * RowVersion default to false and zero when unset.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record TrustOfficeJsonPaymentType : JsonRecord
{
    public string? PaymentTypeGuid { get; init; }

    public long? PaymentTypeId { get; init; }

    public long? SubPaymentTypeId { get; init; }

    public string? NameFull { get; init; }

    public bool AutoChequeNumber { get; init; }

    public bool NeedsBanking { get; init; }

    public bool Deleted { get; init; }

    public long RowVersion { get; init; }

    public bool AutoEftNumber { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text shows the GUID in the id slot and the full name as data.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(PaymentTypeGuid).Data.Add(NameFull);
	}
}
