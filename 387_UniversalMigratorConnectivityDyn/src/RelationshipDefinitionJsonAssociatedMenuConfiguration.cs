/*
 * Represents an associated menu configuration as a record derived from JsonRecord that adds no
 * members of its own. Its equality, printing and copying defer to JsonRecord, with its own type
 * reported as the equality contract.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;
public record RelationshipDefinitionJsonAssociatedMenuConfiguration : JsonRecord
{
	#region constructors
	/// <summary>
	/// Initializes a new instance of the <see cref="RelationshipDefinitionJsonAssociatedMenuConfiguration"/> class.
	/// </summary>
	public RelationshipDefinitionJsonAssociatedMenuConfiguration()
	{
	}

    /// <summary>
    /// Returning this type keeps instances apart from other records derived from JsonRecord.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(RelationshipDefinitionJsonAssociatedMenuConfiguration);

    #endregion
	#region ToString
	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("RelationshipDefinitionJsonAssociatedMenuConfiguration");
		builder.Append(" { ");
		// PrintMembers is not overridden here, so the text between the braces comes entirely from
		// JsonRecord.
		if (PrintMembers(builder)) builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
    #endregion
    #region object
    /// <summary>
    /// With no fields of its own, equality beyond reference identity is decided by
    /// JsonRecord.Equals.
    /// </summary>
    public virtual bool Equals(RelationshipDefinitionJsonAssociatedMenuConfiguration? other) => (object)this == other || base.Equals(other);
	#endregion
    #region protected constructor
    /// <summary>
    /// Has no fields to copy; cloning relies on the base copy constructor alone.
    /// </summary>
    protected RelationshipDefinitionJsonAssociatedMenuConfiguration(RelationshipDefinitionJsonAssociatedMenuConfiguration original) : base(original)
    {
    }
    #endregion
}
