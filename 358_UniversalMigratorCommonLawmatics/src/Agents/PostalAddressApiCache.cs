/*
 * Cache of postal addresses indexed by owner, which is read from the Addressable relationship
 * rather than Informationable. A null at any step gives no parent.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class PostalAddressApiCache : ChildEntityApiCache<PostalAddressJson>
{
	protected override string? GetParentId(PostalAddressJson Input) => Input.Relationships?.Addressable?.Data?.Id;
	protected override JsonType? GetParentType(PostalAddressJson Input) => Input.Relationships?.Addressable?.Data?.Type;
}
