using System.Collections.Immutable;
using System.Reflection;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides a polymorphic property access path
/// </summary>
public record PolymorphicRelationshipPropertyPath : DisplayRecord
{
	/// <summary>
	/// Initializes a new instance of the <see cref="PolymorphicRelationshipPropertyPath"/> class
	/// </summary>
	public PolymorphicRelationshipPropertyPath()
	{

	}

	/// <summary>
	/// Gets the source database type
	/// </summary>
	public required MigrationDbContextTypeInfo Source { get; init; }

	/// <summary>
	/// Gets the id path to the destination
	/// </summary>
	public required ImmutableList<PropertyInfo> IdPath { get; init; }

	/// <summary>
	/// Gets the type path to the destination
	/// </summary>
	public required ImmutableList<PropertyInfo> TypePath { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the id path is shown; the type path does not appear in the debugger text.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(IdPath.Select((x) => x.Name).JoinDot(1));
	}
}
