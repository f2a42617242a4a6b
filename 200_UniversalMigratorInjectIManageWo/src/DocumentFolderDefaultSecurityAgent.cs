/*
 * Applies the default-security setting of migrated document folders in the target library. The
 * filter keeps only security frames whose parent is a document folder, whose permission is default
 * security and whose participant is the context user. Each such frame is mapped to a
 * DefaultSecurity value and sent to the security API against the folder's target id, which becomes
 * the frame's result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents {
  internal class DocumentFolderDefaultSecurityAgent : Agent<SecurityPacket, string, Include_DocumentFolderSecurity> {

    public required Map_Id_To_Result<DocumentFolderPacket, string> Folders { protected get; init; }

    protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter ( IQueryable<Frame<SecurityPacket>> DbSet ) =>
      base.ActionPlanBuilder_ApplyFilter( DbSet )
      .WhereParentTypeIn( MigrationDbContextTables.DocumentFolderPacket )
      .Where( x => x.Final.Permission.Name == Permissions.Default_Security )
      .Where( x => x.Final.Participant.Id == Context.User.Id && x.Final.Participant.Type == MigrationDbContextTables.UserPacket );

    protected override async Task<string> InjectItemAsync ( Frame<SecurityPacket> Input, AgentContext Context ) {

      // A blank result means the setting has not been applied yet; otherwise the earlier result is
      // reused and no API call is made.
      if( Input.Result.Id.IsBlank() ) {

        // Text matching none of the four known values throws, listing those accepted values.
        DefaultSecurity Value =
          Input.Final.Permission.Value.AsText().Equals( SecurityValues.Default_Security_None ) ? DefaultSecurity.None :
          Input.Final.Permission.Value.AsText().Equals( SecurityValues.Default_Security_View_Only ) ? DefaultSecurity.ViewOnly :
          Input.Final.Permission.Value.AsText().Equals( SecurityValues.Default_Security_Editor ) ? DefaultSecurity.Editor :
          Input.Final.Permission.Value.AsText().Equals( SecurityValues.Default_Security_Full_Control ) ? DefaultSecurity.FullControl :
          throw StorageAccess.InvalidEnum( Input, Input.Final.Permission.Value, x => x.Final.Permission.Value, [
            SecurityValues.Default_Security_None,
            SecurityValues.Default_Security_View_Only,
            SecurityValues.Default_Security_Editor,
            SecurityValues.Default_Security_Full_Control
          ] );

        // Resolves the source parent folder id to its target id through Folders.
        string Parent = this.StorageAccess.GetOrThrow( Input, this.Folders, x => x.Final.Parent.Id );

        WsType WsType = WsType.Folder;

        SecurityCommand Model = new() {
          DefaultSecurity = Value
        };

        await Context.ApiClient.Security.AddAsync( Context.User.Customer_Id, Context.Library.Id, Parent, WsType, Model ).DefaultAwait();

        // Returning the folder id records it as the result, so a rerun takes the shortcut below.
        return Parent;
      }

      return Input.Result.Id;

    }

  }

}
