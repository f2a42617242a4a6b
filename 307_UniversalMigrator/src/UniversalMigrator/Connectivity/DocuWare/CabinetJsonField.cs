/*
 * Describes one cabinet field: its database name, display label, type, size, and whether it serves
 * as the document name.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public record CabinetJsonField : JsonRecord
{
    public String   DbFieldName         { get; init; }
    public String   DisplayName         { get; init; }
    public Boolean  UsedAsDocumentName  { get; init; }
    public CabinetJsonFieldType DwFieldType { get; init; }
    public Int32    Length  { get; init; }
    public Int32    Precision   { get; init; }


    #region Debugging


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // DbFieldName fills the Id slot and DwFieldType the Type slot. The enum is boxed to
        // Object? to select that Add overload.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(DbFieldName).Type.Add((Object?) DwFieldType).Data.Add(this.DisplayName);
    }


    #endregion
}
