/*
 * Holds one contact address entry as column, value and note strings, each empty unless set.
 */
using Diagnostics = System.Diagnostics;
namespace UniversalMigrator.Extract.Abacus.Legacy;

record ContactAddress : DisplayRecord
{
    public String Column
    {
        get;
        init;
    } = String.Empty;
    public String Value
    {
        get;
        init;
    } = String.Empty;
    public String Note
    {
        get;
        init;
    } = String.Empty;
    /// <summary>
    /// Value is shown as data and Note as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Value).Postfix.Add(this.Note);
}
