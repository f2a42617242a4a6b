/*
 * Represents a bank account by name and numeric type; its debugger display adds both after
 * whatever JsonBase contributes.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record BankAccountJson : JsonBase
{
    public string Name { get; set; }
    public int Type { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
	    return base.GetDebuggerDisplayBuilder(Builder)
		    .Type.Add(Type)
		    .Data.Add(Name)
		    ;
    }
}
