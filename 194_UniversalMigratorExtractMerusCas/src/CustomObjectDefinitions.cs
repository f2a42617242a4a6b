/*
 * Builds the id strings and custom-field value frames for custom objects. Each object type name is
 * the text of its own property name. Record ids, field definition ids and picklist ids are built
 * by chaining PrefixId: type, then field name, then value. The value builders take the field name
 * from the caller's argument text, keep only its last dot segment, and all end in the string
 * builder.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal static partial class CustomObjectDefinitions
{
	/// <summary>
	/// nameof makes each type string equal its property name, for example
	/// "CustomObjectType_Damage".
	/// </summary>
	public static       string  CustomObjectType_Damage        { get; } = nameof(CustomObjectType_Damage      );
	public static       string  CustomObjectType_Injury        { get; } = nameof(CustomObjectType_Injury      );
	public static       string  CustomObjectType_GeneralIncident { get; } = nameof(CustomObjectType_GeneralIncident);
	public static       string  CustomObjectType_Settlement    { get; } = nameof(CustomObjectType_Settlement  );
	public static       string  CustomObjectType_VehicleAccident{ get; } = nameof(CustomObjectType_VehicleAccident);
	                    
	public static       string  GetDamageId(long? Id) => CustomObjectType_Damage.PrefixId(Id);
	public static       string  GetInjuryId(long? Id) => CustomObjectType_Injury.PrefixId(Id);
	public static           string  GetGeneralIncidentId(long? Id) => CustomObjectType_GeneralIncident.PrefixId(Id);
	public static       string  GetSettlementId(long? Id) => CustomObjectType_Settlement.PrefixId(Id);
	public static       string  GetVehicleAccidentId(long? Id) => CustomObjectType_VehicleAccident.PrefixId(Id);

	public static       string  GetCustomObjectCustomFieldDefinitinionId(string ParentType, string FieldName) => ParentType.PrefixId(FieldName);
	/// <summary>
	/// A null value turns into an empty string here, so every null picks the same picklist id under
	/// that field.
	/// </summary>
	public static       string  GetCustomObjectCustomFieldPicklistId(string ParentType, string FieldName, long? Value) => GetCustomObjectCustomFieldPicklistId(ParentType, FieldName, $"{Value}");
	public static       string  GetCustomObjectCustomFieldPicklistId(string ParentType, string FieldName, string Value) => GetCustomObjectCustomFieldDefinitinionId(ParentType, FieldName).PrefixId(Value);

	/// <summary>
	/// Every occurrence of "FIELD_PREFIX" is replaced by "Inj: " in any letter case.
	/// </summary>
	public static       string  GetCustomObjectCustomFieldDefinitinionName(string? Input) => Input.Coalesce().Replace("FIELD_PREFIX", "Inj: ", StringComparison.InvariantCultureIgnoreCase);

	/// <summary>
	/// Argument text such as "Input.Details.Status" becomes "Status". Blank input gives an empty
	/// name.
	/// </summary>
	private static       string  GetSafeFieldName(string? Input) => Input.Coalesce().SplitDot(StringSplitOptions.RemoveEmptyEntries).LastOrDefault().Coalesce();

	/// <summary>
	/// When FieldName is left out, the compiler fills in the text of the Value argument. The value
	/// id joins the parent id with the field name, so each field has one value per parent.
	/// </summary>
	public static       Frame<CustomFieldValuePacket> GetCustomObjectCustomFieldValue_String(string ParentId, string ParentType, string Value, [CallerArgumentExpression(nameof(Value))] string? FieldName = default)
	{
		FieldName                      = GetSafeFieldName(FieldName);
		Frame<CustomFieldValuePacket> y = new();

		y.Original.Id                  = Frame.AggregateId(ParentId, FieldName);
		y.Original.Value               = Value.Coalesce();
		
		y.Original.Parent              = PolymorphicIds.From(ParentId, ParentType);
		y.Original.CustomFieldDefinition.Id = GetCustomObjectCustomFieldDefinitinionId(ParentType, FieldName);

		return y.CreateIfValid()!;
	}

	public static       Frame<CustomFieldValuePacket> GetCustomObjectCustomFieldValue_Picklist(string ParentId, string ParentType, long? Value, [CallerArgumentExpression(nameof(Value))] string? FieldName = default)
	{
		var s = GetSafeFieldName(FieldName);
		var v = GetCustomObjectCustomFieldPicklistId(ParentType, s, Value);
		// The field name is passed on explicitly. Without it the called method would receive the
		// argument text "v" as the field name.
		return GetCustomObjectCustomFieldValue_String(ParentId, ParentType, v, s);
	}

	public static       Frame<CustomFieldValuePacket> GetCustomObjectCustomFieldValue_Date(string ParentId, string ParentType, string? Value, [CallerArgumentExpression(nameof(Value))] string? FieldName = default)
	{
		// Stays "N/A" when the value does not parse as a date.
		var v = "N/A";
		
		if (Value.Parse().AsDateOnly().TryGetValue() is {} x)
			v = CustomFieldValuePacket.StringValue(x);
		
		// FieldName is passed on so that the caller's argument text is used, not "v".
		return GetCustomObjectCustomFieldValue_String(ParentId, ParentType, v, FieldName);
	}
}
