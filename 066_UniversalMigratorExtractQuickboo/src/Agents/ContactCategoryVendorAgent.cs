/*
 * Turns each legacy ContactCategoryVendor row into one ContactCategoryPacket frame, but only when
 * the contact category include is enabled. The id, display order, subject, description and parent
 * link are copied across, and the input row is serialized as the frame's source. The frame then
 * gets metadata for the target time zone and is yielded only if CreateIfValid accepts it.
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

internal class ContactCategoryVendorAgent : Agent<ContactCategoryVendor, Include_Any>
{

	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategoryVendor Input, QueryExtractorInputContext InputContext)
	{
		String ___xformattr_target_id = GetContactCategoryVendorId(Input!.Id);
		// When this include is disabled the row yields nothing at all.
		if (Include_ContactCategory!.IsEnabled())
		{
		
		
			Frame<ContactCategoryPacket> ___xformDest = new();
			
			
			___xformDest.Original.Id = ___xformattr_target_id;
			
			
			___xformDest.Original.DisplayOrder = Input!.SubLevel;
			
			
			___xformDest.Original.Subject = Input!.Subject;
			
			
			if (true)
			{
			
				___xformDest.Original.Description = Input!.Description;
			
			}
			// The parent id goes through the same vendor id mapping as the record's own id, so the
			// parent and child links use the same id form.
			___xformDest.Original.ParentContactCategory.Id = GetContactCategoryVendorId(Input.ParentId);
			
			
			// Save the input to the meta storage.
			___xformDest.Source.Content = SerializeToString(Input);
			
			var ___xformResult1 = AgentExtensions.WithMeta(___xformDest, Input, TargetTimeZone).CreateIfValid();
			// A null from CreateIfValid means the frame was rejected, so it is skipped rather than
			// yielded.
			if (___xformResult1 is not null)
			{
			
				yield return ___xformResult1;
			
			}
		}
	}

}
