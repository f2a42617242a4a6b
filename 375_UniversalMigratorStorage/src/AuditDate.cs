/*
 * Holds an optional timestamp plus By and OnBehalfOf identifiers, which start as new instances;
 * the debugger display shows At and By.
 */
namespace UniversalMigrator.Storage;

public class AuditDate : OwnedMember
{
	public DateTimeOffset? At { get; set; }
	public PolymorphicId By { get; set; } = new PolymorphicId();
	public PolymorphicId OnBehalfOf { get; set; } = new PolymorphicId();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(At).Add(By);
	}
}
