using System.Collections.Immutable;
using System.Reflection;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides a named property access path
/// </summary>
public record NamedRelationshipPropertyPath : DisplayRecord
{
	/// <summary>
	/// Initializes a new instance of the <see cref="NamedRelationshipPropertyPath"/> class
	/// </summary>
	public NamedRelationshipPropertyPath()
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
	/// Gets the destination database type
	/// </summary>
	public required MigrationDbContextTypeInfo Destination { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger shows the id path as dot-joined property names, for example a path through
		// Result then Id shows as Result.Id.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(IdPath.Select((x) => x.Name).JoinDot(1));
	}
}
