/*
 * Holds one matter's field values as an immutable record that System.Text.Json reads and writes
 * through the property names, and prints those values for diagnostics. Five of the date properties
 * are read and written through JsonDateConverter; all other properties use the serializer's
 * default handling. ToString and PrintMembers together produce the text form: ToString writes the
 * type name and braces, PrintMembers fills in the base members and then every property of this
 * record in declaration order. Instances are set once through init accessors and never changed
 * afterwards.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    using System;
    using System.Text;
    using System.Text.Json.Serialization;
    using UniversalMigrator.Connectivity.SalesForceBase.Json;
    
    public record MatterCommand : CommandBase
	{
		/// <summary>
		/// The new modifier hides a Name member inherited from CommandBase, so code that reaches an
		/// instance through a CommandBase-typed reference sees the base member, not this one.
		/// </summary>
		public new String? Name { get; init; }
		/// <summary>
		/// Non-nullable Boolean properties take the default false when the input has no value for
		/// them, so an absent value cannot be told apart from an explicit false; the same holds for
		/// the other two Boolean properties.
		/// </summary>
		public Boolean seltalio_pm__Billable_Matter__c { get; init; }
		public String? seltalio_pm__Billing_Type__c { get; init; }
		/// <summary>
		/// Nullable Decimal stays null when the input has no value, unlike the Boolean properties.
		/// </summary>
		public Decimal? seltalio_pm__Budget__c { get; init; }
		public String? seltalio_pm__lit_Case_Manager__c { get; init; }
		public String? seltalio_pm__Case_Title__c { get; init; }
		public String? seltalio_pm__Case_Type__c { get; init; }
		public String? seltalio_pm__Client__c { get; init; }
		/// <summary>
		/// Date properties without a JsonConverter attribute, such as this one, use the
		/// serializer's built-in DateTimeOffset handling.
		/// </summary>
		public DateTimeOffset? seltalio_pm__Closed_Date__c { get; init; }
		public String? seltalio_pm__Closed_Reason_Details__c { get; init; }
		public String? seltalio_pm__Companion__c { get; init; }
		public Decimal? seltalio_pm__Contingency_Fee_Rate__c { get; init; }
		public String? seltalio_pm__Court__c { get; init; }
		public String? seltalio_pm__Description__c { get; init; }
		public DateTimeOffset? seltalio_pm__Discharge_Date__c { get; init; }
		public String? seltalio_pm__Display_Name__c { get; init; }
		public String? seltalio_pm__Docket_Number__c { get; init; }
		public DateTimeOffset? seltalio_pm__Close_Date__c { get; init; }
		/// <summary>
		/// A JsonConverter attribute applies only to the property directly below it, so each date
		/// property that needs JsonDateConverter carries its own attribute.
		/// </summary>
		[JsonConverter(typeof(JsonDateConverter))]
		public DateTimeOffset? seltalio_pm__Filed_Date__c { get; init; }
		[JsonConverter(typeof(JsonDateConverter))]
		public DateTimeOffset? seltalio_pm__Incident_date__c { get; init; }
		public String? Internal_Law_Firm__c { get; init; }
		public Boolean seltalio_ext__Private__c { get; init; }
		public String? seltalio_pm__Lost_Reason__c { get; init; }
		public String? seltalio_pm__Matter_Address_1__c { get; init; }
		public String? seltalio_pm__Matter_Address_2__c { get; init; }
		public String? seltalio_pm__Matter_City__c { get; init; }
		public String? seltalio_pm__lit_Matter_County__c { get; init; }
		public Boolean seltalio_pm__Matter_Has_Budget__c { get; init; }
		public String? seltalio_pm__Matter_Plan__c { get; init; }
		public String? seltalio_pm__Matter_Postal_Code__c { get; init; }
		public String? seltalio_pm__Matter_State__c { get; init; }
		public DateTimeOffset? seltalio_pm__Open_Date__c { get; init; }
		public String? seltalio_pm__OpposingParty__c { get; init; }
		public String? seltalio_pm__Originating_Attorney__c { get; init; }
		public Decimal? seltalio_pm__lit_Partner_Attorney_Fee__c { get; init; }
		[JsonConverter(typeof(JsonDateConverter))]
		public DateTimeOffset? seltalio_pm__Pending_Date__c { get; init; }
		public String? seltalio_pm__Principal_Attorney__c { get; init; }
		public String? seltalio_pm__lit_Referral_Partner__c { get; init; }
		public Decimal? seltalio_pm__lit_Referral_Partner_Fee_Percent__c { get; init; }
		public String? seltalio_pm__Matter_Stage_Activity__c { get; init; }
		public String? seltalio_pm__Starting_Matter_Stage_Override__c { get; init; }
		public String? seltalio_pm__Status__c { get; init; }
		[JsonConverter(typeof(JsonDateConverter))]
		 public DateTimeOffset? seltalio_pm__Statute_Of_Limitations__c { get; init; }
		[JsonConverter(typeof(JsonDateConverter))]
		public DateTimeOffset? seltalio_pm__Trial_Date__c { get; init; }

		/// <summary>
		/// Builds the text form, for example "MatterCommand { Name = A, ... }", by wrapping the
		/// output of PrintMembers in the type name and braces.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("MatterCommand");
			stringBuilder.Append(" { ");
			// The space before the closing brace is added only when PrintMembers reports it wrote
			// something; the override below always returns true, so the space is always present.
			if (this.PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes the base record's members first, then this record's members as label and value
		/// pairs, using hand-written label literals; renaming a property does not change its label
		/// here.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// The base call returns true only when it wrote at least one member, and only then is
			// a separator needed before this record's first label.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("Name = ");
			// Casting to object selects the Append(object) overload, which appends nothing for
			// null, so a null Name leaves "Name = " followed directly by the next separator.
			builder.Append((object?)Name);
			builder.Append(", withlitify_pm__Billable_Matter__c= ");
			// Boolean.ToString writes "True" or "False".
			builder.Append(this.seltalio_pm__Billable_Matter__c.ToString());
			builder.Append(", withlitify_pm__Billing_Type__c= ");
			builder.Append((object?)seltalio_pm__Billing_Type__c);
			builder.Append(", withlitify_pm__Budget__c= ");
			// ToString on an empty Nullable returns an empty string, so a null budget prints as
			// nothing after its label; a set value is formatted with the current culture.
			builder.Append(this.seltalio_pm__Budget__c.ToString());
			builder.Append(", withlitify_pm__lit_Case_Manager__c= ");
			builder.Append((object?)seltalio_pm__lit_Case_Manager__c);
			builder.Append(", withlitify_pm__Case_Title__c= ");
			builder.Append((object?)seltalio_pm__Case_Title__c);
			builder.Append(", withlitify_pm__Case_Type__c= ");
			builder.Append((object?)seltalio_pm__Case_Type__c);
			builder.Append(", withlitify_pm__Client__c= ");
			builder.Append((object?)seltalio_pm__Client__c);
			builder.Append(", withlitify_pm__Closed_Date__c= ");
			// DateTimeOffset values are formatted with the current culture's default pattern, so
			// the printed text can differ between machines.
			builder.Append(this.seltalio_pm__Closed_Date__c.ToString());
			builder.Append(", withlitify_pm__Closed_Reason_Details__c= ");
			builder.Append((object?)seltalio_pm__Closed_Reason_Details__c);
			builder.Append(", withlitify_pm__Companion__c= ");
			builder.Append((object?)seltalio_pm__Companion__c);
			builder.Append(", withlitify_pm__Contingency_Fee_Rate__c= ");
			builder.Append(this.seltalio_pm__Contingency_Fee_Rate__c.ToString());
			builder.Append(", withlitify_pm__Court__c= ");
			builder.Append((object?)seltalio_pm__Court__c);
			builder.Append(", withlitify_pm__Description__c= ");
			builder.Append((object?)seltalio_pm__Description__c);
			builder.Append(", withlitify_pm__Discharge_Date__c= ");
			builder.Append(this.seltalio_pm__Discharge_Date__c.ToString());
			builder.Append(", withlitify_pm__Display_Name__c= ");
			builder.Append((object?)seltalio_pm__Display_Name__c);
			builder.Append(", withlitify_pm__Docket_Number__c= ");
			builder.Append((object?)seltalio_pm__Docket_Number__c);
			builder.Append(", withlitify_pm__Close_Date__c= ");
			builder.Append(this.seltalio_pm__Close_Date__c.ToString());
			builder.Append(", withlitify_pm__Filed_Date__c= ");
			// This property is printed through DateTimeOffset.ToString, not through
			// JsonDateConverter, so its printed text need not match its JSON form.
			builder.Append(this.seltalio_pm__Filed_Date__c.ToString());
			builder.Append(", withlitify_pm__Incident_date__c= ");
			builder.Append(this.seltalio_pm__Incident_date__c.ToString());
			builder.Append(", withInternal_Law_Firm__c= ");
			builder.Append((object?)Internal_Law_Firm__c);
			builder.Append(", withlitify_ext__Private__c= ");
			builder.Append(this.seltalio_ext__Private__c.ToString());
			builder.Append(", withlitify_pm__Lost_Reason__c= ");
			builder.Append((object?)seltalio_pm__Lost_Reason__c);
			builder.Append(", withlitify_pm__Matter_Address_1__c= ");
			builder.Append((object?)seltalio_pm__Matter_Address_1__c);
			builder.Append(", withlitify_pm__Matter_Address_2__c= ");
			builder.Append((object?)seltalio_pm__Matter_Address_2__c);
			builder.Append(", withlitify_pm__Matter_City__c= ");
			builder.Append((object?)seltalio_pm__Matter_City__c);
			builder.Append(", withlitify_pm__lit_Matter_County__c= ");
			builder.Append((object?)seltalio_pm__lit_Matter_County__c);
			builder.Append(", withlitify_pm__Matter_Has_Budget__c= ");
			builder.Append(this.seltalio_pm__Matter_Has_Budget__c.ToString());
			builder.Append(", withlitify_pm__Matter_Plan__c= ");
			builder.Append((object?)seltalio_pm__Matter_Plan__c);
			builder.Append(", withlitify_pm__Matter_Postal_Code__c= ");
			builder.Append((object?)seltalio_pm__Matter_Postal_Code__c);
			builder.Append(", withlitify_pm__Matter_State__c= ");
			builder.Append((object?)seltalio_pm__Matter_State__c);
			builder.Append(", withlitify_pm__Open_Date__c= ");
			builder.Append(this.seltalio_pm__Open_Date__c.ToString());
			builder.Append(", withlitify_pm__OpposingParty__c= ");
			builder.Append((object?)seltalio_pm__OpposingParty__c);
			builder.Append(", withlitify_pm__Originating_Attorney__c= ");
			builder.Append((object?)seltalio_pm__Originating_Attorney__c);
			builder.Append(", withlitify_pm__lit_Partner_Attorney_Fee__c= ");
			builder.Append(this.seltalio_pm__lit_Partner_Attorney_Fee__c.ToString());
			builder.Append(", withlitify_pm__Pending_Date__c= ");
			builder.Append(this.seltalio_pm__Pending_Date__c.ToString());
			builder.Append(", withlitify_pm__Principal_Attorney__c= ");
			builder.Append((object?)seltalio_pm__Principal_Attorney__c);
			builder.Append(", withlitify_pm__lit_Referral_Partner__c= ");
			builder.Append((object?)seltalio_pm__lit_Referral_Partner__c);
			builder.Append(", withlitify_pm__lit_Referral_Partner_Fee_Percent__c= ");
			builder.Append(this.seltalio_pm__lit_Referral_Partner_Fee_Percent__c.ToString());
			builder.Append(", withlitify_pm__Matter_Stage_Activity__c= ");
			builder.Append((object?)seltalio_pm__Matter_Stage_Activity__c);
			builder.Append(", withlitify_pm__Starting_Matter_Stage_Override__c= ");
			builder.Append((object?)seltalio_pm__Starting_Matter_Stage_Override__c);
			builder.Append(", withlitify_pm__Status__c= ");
			builder.Append((object?)seltalio_pm__Status__c);
			builder.Append(", withlitify_pm__Statute_Of_Limitations__c= ");
			builder.Append(this.seltalio_pm__Statute_Of_Limitations__c.ToString());
			builder.Append(", withlitify_pm__Trial_Date__c= ");
			builder.Append(this.seltalio_pm__Trial_Date__c.ToString());
			// Returning true tells ToString, and any derived record calling this method, that
			// members were written and a separator or closing space is needed.
			return true;
		}
	}
}
