/*
 * Looks up PaymentTypeCache's records by their ReferenceCode, which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class PaymentTypeCache_ByReferenceCode : AsyncLookup<string, PaymentType, PaymentType>.FromQuery<PaymentTypeCache>
{
	protected override string GetId(PaymentType Input) => Input.ReferenceCode;
}
