/*
 * Request records that carry only a cabinet id, which defaults to EmptyString.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record CabinetIdRequest : DisplayRecord
{
   public string CabinetId { get; init; } = EmptyString;
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(CabinetId);
}
public record CabinetGetRequest : CabinetIdRequest;
