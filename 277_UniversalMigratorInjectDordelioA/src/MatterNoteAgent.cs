/*
 * Posts each source note whose parent is a matter as a note on the matching target matter through
 * the default API client. The filter limits the base action plan to matter-parent rows, the
 * parent's target id comes from the Matters map, and WithAuthor resolves the author through Users.
 * Without a default client, nothing is sent and null is returned.
 */
using System.Linq;
using System.Threading.Tasks;

using Reusable.Extensions;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dordelio;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
	class MatterNoteAgent : Agent<NotePacket, Include_MatterNote>
	{
		public required Map_Id_To_Result<MatterPacket, string> Matters
		{
			protected get;
			init;
		}

		public required Map_Id_To_Result<UserPacket, string> Users
		{
			protected get;
			init;
		}

		protected override async Task<object> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			object Item = null!;
			ApiClient? Client = ApiClients.DefaultClient;
			if (Client is not null)
			{
				string ParentId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
				string ParentType = NoteJsonParentTypes.Matter;
				NoteCommand Command = new NoteCommand()
				{
					Message = Input.Final.SubjectAndDescription_Computed(),
					ParentType = ParentType
				}.WithMeta(Input).WithAuthor(Input, Users);
				// The notes endpoint is addressed by both the target parent id and the matter
				// parent type.
				Item = await Client.Notes(ParentId, ParentType).InsertAsync(Command).DefaultAwait();
			}
			return Item;
		}

		/// <summary>
		/// This narrows the base filter, so notes attached to any other parent type never reach
		/// InjectItemAsync in this agent.
		/// </summary>
		protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
		{
			return base.ActionPlanBuilder_ApplyFilter(DbSet)
				.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
		}
	}
}
