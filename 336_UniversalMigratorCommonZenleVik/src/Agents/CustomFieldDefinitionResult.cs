/*
 * Stores, for each of five parent types, the field a custom field definition maps to: a custom
 * field by numeric id or a core field by name. The SetItem overloads turn a long, string or item
 * into an item, and the item overload returns a copy with one slot replaced; GetItem reads the
 * slots with the same parent-type mapping. ToString serializes the record as JSON with the default
 * configured serializer, TryParse deserializes it, and both Id implementations return that JSON,
 * so the id changes whenever any slot changes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public record CustomFieldDefinitionResult : DisplayRecord, IHasId<string>, IHasId, IParsable<CustomFieldDefinitionResult>
{
    public CustomFieldDefinitionResultItem? Matter { get; init; }
    public CustomFieldDefinitionResultItem? Contact_Person { get; init; }
	public CustomFieldDefinitionResultItem? Contact_Company { get; init; }
	public CustomFieldDefinitionResultItem? TimeActivity { get; init; }
	public CustomFieldDefinitionResultItem? ExpenseActivity { get; init; }

    public CustomFieldDefinitionResult SetItem(CustomFieldDefinitionParentType Type, object? Value)
    {
        // A null value returns this unchanged. A boxed int does not match the long pattern, so it
        // throws NotImplementedException like any other unhandled type.
        return Value switch
        {
            long x => SetItem(Type, x),
            string x => SetItem(Type, x),
            CustomFieldDefinitionResultItem x => SetItem(Type, x),
			null => this,
            _ => throw new NotImplementedException()
        };
    }

    public CustomFieldDefinitionResult SetItem(CustomFieldDefinitionParentType Type, long Id)
    {
        // Only CustomFieldId is set; CoreFieldName stays null in the new item.
        return SetItem(Type, new CustomFieldDefinitionResultItem { CustomFieldId = Id });
    }

    public CustomFieldDefinitionResult SetItem(CustomFieldDefinitionParentType Type, string Field)
    {
        // Only CoreFieldName is set; CustomFieldId stays null.
        return SetItem(Type, new CustomFieldDefinitionResultItem { CoreFieldName = Field });
    }

    /// <summary>
    /// Returns a new record with only the slot for Type replaced; the original instance is not
    /// modified. A parent type other than the five handled throws.
    /// </summary>
    public CustomFieldDefinitionResult SetItem(CustomFieldDefinitionParentType Type, CustomFieldDefinitionResultItem Value)
    {
        // Each with expression makes a copy, so this is never changed even though ret starts as
        // this.
        var ret = this;
        if (Type is CustomFieldDefinitionParentType.Case)
        {
            ret = ret with { Matter = Value };
        }
        else if (Type is CustomFieldDefinitionParentType.Client)
        {
            ret = ret with { Contact_Person = Value };
        }
        else if (Type is CustomFieldDefinitionParentType.Company)
        {
            ret = ret with { Contact_Company = Value };
        }
        else if (Type is CustomFieldDefinitionParentType.Time)
        {
            ret = ret with { TimeActivity = Value };
        }
        else if (Type is CustomFieldDefinitionParentType.Expense)
        {
            ret = ret with { ExpenseActivity = Value };
        }
        else
        {
            throw new NotImplementedException();
		}
        return ret;
    }

    public CustomFieldDefinitionResultItem? GetItem(CustomFieldDefinitionParentType Type)
    {
		// The mapping here must stay in step with SetItem: for example, Client reads
		// Contact_Person and Company reads Contact_Company.
		return Type switch
		{
			CustomFieldDefinitionParentType.Case => Matter,
			CustomFieldDefinitionParentType.Client => Contact_Person,
			CustomFieldDefinitionParentType.Company => Contact_Company,
			CustomFieldDefinitionParentType.Time => TimeActivity,
			CustomFieldDefinitionParentType.Expense => ExpenseActivity,
			_ => throw new NotImplementedException()
		};
	}

    /// <summary>
    /// The id is the full JSON text, not a stored key.
    /// </summary>
    string IHasId<string>.Id => ToString();
    string IHasId.Id => ToString();

	// Parsers
	public static CustomFieldDefinitionResult Parse(string s, IFormatProvider? provider)
	{
		CustomFieldDefinitionResult? result;
		if (TryParse(s, provider, out result))
		{
			return result;
		}
		// A failed parse surfaces as InvalidOperationException, with no detail about the cause.
		throw new InvalidOperationException();
	}

	public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out CustomFieldDefinitionResult result)
	{
		bool ret = false;
		result = null;
		// Any exception from deserialization is swallowed, and the method returns false.
		try
		{
			var x = ConfiguredJsonSerializers.Default.Deserialize<CustomFieldDefinitionResult>(s);
			// A JSON literal null deserializes to null and is also reported as false.
			if (x is not null)
			{
				result = x;
				ret = true;
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}
		return ret;
	}
    public override string ToString()
    {
		return ConfiguredJsonSerializers.Default.Serialize(this);
    }
	/// <summary>
	/// Overridden so the record's printed form lists the five slots explicitly after any base
	/// members.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
        // The base returns true when it wrote members, which is why a separator is added before
        // the first slot.
        if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Matter = ");
		// A null slot appends nothing, so an empty slot prints as "Matter = " followed directly by
		// the comma.
		builder.Append(this.Matter);
		builder.Append(", Contact_Person = ");
		builder.Append(this.Contact_Person);
		builder.Append(", Contact_Company = ");
		builder.Append(this.Contact_Company);
		builder.Append(", TimeActivity = ");
		builder.Append(this.TimeActivity);
		builder.Append(", ExpenseActivity = ");
		builder.Append(this.ExpenseActivity);
		return true;
	}
}

/// <summary>
/// The SetItem overloads set only one of the two fields, but nothing here stops both from being
/// set.
/// </summary>
public record CustomFieldDefinitionResultItem : DisplayRecord
{
    public long? CustomFieldId { get; init; }
    public string? CoreFieldName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
				   .Data.AddExpression(this.CustomFieldId)
				   .Data.AddExpression(this.CoreFieldName);
	}

	/// <summary>
	/// Reproduces the record's default printed layout, using the PrintMembers below.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append("CustomFieldDefinitionResultItem");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("CustomFieldId = ");
		// Calling ToString on an empty long? gives an empty string, so a missing id prints as
		// nothing.
		builder.Append(((long?)this.CustomFieldId).ToString());
		builder.Append(", CoreFieldName = ");
		builder.Append(this.CoreFieldName);
		return true;
	}
}
