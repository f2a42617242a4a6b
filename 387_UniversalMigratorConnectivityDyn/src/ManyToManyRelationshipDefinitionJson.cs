/*
 * Holds the description of a many-to-many relationship: for each of the two entities an intersect
 * attribute, a logical name, a navigation property name and an associated menu configuration, plus
 * the intersect entity's name. Values are set once through init accessors into readonly fields,
 * and the copy constructor carries them into copies made by with-expressions. Equals, GetHashCode
 * and PrintMembers each cover the same nine members after the base record's. A new member must be
 * added to all of them, and to the copy constructor, or equal records could hash or print
 * differently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;
public record ManyToManyRelationshipDefinitionJson : RelationshipDefinitionJson
{
	#region members
	/// <summary>
	/// Backing fields for the init-only properties below; they are written only while an instance
	/// is built, by an object initializer, a with-expression or the copy constructor.
	/// </summary>
	private readonly RelationshipDefinitionJsonAssociatedMenuConfiguration entity1AssociatedMenuConfiguration;
	private readonly RelationshipDefinitionJsonAssociatedMenuConfiguration entity2AssociatedMenuConfiguration;
	private readonly string entity1IntersectAttribute;
	private readonly string entity1LogicalName;
	private readonly string entity1NavigationPropertyName;
	private readonly string entity2IntersectAttribute;
	private readonly string entity2LogicalName;
	private readonly string entity2NavigationPropertyName;
	private readonly string intersectEntityName;
	#endregion
	#region constructors
	/// <summary>
	/// Initializes a new instance of the <see cref="ManyToManyRelationshipDefinitionJson"/> class.
	/// </summary>
	public ManyToManyRelationshipDefinitionJson()
	{
	}

    /// <summary>
    /// Reports this exact type, so a base instance or another derived record with matching shared
    /// values is not treated as the same kind of record.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(ManyToManyRelationshipDefinitionJson);

    #endregion
    #region properties
    /// <summary>
    /// Equality and hashing for this member use the nested record's own value equality, not
    /// reference identity.
    /// </summary>
    public RelationshipDefinitionJsonAssociatedMenuConfiguration Entity1AssociatedMenuConfiguration
    {
        get => entity1AssociatedMenuConfiguration;
		init => entity1AssociatedMenuConfiguration = value;
    }

    public RelationshipDefinitionJsonAssociatedMenuConfiguration Entity2AssociatedMenuConfiguration
    {
        get => entity2AssociatedMenuConfiguration;
		init => entity2AssociatedMenuConfiguration = value;
    }

    public string Entity1IntersectAttribute
    {
        get => entity1IntersectAttribute;
		init => entity1IntersectAttribute = value;
    }

    public string Entity1LogicalName
    {
        get => entity1LogicalName;
		init => entity1LogicalName = value;
    }

    public string Entity1NavigationPropertyName
    {
        get => entity1NavigationPropertyName;
		init => entity1NavigationPropertyName = value;
    }

    public string Entity2IntersectAttribute
    {
        get => entity2IntersectAttribute;
		init => entity2IntersectAttribute = value;
    }

    public string Entity2LogicalName
    {
        get => entity2LogicalName;
		init => entity2LogicalName = value;
    }

    public string Entity2NavigationPropertyName
    {
        get => entity2NavigationPropertyName;
		init => entity2NavigationPropertyName = value;
    }

    public string IntersectEntityName
    {
        get => intersectEntityName;
		init => intersectEntityName = value;
    }

	#endregion
	#region ToString
	/// <summary>
	/// Produces text such as "ManyToManyRelationshipDefinitionJson { &lt;base members&gt;,
	/// Entity1AssociatedMenuConfiguration = ..., IntersectEntityName = x }".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("ManyToManyRelationshipDefinitionJson");
		builder.Append(" { ");
		if (PrintMembers(builder)) builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
    #endregion
    #region protected members
    /// <summary>
    /// Appends the base members first, then the nine members here in declaration order as "Name =
    /// value" pairs separated by ", ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base reports that it wrote something, so no leading
        // comma appears after "{ ".
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("Entity1AssociatedMenuConfiguration");
        builder.Append(" = ");
        // Append(object) writes the nested record's ToString text; a null value writes nothing,
        // leaving "Entity1AssociatedMenuConfiguration = , ".
        builder.Append(Entity1AssociatedMenuConfiguration);
        builder.Append(", ");
        builder.Append("Entity2AssociatedMenuConfiguration");
        builder.Append(" = ");
        builder.Append(Entity2AssociatedMenuConfiguration);
        builder.Append(", ");
        builder.Append("Entity1IntersectAttribute");
        builder.Append(" = ");
        builder.Append(Entity1IntersectAttribute);
        builder.Append(", ");
        builder.Append("Entity1LogicalName");
        builder.Append(" = ");
        builder.Append(Entity1LogicalName);
        builder.Append(", ");
        builder.Append("Entity1NavigationPropertyName");
        builder.Append(" = ");
        builder.Append(Entity1NavigationPropertyName);
        builder.Append(", ");
        builder.Append("Entity2IntersectAttribute");
        builder.Append(" = ");
        builder.Append(Entity2IntersectAttribute);
        builder.Append(", ");
        builder.Append("Entity2LogicalName");
        builder.Append(" = ");
        builder.Append(Entity2LogicalName);
        builder.Append(", ");
        builder.Append("Entity2NavigationPropertyName");
        builder.Append(" = ");
        builder.Append(Entity2NavigationPropertyName);
        builder.Append(", ");
        builder.Append("IntersectEntityName");
        builder.Append(" = ");
        builder.Append(IntersectEntityName);
        // Returning true tells ToString that members were written, so it adds a space before the
        // closing brace.
        return true;
    }
    #endregion
    #region object
    /// <summary>
    /// Folds the base hash and each member's hash in turn, multiplying by -1521134295 before adding
    /// the next; null members contribute 0. The members and their order match Equals, so equal
    /// records get equal hashes.
    /// </summary>
    public override int GetHashCode() =>
        (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.GetHashCode(Entity1AssociatedMenuConfiguration)) * -1521134295 + EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.GetHashCode(Entity2AssociatedMenuConfiguration)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity1IntersectAttribute)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity1LogicalName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity1NavigationPropertyName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity2IntersectAttribute)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity2LogicalName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Entity2NavigationPropertyName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(IntersectEntityName));
	#endregion
	#region object
	/// <summary>
	/// A reference match returns true at once. The member comparisons read other's properties, so
	/// they rely on base.Equals returning false for a null other. Strings compare ordinally, so
	/// logical names that differ only in case are unequal.
	/// </summary>
	public virtual bool Equals(ManyToManyRelationshipDefinitionJson? other) => (object)this == other || (base.Equals((RelationshipDefinitionJson?)other) && EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.Equals(Entity1AssociatedMenuConfiguration, other.Entity1AssociatedMenuConfiguration) && EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.Equals(Entity2AssociatedMenuConfiguration, other.Entity2AssociatedMenuConfiguration) && EqualityComparer<string>.Default.Equals(Entity1IntersectAttribute, other.Entity1IntersectAttribute) && EqualityComparer<string>.Default.Equals(Entity1LogicalName, other.Entity1LogicalName) && EqualityComparer<string>.Default.Equals(Entity1NavigationPropertyName, other.Entity1NavigationPropertyName) && EqualityComparer<string>.Default.Equals(Entity2IntersectAttribute, other.Entity2IntersectAttribute) && EqualityComparer<string>.Default.Equals(Entity2LogicalName, other.Entity2LogicalName) && EqualityComparer<string>.Default.Equals(Entity2NavigationPropertyName, other.Entity2NavigationPropertyName) && EqualityComparer<string>.Default.Equals(IntersectEntityName, other.IntersectEntityName));
	#endregion
	#region protected constructor
    /// <summary>
    /// Invoked when a with-expression clones the record: the base constructor copies the inherited
    /// state, then each field here is copied before the with-expression's init assignments run.
    /// </summary>
    protected ManyToManyRelationshipDefinitionJson(ManyToManyRelationshipDefinitionJson original) : base(original)
    {
        // Shallow copy: the clone shares the same menu configuration instances as the original.
        entity1AssociatedMenuConfiguration = original.entity1AssociatedMenuConfiguration;
        entity2AssociatedMenuConfiguration = original.entity2AssociatedMenuConfiguration;
        entity1IntersectAttribute = original.entity1IntersectAttribute;
        entity1LogicalName = original.entity1LogicalName;
        entity1NavigationPropertyName = original.entity1NavigationPropertyName;
        entity2IntersectAttribute = original.entity2IntersectAttribute;
        entity2LogicalName = original.entity2LogicalName;
        entity2NavigationPropertyName = original.entity2NavigationPropertyName;
        intersectEntityName = original.intersectEntityName;
    }
    #endregion
}
