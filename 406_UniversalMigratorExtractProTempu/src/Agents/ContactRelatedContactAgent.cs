/*
 * Emits an employer link for every cached contact that has a company. The company contact becomes
 * the Employer parent and the contact itself becomes the Employee child.
 */
#region file
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using EnsureThat;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Providers;
using UniversalMigrator.Providers.QueryDescription.Expressions;
using UniversalMigrator.Resources;
using UniversalMigrator.Storage;
#endregion

namespace UniversalMigrator.Extract.ProTempus.Agents;
internal class ContactRelatedContactAgent : Agent<Contact, Include_ContactRelatedContact>
{
	#region Dependencies
	public required ContactCache Cache { protected get; init; }
	#endregion

	#region Methods
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// Contacts with a blank CompanyId yield no packet.
		if (Input.CompanyId.IsNotBlank())
		{
			// The packet Id reuses the contact's Id, so each contact produces at most one employer
			// link.
			yield return new Storage.Frame<Storage.ContactRelatedEntityPacket> {
				Original = {
					Id = Input.Id,
					Parent = {
						Type = Storage.MigrationDbContextTables.ContactPacket,
						Id = Input.CompanyId,
						Kind = Storage.ContactRelatedEntityPacketKind.Employer
					},
					Child = {
						Type = Storage.MigrationDbContextTables.ContactPacket,
						Id = Input.Id,
						Kind = Storage.ContactRelatedEntityPacketKind.Employee
					}
				}
			}.Create();
		}
		yield break;
	}
	/// <summary>
	/// Items come from the injected ContactCache rather than from a separate query.
	/// </summary>
	protected override IAsyncEnumerable<Contact> GetItemsAsync(System.Threading.CancellationToken Token)
	{
		return Cache;
	}
	#endregion
}
