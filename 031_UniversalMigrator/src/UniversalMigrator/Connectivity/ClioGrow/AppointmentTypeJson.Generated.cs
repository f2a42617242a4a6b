/*
 * Holds one appointment type from JSON: a record built on JsonRecord<long> with optional slug,
 * name, description and location strings, set only at initialization.
 */
#nullable restore
namespace UniversalMigrator.Connectivity.ClioGrow
{
	public record AppointmentTypeJson
		: System.Text.Json.JsonRecord<long>
		, System.IEquatable<AppointmentTypeJson?>
	{
		public string? Slug
		{
			get; init;
		}

		public string?
			Name
		{
			get; init;
		}


		public string?
			Description
		{
			get; init;
		}

		public string? Location
		{
			get; init;
		}

		/// <summary>
		/// Appends Name to the display data the base builder produces, so entries can be told apart
		/// by name.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder
			(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(Name);
	} //end AppointmentTypeJson
} //end UniversalMigrator.Connectivity.ClioGrow
