/*
 * Deletes migrated web addresses from their contacts. The filter keeps only the web-address frames
 * whose parent is a contact. Each deletion first finds that contact's id through Contacts, using
 * the frame's parent id. It then sends one update to the contact with a delete request for the
 * address.
 */
using System.Linq.Expressions;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Undo.Clio.Agents;
internal class ContactWebAddressAgent : Agent<WebAddressPacket, long, Include_ContactWebAddress>
{
	public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

	protected override IQueryable<Frame<WebAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<WebAddressPacket>> DbSet)
	{
		IQueryable<Frame<WebAddressPacket>> DbSet_ = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// (x) => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket
		ParameterExpression x = Expression.Parameter(typeof(Frame<WebAddressPacket>), nameof(x));
		// The predicate is built by hand as an expression tree, so the query stays translatable by
		// the IQueryable provider; the right side reads the static ContactPacket member.
		return DbSet_.Where(Expression.Lambda<Func<Frame<WebAddressPacket>, bool>>(
			body: Expression.Equal(
				left: Expression.Property(Expression.Property(Expression.Property(x, nameof(Frame<>.Final)), nameof(PolymorphicPacket.Parent)), nameof(PolymorphicId.Type)),
				right: Expression.Property(null, typeof(MigrationDbContextTables), nameof(MigrationDbContextTables.ContactPacket))),
			parameters: x)
		);
	}

	protected override async Task DeleteItemAsync(Frame<WebAddressPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
	{
		ParameterExpression x = Expression.Parameter(typeof(Frame<WebAddressPacket>), nameof(x));
		// The parent-id selector is passed twice, once as a delegate and once as an expression
		// tree; the resulting id is the contact's, while the Id parameter is the web address to
		// remove.
		long id = StorageAccess.GetOrThrow(Input, Contacts, (x) => x.Final.Parent.Id, Expression.Lambda<Func<Frame<WebAddressPacket>, string>>(
			body: Expression.Property(Expression.Property(Expression.Property(x, nameof(Frame<>.Final)), nameof(PolymorphicPacket.Parent)), nameof(FrameIdReferenceBase.Id)),
			parameters: x
		));

		// The address is removed by updating its parent contact with a one-item Web_Sites list
		// holding a delete request, not by deleting the address directly.
		ContactRequest Data = new() { Web_Sites = new List<WebsiteRequest>() { new DeleteWebsiteRequest() { Id = Id } } };
		(await ApiClient.Contacts.WithoutCaching.UpdateItem
			.WithId(id)
			.ByData(Data)
			.InvokeAsync()
			.AsJsonOrExceptionAsync(ThrowOnException: true)
			.DefaultAwait()).Ignore();
	}
}
