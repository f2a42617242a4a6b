/*
 * Cabinet data read from the API JSON. String fields default to EmptyString, and the two workspace
 * attribute numbers are nullable.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record CabinetJson : JsonBase, IHasId<string>
{
   public string Id { get; init; } = EmptyString;
   public bool AllowExternalUserToAccessHistory { get; init; }
   public string IsCollaborationSpacesEnabled { get; init; } = EmptyString;
   public string LogoUri { get; init; } = EmptyString;
   public string Name { get; init; } = EmptyString;
   public string RepositoryId { get; init; } = EmptyString;
   public string RepositoryName { get; init; } = EmptyString;
   /// <summary>
   /// When read through CabinetEndpoint.ListAsync, this is null or a normalized number of at least
   /// 1.
   /// </summary>
   public long? WsAttrNum { get; init; }
   public string WsAttrPluralName { get; init; } = EmptyString;
   public long? WsOrgAttrNum { get; init; }
   /// <summary>
   /// The debugger display shows the id and name, then the repository pair and both attribute
   /// numbers.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(Id).Data.Add(Name).Postfix.AddMapping(RepositoryId, RepositoryName)
      .Postfix.AddMapping(nameof(WsAttrNum), WsAttrNum).Postfix.AddMapping(nameof(WsOrgAttrNum), WsOrgAttrNum);
}
