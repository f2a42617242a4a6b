/*
 * Cache of email addresses indexed by owner, which is read from the type and id in the
 * Informationable relationship's data. A null at any step gives no parent.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class EmailAddressApiCache : ChildEntityApiCache<EmailAddressJson>
{
	protected override string? GetParentId(EmailAddressJson Input) => Input.Relationships?.Informationable?.Data?.Id;
	protected override JsonType? GetParentType(EmailAddressJson Input) => Input.Relationships?.Informationable?.Data?.Type;
}
