/*
 * Sets default security on migrated document files. The filter keeps security packets under a
 * document file packet whose permission is the default-security name and whose participant id and
 * type are both "'@'". Each kept item maps its permission value to a DefaultSecurity level and
 * sends it through the API to the parent file.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Common.IManageWork.Permissions;
namespace UniversalMigrator.Inject.IManageWork.Agents;
class DocumentFileDefaultSecurityAgent:Agent<SecurityPacket,string,Include_DocumentFileSecurity>
{
 /// <summary>
 /// Results of document file injection, keyed by packet id; the parent's entry supplies the target
 /// file id.
 /// </summary>
 public required Map_Id_To_Result<DocumentFilePacket,string> Files{protected get; init;}
 protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SecurityPacket>> DbSet)
 {
  return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn(MigrationDbContextTables.DocumentFilePacket).Where(x=>x.Final.Permission.Name == Default_Security)
  .Where(x=>x.Final.Participant.Id == "'@'"&&x.Final.Participant.Type == "'@'");
 }
 protected override async Task<string> InjectItemAsync(Frame<SecurityPacket> Input,AgentContext Context)
 {
  // An item that already has a result returns its stored id, so a rerun makes no API call.
  if(Input.Result.Id.IsBlank()==false)return(Input.Result.Id);
  // Any value other than the three names throws through InvalidEnum, which is given the accepted
  // list.
  var permission=Input.Final.Permission.Value.AsText()switch
  {
   var x when x.Equals(Permisssion_Reader)=>DefaultSecurity.Reader
  ,var x when x.Equals(Permisssion_Collaborator)=>DefaultSecurity.Collaborator
  ,var x when x.Equals(Permisssion_Author)=>DefaultSecurity.Author
  ,_=>throw StorageAccess.InvalidEnum(Input,Input.Final.Permission.Value,_=>_.Final.Permission.Value,[Permisssion_Reader,Permisssion_Collaborator,Permisssion_Author])
  };
 // One declaration each: an implicitly typed declaration takes one declarator only.
 var parent=StorageAccess.GetOrThrow(Input,Files,x=>x.Final.Parent.Id);
  WsType content=WsType.Security;
  SecurityCommand body=new(){DefaultSecurity=permission};
  var file=await Context.ApiClient.Security.AddAsync(Context.User.Customer_Id,Context.Library.Id,parent,content,body).DefaultAwait();
  // The item's result is the parent's id, not the API response.
  return(parent);
 }
}
