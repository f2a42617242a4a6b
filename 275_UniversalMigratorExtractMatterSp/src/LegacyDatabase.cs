/*
 * Exposes the legacy MatterSphere database as a set of list sources and offers one direct query
 * for document file versions. GetSources builds the registry of ListAsync methods that the base
 * class works with, and the version query reuses the base class's current Connection.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.MatterSphere.Legacy;

namespace UniversalMigrator.Extract.MatterSphere
{
	internal class LegacyDatabase : LegacyDatabaseBase
	{
		/// <summary>
		/// Streams the versions of a single document file by passing the connection string,
		/// connection type, file id and token to DocumentFileVersion.ListAsync.
		/// </summary>
		public IAsyncEnumerable<DocumentFileVersion> ListVersionsByDocumentFileAsync(long DocumentFileId, CancellationToken Token = default(CancellationToken)) => DocumentFileVersion.ListAsync(Connection.ConnectionString, Connection.ConnectionType, DocumentFileId, Token);

		/// <summary>
		/// Registers the ListAsync method of each legacy record type, 30 in all, in one invoker
		/// collection and returns it.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			LegacyDatabaseInvokers x = new LegacyDatabaseInvokers();

			x.Add(Branch.ListAsync);
			x.Add(Client.ListAsync);
			x.Add(ClientStatus.ListAsync);
			x.Add(ClientType.ListAsync);
			x.Add(Contact.ListAsync);
			x.Add(Contact_Company.ListAsync);
			x.Add(Contact_Person.ListAsync);
			x.Add(ContactEmailAddress.ListAsync);
			x.Add(ContactPhoneNumber.ListAsync);
			x.Add(ContactPostalAddress.ListAsync);
			x.Add(ContactRelatedContact.ListAsync);
			x.Add(ContactType.ListAsync);
			x.Add(Country.ListAsync);
			x.Add(Department.ListAsync);
			x.Add(DocumentCategory.ListAsync);
			x.Add(DocumentFile.ListAsync);
			// DocumentFileVersion is registered here as a general source as well as being queried
			// by file id above.
			x.Add(DocumentFileVersion.ListAsync);
			x.Add(DocumentFolder.ListAsync);
			x.Add(Matter.ListAsync);
			x.Add(MatterDocumentFolderTree.ListAsync);
			x.Add(MatterParticipatingContact.ListAsync);
			x.Add(MatterStatus.ListAsync);
			x.Add(MatterType.ListAsync);
			x.Add(PicklistItem.ListAsync);
			x.Add(PostalAddress.ListAsync);
			x.Add(SystemDirectory.ListAsync);
			x.Add(Team.ListAsync);
			x.Add(TeamMembership.ListAsync);
			x.Add(User.ListAsync);
			x.Add(UserType.ListAsync);

			return x;
		}
	}
}
