/*
 * Factory for search conditions. The ObjectType and Quick overloads that take a value return a
 * finished equals condition. The parameterless forms, Property and Id return a
 * FieldSearchConditionBuilder with only the field set, leaving the operator and value to the
 * caller. IncludeDeleted and Limit return conditions that add query parameters.
 */
namespace UniversalMigrator.Connectivity.MFiles;

public static class ISearchConditions
{
	public static FieldSearchCondition ObjectType(long ObjectTypeId)
	{
		return new FieldSearchCondition
		{
			Field = ISearchFields.ObjectType,
			Operator = ISearchOperators.IsEqualTo,
			Value = ISearchValues.Create(ObjectTypeId)
		};
	}

	public static FieldSearchCondition Quick(string Value)
	{
		return new FieldSearchCondition
		{
			Field = ISearchFields.Quick,
			Operator = ISearchOperators.IsEqualTo,
			Value = ISearchValues.Create(Value)
		};
	}

	/// <summary>
	/// The field is derived from the property id; the operator and value are chosen later on the
	/// returned builder.
	/// </summary>
	public static FieldSearchConditionBuilder Property(long PropertyId)
	{
		return new FieldSearchConditionBuilder
		{
			Field = ISearchFields.Property(PropertyId),
		};
	}

	public static FieldSearchConditionBuilder Id()
	{
		return new FieldSearchConditionBuilder
		{
			Field = ISearchFields.Id,
		};
	}

	public static FieldSearchConditionBuilder ObjectType()
	{
		return new FieldSearchConditionBuilder
		{
			Field = ISearchFields.ObjectType,
		};
	}

	public static FieldSearchConditionBuilder Quick()
	{
		return new FieldSearchConditionBuilder
		{
			Field = ISearchFields.Quick,
		};
	}

	/// <summary>
	/// With Include false, the condition adds no query parameter at all.
	/// </summary>
	public static ISearchCondition IncludeDeleted(bool Include = true)
	{
		return new IncludeDeletedSearchCondition
		{
			Include = Include
		};
	}

	/// <summary>
	/// No range check is made, so zero or negative values pass through; for example, Limit(50)
	/// gives the parameter Limit=50.
	/// </summary>
	public static ISearchCondition Limit(int Value)
	{
		return new LimitSearchCondition
		{ 
			Value = Value
		};
	}
}
