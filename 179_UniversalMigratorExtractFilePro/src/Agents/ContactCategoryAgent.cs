/*
 * Turns one legacy contact category record into at most one ContactCategoryPacket frame, carrying
 * only its Id and Subject, and only when the contact category include is enabled.
 */
namespace UniversalMigrator.Extract.FilePro.Agents;

using System.Collections.Generic;
using Framework;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		// A record without an Id throws here, before the include check, so it fails the conversion
		// even when nothing would be emitted.
		var _ = Input.Id ?? throw new FrameworkException("Id is required");
		
		if (Include_ContactCategory!.IsEnabled())
		{
			yield return new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Id = _,
					Subject = Input.Subject
				}
			}.Create();
		}
	}
}
