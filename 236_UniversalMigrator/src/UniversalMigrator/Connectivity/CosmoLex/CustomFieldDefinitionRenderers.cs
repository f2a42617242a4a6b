namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Helper methods for parsing CustomFieldDefinition renderer <see cref="string"/>s
/// and <see cref="RegionalizedString"/> repetitions of those names.
/// </summary>
public static class CustomFieldDefinitionRenderers
{
	#region String representations

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.String_SingleLine"/>.
	/// </summary>
	public static RegionalizedString String_SingleLine { get; } =
		"STRING_SINGLE_LINE".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.String_MultiLine"/>.
	/// </summary>
	public static RegionalizedString String_MultiLine { get; } =
		"STRING_MULTI_LINE".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.Url"/>.
	/// </summary>
	public static RegionalizedString Url { get; } =
		"URL".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.PickList"/>.
	/// </summary>
	public static RegionalizedString PickList { get; } =
		"PICKLIST".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.Date"/>.
	/// </summary>
	public static RegionalizedString Date { get; } =
		"DATE".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.Money"/>.
	/// </summary>
	public static RegionalizedString Money { get; } =
		"MONEY".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.Number"/>.
	/// </summary>
	public static RegionalizedString Number { get; } =
		"NUMBER".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.OptionList"/>.
	/// </summary>
	public static RegionalizedString OptionList { get; } =
		"OPTIONLIST".AsText();

	/// <summary>
	/// A textual representation of <see cref="CustomFieldDefinitionRenderer.Contact"/>.
	/// </summary>
	public static RegionalizedString Contact { get; } =
		"CONTACT".AsText();

	#endregion

	/// <summary>
	/// Convert a String representation to the corresponding enum value.
	/// </summary>
	public static CustomFieldDefinitionRenderer Parse( string Input )
	{
		// Input that matches none of the texts, including null or empty, stays Unknown; nothing
		// throws.
		var Output = CustomFieldDefinitionRenderer.Unknown;

		// The first matching text wins, and each text maps to exactly one enum member; matching
		// follows RegionalizedString.Equals, so its case rules apply. A new renderer needs both a
		// text property and a branch here.
		if ( CustomFieldDefinitionRenderers.String_SingleLine.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.String_SingleLine;
		else if ( CustomFieldDefinitionRenderers.String_MultiLine.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.String_MultiLine;
		else if ( CustomFieldDefinitionRenderers.Url.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.Url;
		else if ( CustomFieldDefinitionRenderers.PickList.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.PickList;
		else if ( CustomFieldDefinitionRenderers.Date.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.Date;
		else if ( CustomFieldDefinitionRenderers.Money.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.Money;
		else if ( CustomFieldDefinitionRenderers.Number.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.Number;
		else if ( CustomFieldDefinitionRenderers.OptionList.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.OptionList;
		else if ( CustomFieldDefinitionRenderers.Contact.Equals( Input ) )
			Output = CustomFieldDefinitionRenderer.Contact;

		// Unknown is the only result for input with no matching text.
		return Output;
	}
}
