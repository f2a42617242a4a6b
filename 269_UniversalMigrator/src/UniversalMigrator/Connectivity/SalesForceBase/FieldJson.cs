namespace UniversalMigrator.Connectivity.SalesForceBase
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Text.Json;
	using System.Text.Json.Serialization;
	using System.Collections.Immutable;

	/// <summary>
	/// Represents a Field returned from the SalesForce API
	/// </summary>
	public record FieldJson : JsonRecord
	{
		/// <summary>
		/// Gets or initializes a boolean indicating if this field is a auto number.
		/// </summary>
		/// <value>Is this field a auto number.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("autoNumber")]
		public bool AutoNumber { get; init; }

		/// <summary>
		/// Gets or initializes a count of the amount of bytes this field uses
		/// </summary>
		/// <value>How many bytes the field uses.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringValueConverter))]
		[JsonPropertyName("byteLength")]
		public int ByteLength { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field is a calculated field
		/// </summary>
		/// <value>Is this field a calculated field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("calculated")]
		public bool Calculated { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field has case sensitive data.
		/// </summary>
		/// <value>Does this field have case sensitive data.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("caseSensitive")]
		public bool CaseSensitive { get; init; }

		/// <summary>
		/// Gets or initializes the name of the controller if this field is a dependent field
		/// </summary>
		/// <value>The name of the controller.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("controllerName")]
		public string? ControllerName { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field can be created
		/// </summary>
		/// <value>Can this field be created.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("createable")]
		public bool Createable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field is a custom field
		/// </summary>
		/// <value>Is this a custom field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("custom")]
		public bool Custom { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if data translation is enabled on this picklist field.
		/// </summary>
		/// <value>Is data translation enabled.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("dataTranslationEnabled")]
		public bool DataTranslationEnabled { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the field is defaulted on create.
		/// </summary>
		/// <value>Is the field defaulted on create.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("defaultedOnCreate")]
		public bool DefaultedOnCreate { get; init; }

		/// <summary>
		/// Gets or initializes the formula used to set the default value of this field. 
		/// </summary>
		/// <value>The default value formula.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("defaultValueFormula")]
		public string? DefaultValueFormula { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this is a dependent picklist
		/// </summary>
		/// <value>Is this a dependent picklist.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("dependentPicklist")]
		public bool DependentPicklist { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field is deprecated and hidden.
		/// </summary>
		/// <value>Is this field deprecated and hidden.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("deprecatedAndHidden")]
		public bool DeprecatedAndHidden { get; init; }

		/// <summary>
		/// Gets or initializes the number of digits used for a decimal number. 
		/// </summary>
		/// <value>The number of digits after the decimal point.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringValueConverter))]
		[JsonPropertyName("digits")]
		public int Digits { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether to display the location of the statuses, in decimal units, where the geolocation data resides. 
		/// </summary>
		/// <value>Should show the geolocation data in decimal notation.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("displayLocationInDecimal")]
		public bool DisplayLocationInDecimal { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field is encrypted.
		/// </summary>
		/// <value>Is this field encrypted.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("encrypted")]
		public bool Encrypted { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the field can be used for aggregate queries.
		/// </summary>
		/// <value>Can this field be used for aggregate queries.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("aggregatable")]
		public bool Aggregatable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether to allow deletion of rows with foreign keys that are associated with other rows. This property is false for master-detail relationships and true for other relationship fields. For more information about the behavior associated with a cascade delete, see Handling Foreign Keys.
		/// </summary>
		/// <value>Should we cascade the delete to any foreign entities.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("cascadeDelete")]
		public bool CascadeDelete { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the field can be used as the foreign key in a multi-type relationship, where the field can point to multiple types of parent objects.
		/// </summary>
		/// <value>Is the field be used as the foreign key in a multi-type relationship.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("polymorphicForeignKey")]
		public bool PolymorphicForeignKey { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether the field can be queried using distance-based criteria. For more information, see "Query by Distance" in the SOQL and SOSL Reference or "location()" in the SOQL and SOSL Reference.
		/// </summary>
		/// <value>Can the field be queried using distance-based criteria.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("queryByDistance")]
		public bool QueryByDistance { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether to prevent deletion of rows with foreign keys that are associated with other rows.
		/// </summary>
		/// <value>Should we prevent deletion of rows with foreign keys in other entities.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("restrictedDelete")]
		public bool RestrictedDelete { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether the field is an Einstein prediction field.
		/// </summary>
		/// <value>Is the field an Einstein prediction field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("aiPredictionField")]
		public bool AiPredictionField { get; init; }

		/// <summary>
		/// Gets or initializes the name of the compound field this field belongs. Compound fields are the individual fields that compose the names of Address and Name fields. If the field is not a child of a compound field, this field is null.
		/// </summary>
		/// <value>Name of the compound field this field belongs.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("compoundFieldName")]
		public string? CompoundFieldName { get; init; }

		/// <summary>
		/// Gets or initializes a value indicating if a field is updated
		/// </summary>
		/// <value>Is the field updated.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("updateable")]
		public bool Updateable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field is used as an external ID.
		/// </summary>
		/// <value>Is this field used as an external ID.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("externalId")]
		public bool ExternalId { get; init; }

		/// <summary>
		/// Gets or initializes a value indicating which implementation the field should use to output data.
		/// </summary>
		/// <value>Which implementation the field should use to output data.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("extraTypeInfo")]
		public FieldJsonExtraTypeInfo? ExtraTypeInfo { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the filter is a valid operator that can be returned in a WHERE clause within a SOQL query.
		/// </summary>
		/// <value>Is the filter a valid operator that can be returned in a WHERE clause within a SOQL query.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("filterable")]
		public bool Filterable { get; init; }

		/// <summary>
		/// Gets or initializes an complex structure containing the filtered lookup information.
		/// </summary>
		/// <value>Filtered lookup info.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonConverter(typeof(JsonEmptyOrNullToFilteredLookupInfoConverter))]
		[JsonPropertyName("filteredLookupInfo")]
		public FilteredLookupInfo? FilteredLookupInfo { get; init; }

		/// <summary>
		/// Gets or initializes the Excel formula string used for this field. The string uses the same syntax as custom formula fields in Salesforce.
		/// </summary>
		/// <value>The Excel formula string used for this field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("formula")]
		public string? Formula { get; init; }
		
		/// <summary>
		/// Gets or initializes the calculated formula used for this field. The string uses the same syntax as formula fields in Salesforce. In formula strings, treat all number fields as non-nullable (the null keyword is not considered during arithmetic operations). In previous API versions, calculatedFormula returned null even when the field had a formula. Calling this for lookup or master-detail custom fields returns the formula for the foreign key that joins the objects in the relationship.
		/// </summary>
		/// <value>The calculated formula used for this field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("calculatedFormula")]
		public string? CalculatedFormula { get; init; }

		/// <summary>
		/// Gets or initializes a value indicating if the calculated field should treat null number fields as zero?
		/// </summary>
		/// <value>Should the calculated field should treat null number fields as zero?</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("formulaTreatNullNumberAsZero")]
		public bool FormulaTreatNullNumberAsZero { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether results can be grouped for this field in a query.
		/// </summary>
		/// <value>Can this field be used to group results for a query.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("groupable")]
		public bool Groupable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field has a high scale number
		/// </summary>
		/// <value>Does the field have a high scale number.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("highScaleNumber")]
		public bool HighScaleNumber { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the Id can be marked as "HTML Value" so that background links can be generated in a Salesforce Knowledge rich text area using the React UI framework.
		/// </summary>
		/// <value>Can the Id be marked as HTML.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("htmlFormatted")]
		public bool HtmlFormatted { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the can be used as an Id Lookup
		/// </summary>
		/// <value>Can the field be used for Id lookups.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("idLookup")]
		public bool IdLookup { get; init; }
		
		/// <summary>
		/// Gets or initializes the tooltip text that explains the purpose of this field to users.
		/// </summary>
		/// <value>The inline help text.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("inlineHelpText")]
		public string? InlineHelpText { get; init; }

		/// <summary>
		/// Gets or initializes the text that displays next to this field on an edit page.
		/// </summary>
		/// <value>Label shown near field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("label")]
		public string? Label { get; init; }

		/// <summary>
		/// Gets or initializes a value indicating the "Maximum Size" that this field may hold, expressed in the following units:
		/// Boolean, mobile extension, date, and numeric fields: number of digits
		/// 
		/// Currency plus precision fields: ((number of digits) - (decimal places)), so if a currency field can hold a trillion dollars and has two decimal places, its length is 10 (not 12 to account for the decimal point). Case-insensitive, case-sensitive, and clean status Email fields: 80 characters
		/// Encrypted text fields: 175 characters
		/// International phone number fields: 40 characters
		/// Multipicklist and picklist fields: maximum length of any label
		/// Multipicklist fields: 4,099
		/// Percent plus precision fields: (number of digits) + (decimal places)
		/// Phone and Text fields: 255 characters
		/// Initial versions of custom external address fields: 255 characters*
		/// Text area and long text area fields: 255 characters for each line up to the limit
		/// URL fields: 1,024 characters 
		/// </summary>
		/// <value>The maximum possible size of the field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringValueConverter))]
		[JsonPropertyName("length")]
		public int Length { get; init; }

		/// <summary>
		/// Gets or initializes the mask used by the client to validate this field, depending upon which values of the maskType property are applicable. For example, if the value of maskType is phone, a mask of +01 should be displayed in an edit field as a country code field which prepopulates with "+01".
		/// </summary>
		/// <value>The mask validation for the field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("mask")]
		public string? Mask { get; init; }

		/// <summary>
		/// Gets or initializes the masking character type that applies to this field. Possible values are:
		/// <br /><br />
		/// all - Accepts alphanumeric characters (0 and A characters in mask). No blank spaces allowed.
		/// alphaNumericSpace - Accepts alphanumeric characters (0 and A characters in mask). Blank spaces allowed.
		/// creditCard - Accepts numeric and space characters.
		/// email - Accepts alphanumeric characters (0 and A characters in mask). No blank spaces allowed.
		/// lastName - Accepts alphanumeric characters. Blank spaces allowed.
		/// none - No masking required.
		/// numeric - Accepts numeric characters (0 in mask).
		/// ssn - Accepts social security numbers (Social Security number format in the U.S.A.). Accepts nine digit numbers and returns "XXX-XX-XXXX" when field has focus and "***-**-XXXX" when it loses focus, where X is a digit.
		/// telephone - Accepts telephone numbers in a variety of formats.
		/// zip - Accepts zip codes (ZIP code format in the U.S.A.). Accepts nine digit numbers and returns "XXXXX-XXXX" when field has focus and "*****-XXXX" when it loses focus, where X is a digit.
		/// </summary>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("maskType")]
		public string? MaskType { get; init; }

		/// <summary>
		/// Gets or initializes the name of the field.
		/// </summary>
		/// <value>The name of the field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("name")]
		public string? Name { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this is a name field.
		/// </summary>
		/// <value>Is this a name field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("nameField")]
		public bool NameField { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if there can be more than one type of lookup object.
		/// </summary>
		/// <value>Can there be more than one lookup type.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("namePointing")]
		public bool NamePointing { get; init; }

		/// <summary>
		/// Gets or initializes if not true, the object must be created with a value for this field. 
		/// </summary>
		/// <value>Is object must be created with a value for this field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("nillable")]
		public bool Nillable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if it is possible to set field level security to restrict access to this field.
		/// </summary>
		/// <value>Can field level security be set for this field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("permissionable")]
		public bool Permissionable { get; init; }

		/// <summary>
		/// Gets or initializes an array containing the valid values for this picklist field. Describes the valid values for the field (applicable to picklist and multipicklist fields only); PicklistValue is defined in the PicklistValue complex type.
		/// </summary>
		/// <value>An array containing the valid values for this picklist field.</value>
		[JsonInclude]
		[JsonConverter(typeof(JsonEmptyOrNullToImmutableArrayConverter<PicklistItemJson>))]
		[JsonPropertyName("picklistValues")]
		public ImmutableArray<PicklistItemJson>? PicklistValues { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the field can be used as the foreign key in a multi-type relationship.
		/// </summary>
		/// <value>Can the field be used as the foreign key in a multi-type relationship.</value>
		[JsonInclude]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("polymorphicForgeinKey")]
		public bool PolymorphicForgeinKey { get; init; }

		/// <summary>
		/// Gets or initializes the maximum number of significant digits for a number. May not be returned for picklists or formula fields.
		/// </summary>
		/// <value>The maximum number of significant digits for a number.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringValueConverter))]
		[JsonPropertyName("precision")]
		public int Precision { get; init; }

		/// <summary>
		/// Gets or initializes the name of the relationship if this field is a child to parent relationship 
		/// </summary>
		/// <value>The name of the relationship.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("relationshipName")]
		public string? RelationshipName { get; init; }

		/// <summary>
		/// Gets or initializes reports the field order when you are setting up multiple name fields, so name fields with lower numbers display before ones with higher numbers. This property applies only when updating person accounts.
		/// </summary>
		/// <value>Where the field order is when you are setting up multiple name fields.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonConverter(typeof(JsonStringToNullableValueConverter<int>))]
		[JsonPropertyName("relationshipOrder")]
		public int? RelationshipOrder { get; init; }

		/// <summary>
		/// Gets or initializes the name of the field associated with the object in a relationship.
		/// </summary>
		/// <value>The name of the field associated with the object in a relationship.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("referenceTargetField")]
		public string? ReferenceTargetField { get; init; }

		/// <summary>
		/// Gets or initializes an array of type names this object is associated with if the field is a child.
		/// </summary>
		/// <value>An array of type names this object is associated with if the field is a child.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonConverter(typeof(JsonEmptyOrNullToImmutableArrayConverter<string>))]
		[JsonPropertyName("referenceTo")]
		public ImmutableArray<string>? ReferenceTo { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if the field is a picklist that allows more than one choice to be selected (such as a multi-select picklist), then the restrictedPicklist property is false. Otherwise, restrictedPicklist is true if the field is a picklist and false if the field is not. Despite its name, if a field is not a picklist, Boolean.FALSE is returned.
		/// </summary>
		/// <value>Only one choice can be selected for a picklist field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("restrictedPicklist")]
		public bool RestrictedPicklist { get; init; }

		/// <summary>
		/// Gets or initializes the number of decimal places for the field.
		/// </summary>
		/// <value>The no of decimal places to used.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringValueConverter))]
		[JsonPropertyName("scale")]
		public int Scale { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating whether this text based field is available in the Search prefilter. If true, the queryFilter argument is allowed. If false, the queryFilter argument is not allowed in the SearchResultsOptions class.
		/// </summary>
		/// <value>Is this text based field is available in the Search prefilter.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("searchPrefilterable")]
		public bool SearchPrefilterable { get; init; }

		/// <summary>
		/// Gets or initializes the underlying SOAP type used for the field.
		/// </summary>
		/// <value>The underlying SOAP type used for the field.</value>
		[JsonInclude]
		[JsonAllowNull]
		[JsonPropertyName("soapType")]
		public string? SoapType { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field can be used by the API to sort query results.
		/// </summary>
		/// <value>Can this field be used by the API to sort query results.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("sortable")]
		public bool Sortable { get; init; }

		/// <summary>
		/// Gets or initializes the underlying XSD type of the field. For information about these types of fields, see documentation on subtypes of XML Schema primitive datatypes. Possible types are:
		/// base64 - Indicates that the field is Base64-encoded binary data (if the field is, for example, an attachment).
		/// boolean - A string representing a Boolean value (true or false).
		/// currency - A currency indicator that is as opaque string. The uses a convention similar to java.util.Currency.
		/// date - Represents a date and no time of day.
		/// datetime - Represents date and time, with a frequency of up to one second.
		/// double - A floating-point data type with 64-bit format IEEE 754 values.
		/// email - A string that represents an e-mail address, such as x@y.com. Validated on the server.
		/// id - An ID value that represents a primary key for an object.
		/// int - A 32-bit number.
		/// percent - A percentage value that is an opaque sting.
		/// phone - Contains any type of phone number.
		/// picklist - Represents a list of restricted values available for this field.
		/// string - A UTF-8 encoded string.
		/// textarea - String that can include multiple lines of text separated by a carriage return and/or line feed.
		/// time - A time of day, such as 2:39PM
		/// url - A String that represents a Web address, such as http://www.salesforce.com. Validated on the server.
		/// </summary>
		/// <value>The type of data.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonEmptyAndNotRequiredToEnumJsonConverter<FieldJsonType>))]
		[JsonPropertyName("type")]
		public FieldJsonType Type { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicatingif this field can be used by a sales rep for a person account, which is unsupported for custom fields.
		/// </summary>
		/// <value>Can a sales rep for a person account use this field</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("unique")]
		public bool Unique { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if this field can be updated.
		/// </summary>
		/// <value>Is this field can be updated.</value>
		[JsonInclude]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("updatable")]
		public bool Updatable { get; init; }

		/// <summary>
		/// Gets or initializes a boolean indicating if a user must have read permission on a master of a detail field to create or update the detail field. (The master object represents the M in a MasterDetail relationship).
		/// </summary>
		/// <value>Must the user have read permission on a master of a detail field to create or update the detail field.</value>
		[JsonInclude]
		[JsonRequired]
		[JsonConverter(typeof(JsonStringBooleanConverter))]
		[JsonPropertyName("writeRequiresMasterRead")]
		public bool WriteRequiresMasterRead { get; init; }

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldJson" /> class.
		/// </summary>
		public FieldJson()
		{
		}

		#region To String

		/// <summary>
		/// Returns the debug string view.
		/// </summary>
		/// <param name="Builder">The builder to use to create the display string.</param>
		/// <returns>The current display builder for further work.</returns>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(this.Name)
			.Type.Add(this.Type)
			.Status
			.AddFlag(this.Calculated, "Calculated")
		;

		/// <summary>
		/// Returns the name of the type and it's public members.
		/// </summary>
		/// <returns>A string representation of this class.</returns>
		public override string ToString()
		{
			// ToString follows the record display convention: the type name, then the members in
			// braces, e.g. "FieldJson { AutoNumber = False, ByteLength = 18, ...
			// WriteRequiresMasterRead = False }". Renaming the type does not update the literal
			// below.
			var builder = new System.Text.StringBuilder();

			builder.Append("FieldJson");
			builder.Append(" { ");

			// PrintMembers always returns true here, so the space before the closing brace is
			// always added. The "{ }" form for an empty record never appears.
			if (this.PrintMembers(builder))
			{
				builder.Append(" ");
			}

			// The closing brace goes after the optional space, giving "... = False }" rather than
			// "... = False}".
			builder.Append("}");

			return builder.ToString();
		}

		/// <summary>
		/// Returns a list of public members and their values.
		/// </summary>
		/// <param name="builder">The StringBuilder to write the output to.</param>
		/// <returns>True if this object has members.</returns>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// Base members come first. The separator is added only when the base wrote something,
			// so no leading ", " appears if the base has no members.
			if (base.PrintMembers(builder)) builder.Append(", ");
			
			// Members are written in declaration order. GetHashCode, Equals and the copy
			// constructor list the same members in the same order, so adding or removing a
			// property means editing all four places.
			builder.Append("AutoNumber");
			builder.Append(" = ");
			builder.Append(this.AutoNumber.ToString());
			builder.Append(", ");
			
			builder.Append("ByteLength");
			builder.Append(" = ");
			builder.Append(this.ByteLength.ToString());
			builder.Append(", ");
			
			builder.Append("Calculated");
			builder.Append(" = ");
			builder.Append(this.Calculated.ToString());
			builder.Append(", ");
			
			builder.Append("CaseSensitive");
			builder.Append(" = ");
			builder.Append(this.CaseSensitive.ToString());
			builder.Append(", ");
			
			// Null strings append nothing, so a missing controller name shows as "ControllerName =
			// ," with no "null" text.
			builder.Append("ControllerName");
			builder.Append(" = ");
			builder.Append(this.ControllerName);
			builder.Append(", ");
			
			builder.Append("Createable");
			builder.Append(" = ");
			builder.Append(this.Createable.ToString());
			builder.Append(", ");
			
			builder.Append("Custom");
			builder.Append(" = ");
			builder.Append(this.Custom.ToString());
			builder.Append(", ");
			
			builder.Append("DataTranslationEnabled");
			builder.Append(" = ");
			builder.Append(this.DataTranslationEnabled.ToString());
			builder.Append(", ");
			
			builder.Append("DefaultedOnCreate");
			builder.Append(" = ");
			builder.Append(this.DefaultedOnCreate.ToString());
			builder.Append(", ");
			
			builder.Append("DefaultValueFormula");
			builder.Append(" = ");
			builder.Append(this.DefaultValueFormula);
			builder.Append(", ");
			
			builder.Append("DependentPicklist");
			builder.Append(" = ");
			builder.Append(this.DependentPicklist.ToString());
			builder.Append(", ");
			
			builder.Append("DeprecatedAndHidden");
			builder.Append(" = ");
			builder.Append(this.DeprecatedAndHidden.ToString());
			builder.Append(", ");
			
			builder.Append("Digits");
			builder.Append(" = ");
			builder.Append(this.Digits.ToString());
			builder.Append(", ");
			
			builder.Append("DisplayLocationInDecimal");
			builder.Append(" = ");
			builder.Append(this.DisplayLocationInDecimal.ToString());
			builder.Append(", ");
			
			builder.Append("Encrypted");
			builder.Append(" = ");
			builder.Append(this.Encrypted.ToString());
			builder.Append(", ");
			
			builder.Append("Aggregatable");
			builder.Append(" = ");
			builder.Append(this.Aggregatable.ToString());
			builder.Append(", ");
			
			builder.Append("CascadeDelete");
			builder.Append(" = ");
			builder.Append(this.CascadeDelete.ToString());
			builder.Append(", ");
			
			builder.Append("PolymorphicForeignKey");
			builder.Append(" = ");
			builder.Append(this.PolymorphicForeignKey.ToString());
			builder.Append(", ");
			
			builder.Append("QueryByDistance");
			builder.Append(" = ");
			builder.Append(this.QueryByDistance.ToString());
			builder.Append(", ");
			
			builder.Append("RestrictedDelete");
			builder.Append(" = ");
			builder.Append(this.RestrictedDelete.ToString());
			builder.Append(", ");
			
			builder.Append("AiPredictionField");
			builder.Append(" = ");
			builder.Append(this.AiPredictionField.ToString());
			builder.Append(", ");
			
			builder.Append("CompoundFieldName");
			builder.Append(" = ");
			builder.Append(this.CompoundFieldName);
			builder.Append(", ");
			
			builder.Append("Updateable");
			builder.Append(" = ");
			builder.Append(this.Updateable.ToString());
			builder.Append(", ");
			
			builder.Append("ExternalId");
			builder.Append(" = ");
			builder.Append(this.ExternalId.ToString());
			builder.Append(", ");
			
			builder.Append("ExtraTypeInfo");
			builder.Append(" = ");
			// ExtraTypeInfo is written with ToString() instead of being passed straight to Append
			// like the other reference-typed members. How that behaves when the value is null
			// depends on what FieldJsonExtraTypeInfo is.
			builder.Append(this.ExtraTypeInfo.ToString());
			builder.Append(", ");
			
			builder.Append("Filterable");
			builder.Append(" = ");
			builder.Append(this.Filterable.ToString());
			builder.Append(", ");
			
			builder.Append("FilteredLookupInfo");
			builder.Append(" = ");
			// Passed as an object, so Append calls its ToString. A null lookup info appends
			// nothing.
			builder.Append(this.FilteredLookupInfo);
			builder.Append(", ");
			
			builder.Append("Formula");
			builder.Append(" = ");
			builder.Append(this.Formula);
			builder.Append(", ");
			
			builder.Append("CalculatedFormula");
			builder.Append(" = ");
			builder.Append(this.CalculatedFormula);
			builder.Append(", ");
			
			builder.Append("FormulaTreatNullNumberAsZero");
			builder.Append(" = ");
			builder.Append(this.FormulaTreatNullNumberAsZero.ToString());
			builder.Append(", ");
			
			builder.Append("Groupable");
			builder.Append(" = ");
			builder.Append(this.Groupable.ToString());
			builder.Append(", ");
			
			builder.Append("HighScaleNumber");
			builder.Append(" = ");
			builder.Append(this.HighScaleNumber.ToString());
			builder.Append(", ");
			
			builder.Append("HtmlFormatted");
			builder.Append(" = ");
			builder.Append(this.HtmlFormatted.ToString());
			builder.Append(", ");
			
			builder.Append("IdLookup");
			builder.Append(" = ");
			builder.Append(this.IdLookup.ToString());
			builder.Append(", ");
			
			builder.Append("InlineHelpText");
			builder.Append(" = ");
			builder.Append(this.InlineHelpText);
			builder.Append(", ");
			
			builder.Append("Label");
			builder.Append(" = ");
			builder.Append(this.Label);
			builder.Append(", ");
			
			builder.Append("Length");
			builder.Append(" = ");
			builder.Append(this.Length.ToString());
			builder.Append(", ");
			
			builder.Append("Mask");
			builder.Append(" = ");
			builder.Append(this.Mask);
			builder.Append(", ");
			
			builder.Append("MaskType");
			builder.Append(" = ");
			builder.Append(this.MaskType);
			builder.Append(", ");
			
			builder.Append("Name");
			builder.Append(" = ");
			builder.Append(this.Name);
			builder.Append(", ");
			
			builder.Append("NameField");
			builder.Append(" = ");
			builder.Append(this.NameField.ToString());
			builder.Append(", ");
			
			builder.Append("NamePointing");
			builder.Append(" = ");
			builder.Append(this.NamePointing.ToString());
			builder.Append(", ");
			
			builder.Append("Nillable");
			builder.Append(" = ");
			builder.Append(this.Nillable.ToString());
			builder.Append(", ");
			
			builder.Append("Permissionable");
			builder.Append(" = ");
			builder.Append(this.Permissionable.ToString());
			builder.Append(", ");
			
			builder.Append("PicklistValues");
			builder.Append(" = ");
			// PicklistValues is a Nullable<ImmutableArray<T>>. Calling ToString on an empty
			// Nullable gives an empty string, so a missing list prints nothing. A present list
			// prints the ImmutableArray's own ToString, not the picklist items.
			builder.Append(this.PicklistValues.ToString());
			builder.Append(", ");
			
			builder.Append("PolymorphicForgeinKey");
			builder.Append(" = ");
			builder.Append(this.PolymorphicForgeinKey.ToString());
			builder.Append(", ");
			
			builder.Append("Precision");
			builder.Append(" = ");
			builder.Append(this.Precision.ToString());
			builder.Append(", ");
			
			builder.Append("RelationshipName");
			builder.Append(" = ");
			builder.Append(this.RelationshipName);
			builder.Append(", ");
			
			builder.Append("RelationshipOrder");
			builder.Append(" = ");
			// On a null int? this prints nothing. That keeps "not sent" distinct from an order of
			// 0 in the dump.
			builder.Append(this.RelationshipOrder.ToString());
			builder.Append(", ");
			
			builder.Append("ReferenceTargetField");
			builder.Append(" = ");
			builder.Append(this.ReferenceTargetField);
			builder.Append(", ");
			
			builder.Append("ReferenceTo");
			builder.Append(" = ");
			// As with PicklistValues, a missing reference list prints nothing and a present one
			// does not list its type names.
			builder.Append(this.ReferenceTo.ToString());
			builder.Append(", ");
			
			builder.Append("RestrictedPicklist");
			builder.Append(" = ");
			builder.Append(this.RestrictedPicklist.ToString());
			builder.Append(", ");
			
			builder.Append("Scale");
			builder.Append(" = ");
			builder.Append(this.Scale.ToString());
			builder.Append(", ");
			
			builder.Append("SearchPrefilterable");
			builder.Append(" = ");
			builder.Append(this.SearchPrefilterable.ToString());
			builder.Append(", ");
			
			builder.Append("SoapType");
			builder.Append(" = ");
			builder.Append(this.SoapType);
			builder.Append(", ");
			
			builder.Append("Sortable");
			builder.Append(" = ");
			builder.Append(this.Sortable.ToString());
			builder.Append(", ");
			
			builder.Append("Type");
			builder.Append(" = ");
			// Prints the enum member name, not the wire string the converter read.
			builder.Append(this.Type.ToString());
			builder.Append(", ");
			
			builder.Append("Unique");
			builder.Append(" = ");
			builder.Append(this.Unique.ToString());
			builder.Append(", ");
			
			builder.Append("Updatable");
			builder.Append(" = ");
			builder.Append(this.Updatable.ToString());
			builder.Append(", ");
			
			builder.Append("WriteRequiresMasterRead");
			builder.Append(" = ");
			// There is no trailing ", " after the last member. ToString adds the space before the
			// closing brace.
			builder.Append(this.WriteRequiresMasterRead.ToString());

			// Always true because this type always writes members. ToString relies on this to
			// decide the closing spacing.
			return true;
		}

		#endregion

		#region Equals

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
		public override int GetHashCode()
		{
			// The hash starts from the base hash so base members take part. It must stay
			// consistent with Equals: every member compared there is mixed in here.
			int hash = base.GetHashCode();
			// Each step multiplies by -1521134295 and adds the member's hash. This overflows and
			// wraps in the default unchecked context instead of throwing. Because it multiplies
			// before adding, swapping two lines changes the result. Two flags that are both True
			// still hash differently by position, e.g. true,false versus false,true.
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoNumber);
			hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(ByteLength);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Calculated);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CaseSensitive);
			// EqualityComparer<string>.Default hashes a null string as 0, so optional strings need
			// no null check.
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ControllerName);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Createable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Custom);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DataTranslationEnabled);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DefaultedOnCreate);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultValueFormula);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DependentPicklist);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DeprecatedAndHidden);
			hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(Digits);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DisplayLocationInDecimal);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Encrypted);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Aggregatable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CascadeDelete);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(PolymorphicForeignKey);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(QueryByDistance);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(RestrictedDelete);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AiPredictionField);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CompoundFieldName);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Updateable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(ExternalId);
			// The nullable comparer gives 0 for a missing value, so absent extra type info is
			// hashed without a check.
			hash = hash * -1521134295 + EqualityComparer<FieldJsonExtraTypeInfo?>.Default.GetHashCode(ExtraTypeInfo);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Filterable);
			hash = hash * -1521134295 + EqualityComparer<FilteredLookupInfo?>.Default.GetHashCode(FilteredLookupInfo);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Formula);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CalculatedFormula);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(FormulaTreatNullNumberAsZero);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Groupable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(HighScaleNumber);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(HtmlFormatted);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IdLookup);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(InlineHelpText);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Label);
			hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(Length);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Mask);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MaskType);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(NameField);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(NamePointing);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Nillable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Permissionable);
			// The hash of an ImmutableArray comes from the reference of its underlying array, not
			// its items. Two separately parsed fields with identical picklists therefore usually
			// hash differently.
			hash = hash * -1521134295 + EqualityComparer<ImmutableArray<PicklistItemJson>?>.Default.GetHashCode(PicklistValues);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(PolymorphicForgeinKey);
			hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(Precision);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RelationshipName);
			// A null RelationshipOrder hashes as 0. The same happens for an order of 0, which only
			// costs a collision because Equals still tells them apart.
			hash = hash * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(RelationshipOrder);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceTargetField);
			// Same reference-based hashing as PicklistValues: matching type-name lists from
			// different parses do not count as equal.
			hash = hash * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(ReferenceTo);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(RestrictedPicklist);
			hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(Scale);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(SearchPrefilterable);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SoapType);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Sortable);
			hash = hash * -1521134295 + EqualityComparer<FieldJsonType>.Default.GetHashCode(Type);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Unique);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Updatable);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(WriteRequiresMasterRead);
			// The hash is only as stable as the members, and all of them are init-only. It
			// therefore cannot change after construction unless a referenced object changes.
			return hash;
		}

		/// <summary>
		/// Returns a value that indicates whether to objects are equal.
		/// </summary>
		/// <param name="other">The other to compare this object to.</param>
		/// <returns>true if the obejcts are equal; otherwise false.</returns>
		public virtual bool Equals(FieldJson? other)
		{
			// && binds tighter than ||, so this reads as "same instance, or (base equal and every
			// member equal)". The ReferenceEquals check makes self-comparison skip all member
			// checks. other is dereferenced only after base.Equals returns true, so base.Equals
			// must return false for a null argument. The order of the member checks only affects
			// how soon a mismatch stops the comparison. Equals for ImmutableArray members compares
			// array references, so two records built from identical JSON compare unequal whenever
			// either array list is non-empty. Flags read from "true" strings and from real
			// booleans compare equal, because the converters have already turned both into bool.
			return
				ReferenceEquals(this, other) ||
				base.Equals(other) &&
				EqualityComparer<bool>.Default.Equals(this.AutoNumber, other.AutoNumber) &&
				EqualityComparer<int>.Default.Equals(this.ByteLength, other.ByteLength) &&
				EqualityComparer<bool>.Default.Equals(this.Calculated, other.Calculated) &&
				EqualityComparer<bool>.Default.Equals(this.CaseSensitive, other.CaseSensitive) &&
				EqualityComparer<string>.Default.Equals(this.ControllerName, other.ControllerName) &&
				EqualityComparer<bool>.Default.Equals(this.Createable, other.Createable) &&
				EqualityComparer<bool>.Default.Equals(this.Custom, other.Custom) &&
				EqualityComparer<bool>.Default.Equals(this.DataTranslationEnabled, other.DataTranslationEnabled) &&
				EqualityComparer<bool>.Default.Equals(this.DefaultedOnCreate, other.DefaultedOnCreate) &&
				EqualityComparer<string>.Default.Equals(this.DefaultValueFormula, other.DefaultValueFormula) &&
				EqualityComparer<bool>.Default.Equals(this.DependentPicklist, other.DependentPicklist) &&
				EqualityComparer<bool>.Default.Equals(this.DeprecatedAndHidden, other.DeprecatedAndHidden) &&
				EqualityComparer<int>.Default.Equals(this.Digits, other.Digits) &&
				EqualityComparer<bool>.Default.Equals(this.DisplayLocationInDecimal, other.DisplayLocationInDecimal) &&
				EqualityComparer<bool>.Default.Equals(this.Encrypted, other.Encrypted) &&
				EqualityComparer<bool>.Default.Equals(this.Aggregatable, other.Aggregatable) &&
				EqualityComparer<bool>.Default.Equals(this.CascadeDelete, other.CascadeDelete) &&
				EqualityComparer<bool>.Default.Equals(this.PolymorphicForeignKey, other.PolymorphicForeignKey) &&
				EqualityComparer<bool>.Default.Equals(this.QueryByDistance, other.QueryByDistance) &&
				EqualityComparer<bool>.Default.Equals(this.RestrictedDelete, other.RestrictedDelete) &&
				EqualityComparer<bool>.Default.Equals(this.AiPredictionField, other.AiPredictionField) &&
				EqualityComparer<string>.Default.Equals(this.CompoundFieldName, other.CompoundFieldName) &&
				EqualityComparer<bool>.Default.Equals(this.Updateable, other.Updateable) &&
				EqualityComparer<bool>.Default.Equals(this.ExternalId, other.ExternalId) &&
				EqualityComparer<FieldJsonExtraTypeInfo?>.Default.Equals(this.ExtraTypeInfo, other.ExtraTypeInfo) &&
				EqualityComparer<bool>.Default.Equals(this.Filterable, other.Filterable) &&
				EqualityComparer<FilteredLookupInfo?>.Default.Equals(this.FilteredLookupInfo, other.FilteredLookupInfo) &&
				EqualityComparer<string?>.Default.Equals(this.Formula, other.Formula) &&
				EqualityComparer<string?>.Default.Equals(this.CalculatedFormula, other.CalculatedFormula) &&
				EqualityComparer<bool>.Default.Equals(this.FormulaTreatNullNumberAsZero, other.FormulaTreatNullNumberAsZero) &&
				EqualityComparer<bool>.Default.Equals(this.Groupable, other.Groupable) &&
				EqualityComparer<bool>.Default.Equals(this.HighScaleNumber, other.HighScaleNumber) &&
				EqualityComparer<bool>.Default.Equals(this.HtmlFormatted, other.HtmlFormatted) &&
				EqualityComparer<bool>.Default.Equals(this.IdLookup, other.IdLookup) &&
				EqualityComparer<string>.Default.Equals(this.InlineHelpText, other.InlineHelpText) &&
				EqualityComparer<string>.Default.Equals(this.Label, other.Label) &&
				EqualityComparer<int>.Default.Equals(this.Length, other.Length) &&
				EqualityComparer<string>.Default.Equals(this.Mask, other.Mask) &&
				EqualityComparer<string>.Default.Equals(this.MaskType, other.MaskType) &&
				EqualityComparer<string>.Default.Equals(this.Name, other.Name) &&
				EqualityComparer<bool>.Default.Equals(this.NameField, other.NameField) &&
				EqualityComparer<bool>.Default.Equals(this.NamePointing, other.NamePointing) &&
				EqualityComparer<bool>.Default.Equals(this.Nillable, other.Nillable) &&
				EqualityComparer<bool>.Default.Equals(this.Permissionable, other.Permissionable) &&
				EqualityComparer<ImmutableArray<PicklistItemJson>?>.Default.Equals(this.PicklistValues, other.PicklistValues) &&
				EqualityComparer<bool>.Default.Equals(this.PolymorphicForgeinKey, other.PolymorphicForgeinKey) &&
				EqualityComparer<int>.Default.Equals(this.Precision, other.Precision) &&
				EqualityComparer<string>.Default.Equals(this.RelationshipName, other.RelationshipName) &&
				EqualityComparer<int?>.Default.Equals(this.RelationshipOrder, other.RelationshipOrder) &&
				EqualityComparer<string>.Default.Equals(this.ReferenceTargetField, other.ReferenceTargetField) &&
				EqualityComparer<ImmutableArray<string>?>.Default.Equals(this.ReferenceTo, other.ReferenceTo) &&
				EqualityComparer<bool>.Default.Equals(this.RestrictedPicklist, other.RestrictedPicklist) &&
				EqualityComparer<int>.Default.Equals(this.Scale, other.Scale) &&
				EqualityComparer<bool>.Default.Equals(this.SearchPrefilterable, other.SearchPrefilterable) &&
				EqualityComparer<string>.Default.Equals(this.SoapType, other.SoapType) &&
				EqualityComparer<bool>.Default.Equals(this.Sortable, other.Sortable) &&
				EqualityComparer<FieldJsonType>.Default.Equals(this.Type, other.Type) &&
				EqualityComparer<bool>.Default.Equals(this.Unique, other.Unique) &&
				EqualityComparer<bool>.Default.Equals(this.Updatable, other.Updatable) &&
				EqualityComparer<bool>.Default.Equals(this.WriteRequiresMasterRead, other.WriteRequiresMasterRead);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldJson" /> class. This constructor
		/// is a copy constructor that copies from the original object provided.
		/// </summary>
		/// <param name="original">The original value to copy from.</param>
		protected FieldJson(FieldJson original) : base(original)
		{
			// This is the record copy constructor that a "with" expression calls. The base part is
			// copied first by base(original), then each member here. References are copied as-is:
			// strings, lookup info, extra type info and the immutable arrays are shared with the
			// original, not cloned. Init-only setters are allowed here because this is a
			// constructor. A property added to the type but missing here keeps its default in
			// every "with" copy.
			this.AutoNumber = original.AutoNumber;
			this.ByteLength = original.ByteLength;
			this.Calculated = original.Calculated;
			this.CaseSensitive = original.CaseSensitive;
			this.ControllerName = original.ControllerName;
			this.Createable = original.Createable;
			this.Custom = original.Custom;
			this.DataTranslationEnabled = original.DataTranslationEnabled;
			this.DefaultedOnCreate = original.DefaultedOnCreate;
			this.DefaultValueFormula = original.DefaultValueFormula;
			this.DependentPicklist = original.DependentPicklist;
			this.DeprecatedAndHidden = original.DeprecatedAndHidden;
			this.Digits = original.Digits;
			this.DisplayLocationInDecimal = original.DisplayLocationInDecimal;
			this.Encrypted = original.Encrypted;
			this.Aggregatable = original.Aggregatable;
			this.CascadeDelete = original.CascadeDelete;
			this.PolymorphicForeignKey = original.PolymorphicForeignKey;
			this.QueryByDistance = original.QueryByDistance;
			this.RestrictedDelete = original.RestrictedDelete;
			this.AiPredictionField = original.AiPredictionField;
			this.CompoundFieldName = original.CompoundFieldName;
			this.Updateable = original.Updateable;
			this.ExternalId = original.ExternalId;
			this.ExtraTypeInfo = original.ExtraTypeInfo;
			this.Filterable = original.Filterable;
			this.FilteredLookupInfo = original.FilteredLookupInfo;
			this.Formula = original.Formula;
			this.CalculatedFormula = original.CalculatedFormula;
			this.FormulaTreatNullNumberAsZero = original.FormulaTreatNullNumberAsZero;
			this.Groupable = original.Groupable;
			this.HighScaleNumber = original.HighScaleNumber;
			this.HtmlFormatted = original.HtmlFormatted;
			this.IdLookup = original.IdLookup;
			this.InlineHelpText = original.InlineHelpText;
			this.Label = original.Label;
			this.Length = original.Length;
			this.Mask = original.Mask;
			this.MaskType = original.MaskType;
			this.Name = original.Name;
			this.NameField = original.NameField;
			this.NamePointing = original.NamePointing;
			this.Nillable = original.Nillable;
			this.Permissionable = original.Permissionable;
			// Copies the Nullable wrapper. The copy points at the same underlying array, so the
			// copy and the original stay equal under the reference-based array comparison.
			this.PicklistValues = original.PicklistValues;
			this.PolymorphicForgeinKey = original.PolymorphicForgeinKey;
			this.Precision = original.Precision;
			this.RelationshipName = original.RelationshipName;
			this.RelationshipOrder = original.RelationshipOrder;
			this.ReferenceTargetField = original.ReferenceTargetField;
			// As with PicklistValues, sharing the array means a "with" copy still compares equal
			// to its source.
			this.ReferenceTo = original.ReferenceTo;
			this.RestrictedPicklist = original.RestrictedPicklist;
			this.Scale = original.Scale;
			this.SearchPrefilterable = original.SearchPrefilterable;
			this.SoapType = original.SoapType;
			this.Sortable = original.Sortable;
			// Type is an enum value copied directly. The converter that mapped empty input to an
			// enum value is not re-run.
			this.Type = original.Type;
			this.Unique = original.Unique;
			this.Updatable = original.Updatable;
			this.WriteRequiresMasterRead = original.WriteRequiresMasterRead;
		}

		#endregion
	}
}
