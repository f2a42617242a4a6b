/*
 * Maps each legacy ContactType row to a ContactCategoryPacket that carries only an id and a
 * subject, and yields it when the contact category include is enabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Collections.Immutable;
using UniversalMigrator.Extract.QuickbooksDb;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class ContactTypeAgent : Agent<ContactType, Include_Any>
{

	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactType Input, QueryExtractorInputContext InputContext)
	{
		// The id comes from GetContactTypeId rather than the vendor mapping, even though both
		// agents produce the same packet type.
		String ___xformattr_target_id = GetContactTypeId(Input!.Id);
		if (Include_ContactCategory!.IsEnabled())
		{
		
		
			Frame<ContactCategoryPacket> ___xformDest = new();
			
			
			___xformDest.Original.Id = ___xformattr_target_id;
			
			
			___xformDest.Original.Subject = Input!.Subject;
			// Unlike the vendor agent, this frame gets no serialized source and is not passed
			// through WithMeta before Create.
			var ___xformResult1 = ___xformDest.Create();
			if (___xformResult1 is not null)
			{
			
				yield return ___xformResult1;
			
			}
		}
	}

}
