/*
 * Sets the default security of matter workspaces in the destination from migrated security
 * records. The filter keeps only records on matters that carry the Default_Security permission for
 * one fixed user participant. Each kept record not yet injected has its permission text mapped to
 * a DefaultSecurity value. That value is sent through the security API for the parent matter's
 * workspace, whose id is looked up in Matters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Materializers;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using Ws = UniversalMigrator.Connectivity.IManageWork.Api.Workspaces;

namespace UniversalMigrator.Inject.IManageWork.Agents
{
	// Destination Workspace "Default_Security" Conversion...
	// Only applies if Matter is in workspace...
	internal class MatterDefaultSecurityAgent : InjectorAgent<Include_MatterSecurity, NoAgentArgs>
	{
		/// <summary>
		/// Maps matter packet ids to their results; only Workspace_Id is read here.
		/// </summary>
		public required Map_Id_To_Result<MatterPacket, MatterResultId> Matters { protected get; init; }
		
		protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SecurityPacket>> DbSet)
			=> base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn(MigrationDbContextTables.MatterPacket)
			.Where(x=>x.Final.Permission.Name==Permissions.Default_Security)
			.Where(x=>x.Final.Participant.Id == Security.American_Warrior_Api_Id && x.Final.Participant.Type == MigrationDbContextTables.User);
		
		protected override async Task<string?> InjectItemAsync(Frame<SecurityPacket> Input, AgentContext Context)
		{
			// A record whose result already has an id is skipped and returns null.
			if (Input.Result.Id.IsBlank())
			{
				// Only the three listed texts are accepted; any other value throws InvalidEnum.
				DefaultSecurity Permission =
					Input.Final.Permission.Value.AsText().Equals(Ws.Default_Security.Workspace) ? DefaultSecurity.Workspace :
					Input.Final.Permission.Value.AsText().Equals(Ws.Default_Security.Personal) ? DefaultSecurity.Personal :
					Input.Final.Permission.Value.AsText().Equals(Ws.Default_Security.Private) ? DefaultSecurity.Private :
					throw StorageAccess.InvalidEnum(Input, Input.Final.Permission.Value, x=>x.Final.Permission.Value, [Ws.Default_Security.Workspace, Ws.Default_Security.Personal, Ws.Default_Security.Private]);
				
				string Matter = StorageAccess.GetOrThrow(Input, Matters, x=>x.Final.Parent.Id, x=>x.Final.Parent.Id).Workspace_Id;
				
				await Context.ApiClient.Security.AddAsync(Context.User.Customer_Id, Context.Library.Id, Matter, WsType.Matter, new SecurityCommand {DefaultSecurity = Permission}).DefaultAwait();
				
				// The workspace id becomes the record's result id.
				return Matter;
			}
			
			return null;
		}
	}
}
