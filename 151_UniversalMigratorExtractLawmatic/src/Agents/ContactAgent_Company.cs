/*
 * For each cached company, emits an organisation contact frame and then its custom field values,
 * each gated by its own include flag, so one input yields zero or more items in that order.
 */
#nullable enable

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class ContactAgent_Company : Agent<CompanyJson, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required CompanyApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CompanyJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetId(Input);

		if (FlagOptions.IsEnabled(Include_Contact))
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = Id,
					Kind = ContactPacketKind.Organisation,
					FullName = Input.Attributes?.Name ?? throw new MigratorException(Properties.Resources.InvalidFormat),
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUri(Input)
				}
			}.
			WithMeta(Input).
			Create();

		// If the contact flag is off, null attributes can reach here, and a null value list then
		// goes to the helper.
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
			await foreach (var i in GetCustomFieldValuesAsync(Input, Input.Attributes?.Custom_Field_Values).DefaultAwait())
				yield return i;
	}

	/// <summary>
	/// The cache itself is the item sequence; the token is unused.
	/// </summary>
	protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
