/*
 * OwnedMember is the base of value parts that EF Core stores inside their owner, not as separate
 * entities. Its IsValid returns true, so subclasses add their own checks on top of base.IsValid().
 * DateMember wraps a nullable date, and AuditDateMember adds who acted and on whose behalf.
 */
namespace UniversalMigrator.Storage;

//=========================================================================================================================
/// <summary>
///    OwnedMember is an abstract class which is owned by another object and it is dependent on it and have no meaning by their own 
/// </summary>
[Microsoft.EntityFrameworkCore.OwnedAttribute]
public abstract class OwnedMember : DisplayClass
{
	//=========================================================================================================================
	#region METHODS

	public virtual bool IsValid()
	{
		// Gives a default that subclasses chain onto with &&, so one failing part makes the owner
		// invalid.
		return true;
	}

	#endregion
}

/// <summary>
/// A date wrapper whose At stays null until it is set.
/// </summary>
public class DateMember : OwnedMember
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public DateTimeOffset? At { get; set; }
	#endregion

	//=========================================================================================================================
	#region METHODS


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(At);
	}

	#endregion
}

/// <summary>
/// Records who acted in By and on whose behalf in OnBehalfOf, as typed polymorphic references.
/// </summary>
public class AuditDateMember : DateMember
{

	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public PolymorphicId By { get; set; } = new PolymorphicId();
	public PolymorphicId OnBehalfOf { get; set; } = new PolymorphicId();
	#endregion

	//=========================================================================================================================
	#region METHODS



	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only By is shown in the debugger display. OnBehalfOf is left out.
		return base.GetDebuggerDisplayBuilder(Builder).Add(By);
	}

	#endregion
}
