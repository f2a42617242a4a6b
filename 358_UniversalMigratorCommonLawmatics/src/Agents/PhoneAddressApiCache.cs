/*
 * Cache of phone numbers indexed by owner, which is read from the type and id in the
 * Informationable relationship's data. A null at any step gives no parent.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class PhoneAddressApiCache : ChildEntityApiCache<PhoneAddressJson>
{
	protected override string? GetParentId(PhoneAddressJson Input) => Input.Relationships?.Informationable?.Data?.Id;
	protected override JsonType? GetParentType(PhoneAddressJson Input) => Input.Relationships?.Informationable?.Data?.Type;
}
