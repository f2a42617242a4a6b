/*
 * Holds one time-entry record from the external system as an immutable record based on
 * ExternalJsonBase, with init-only properties fixed at creation. ToString writes a start label and
 * an opening bracket, then hands the builder to PrintMembers. PrintMembers lets the base record
 * print its own members first, then appends a label constant and a value for each property in
 * declaration order. EqualityContract ties record equality to this exact type.
 */
using System;
using System.Text;


namespace UniversalMigrator.Connectivity.Seltalio.Json
{
	public record DeprecatedTimeActivityJson : ExternalJsonBase
	{
		/// <summary>
		/// Record equality compares this value, so an instance equals only instances whose runtime
		/// type is also DeprecatedTimeActivityJson, even when every field matches.
		/// </summary>
		protected override Type EqualityContract => typeof(DeprecatedTimeActivityJson);

		/// <summary>
		/// When these nullable values are unset they print as an empty string after their label,
		/// because Nullable ToString returns an empty string when there is no value.
		/// </summary>
		public double? seltalio_pm__Acumulator_Seconds__c { get; init; }
		public string? seltalio_pm__Bill__c { get; init; }
		/// <summary>
		/// Billable and Amount are not nullable, so an unset record prints false and 0 instead of
		/// leaving them empty.
		/// </summary>
		public bool seltalio_pm__Billable__c { get; init; }

		public string? seltalio_pm__Billed_By__c { get; init; }
		public string? seltalio_pm__Bill_To__c { get; init; }
		public DateTimeOffset? seltalio_pm__Date__c { get; init; }
		public DateTimeOffset? seltalio_pm__End_Time__c { get; init; }
		public double? seltalio_pm__Duration__c { get; init; }
		public string? seltalio_pm__Matter__c { get; init; }
		public string? seltalio_pm__Note__c { get; init; }
		public decimal? seltalio_pm__Rate__c { get; init; }
		public DateTimeOffset? seltalio_pm__Start_Time__c { get; init; }
		public string? seltalio_pm__Status__c { get; init; }
		public decimal seltalio_pm__Amount__c { get; init; }
		public string? seltalio_pm__Task_Type__c { get; init; }
		public string? seltalio_pm__Team_Member__c { get; init; }
		public string? seltalio_pm__Time_Entry_Description__c { get; init; }
		public string? seltalio_pm__Time_Entry_Description_Long__c { get; init; }

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.RecordToStringStart);
			builder.Append(JsonConstants.OpenBracket);
			// PrintMembers here always returns true, so the space before the closing brace is
			// always written.
			if (this.PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');
			return builder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			// The comma and space are added only when the base reports having written something,
			// so no separator appears before the first own member.
			if (base.PrintMembers(builder))
				builder.Append(JsonConstants.CommaSpace);

			// Nothing is appended between pairs, so any punctuation between fields must come from
			// the label constants.
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Acumulator_Seconds__c);
			builder.Append(this.seltalio_pm__Acumulator_Seconds__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Bill__c);
			// Appending a null string adds nothing, so an unset text field leaves its label
			// directly followed by the next label.
			builder.Append(this.seltalio_pm__Bill__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Billable__c);
			builder.Append(this.seltalio_pm__Billable__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Billed_By__c);
			builder.Append(this.seltalio_pm__Billed_By__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Bill_To__c);
			builder.Append(this.seltalio_pm__Bill_To__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Date__c);
			// A set date is formatted with the current culture's default pattern, so output can
			// differ between machines.
			builder.Append(this.seltalio_pm__Date__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__End_Time__c);
			builder.Append(this.seltalio_pm__End_Time__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Duration__c);
			builder.Append(this.seltalio_pm__Duration__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Matter__c);
			builder.Append(this.seltalio_pm__Matter__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Note__c);
			builder.Append(this.seltalio_pm__Note__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Rate__c);
			builder.Append(this.seltalio_pm__Rate__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Start_Time__c);
			builder.Append(this.seltalio_pm__Start_Time__c.ToString());
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Status__c);
			builder.Append(this.seltalio_pm__Status__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Amount__c);
			builder.Append(this.seltalio_pm__Amount__c.ToString());

			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Task_Type__c);
			builder.Append(this.seltalio_pm__Task_Type__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Team_Member__c);
			builder.Append(this.seltalio_pm__Team_Member__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Time_Entry_Description__c);
			builder.Append(this.seltalio_pm__Time_Entry_Description__c);
			builder.Append(JsonConstants.DeprecatedTimeActivityJson.seltalio_pm__Time_Entry_Description_Long__c);
			builder.Append(this.seltalio_pm__Time_Entry_Description_Long__c);
			return true;
		}
	}
}
