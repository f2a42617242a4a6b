/*
 * Looks up VendorCache's vendors by their ReferenceCode, which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class VendorCache_ByReferenceCode : AsyncLookup<string, Vendor, Vendor>.FromQuery<VendorCache>
{
	protected override string GetId(Vendor Input) => Input.ReferenceCode;
}
