/*
 * Groups four optional arrays of activity and task codes, one array for each code record kind, and
 * writes all four into the record's text form.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	record ActivityCodeResponseJson : JsonRecord
	{
		/// <summary>
		/// Nullable, so a list that was never set stays null instead of becoming an empty array.
		/// </summary>
		public ImmutableArray<ActivityCodeJson>? ActivityCodes 
		{
			get;
			init;
		}	
		
		public ImmutableArray<UtbmsActivityCodeJson>? UtbmsActivityCodes 
		{
			get;
			init;
		}	
		
		public ImmutableArray<UtbmsTaskCodeJson>? UtbmsTaskCodes 
		{
			get;
			init;
		}	
		
		public ImmutableArray<CustomUtbmsTaskCodeJson>? UtbmsCustomTaskCodes 
		{
			get;
			init;
		}

		/// <summary>
		/// The record's ToString calls this. The separator is added only when the base wrote
		/// members, and returning true tells the caller that content was appended.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append($"{nameof(ActivityCodes)} = {ActivityCodes}");
			builder.Append($", {nameof(UtbmsActivityCodes)} = {UtbmsActivityCodes}");
			builder.Append($", {nameof(UtbmsTaskCodes)} = {UtbmsTaskCodes}");
			builder.Append($", {nameof(UtbmsCustomTaskCodes)} = {UtbmsCustomTaskCodes}");

			return true;
		}
	}
}
