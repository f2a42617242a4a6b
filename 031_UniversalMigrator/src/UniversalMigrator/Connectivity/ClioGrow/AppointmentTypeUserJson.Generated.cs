/*
 * Models users, each with an optional array of appointment types, and an internal container whose
 * optional Users array wraps them for deserialization.
 */
#nullable restore
namespace UniversalMigrator.Connectivity.ClioGrow
{
	public record AppointmentTypeUserJson
		: System.Text.Json.JsonRecord<long>
		, System.IEquatable<AppointmentTypeUserJson?>
	{
		/// <summary>
		/// The Nullable wrapper lets a missing array stay null, distinct from a present but empty
		/// ImmutableArray.
		/// </summary>
		public System.Nullable<System.Collections.Immutable.ImmutableArray<AppointmentTypeJson>>
			Appointment_Types
		{
			get; init;
		}
	} //end AppointmentTypeUserJson

	internal record AppointmentTypeUserContainerJson
		: System.Text.Json.JsonRecord
		, System.IEquatable<AppointmentTypeUserContainerJson?>
	{
		public System.Nullable<System.Collections.Immutable.ImmutableArray<AppointmentTypeUserJson>>
			Users
		{
			get; init;
		}
	} //end AppointmentTypeUserContainerJson
} //end UniversalMigrator.Connectivity.ClioGrow
