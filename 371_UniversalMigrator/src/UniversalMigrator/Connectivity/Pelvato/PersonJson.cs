/*
 * Immutable record for a person read from JSON, keyed by a string through JsonRecord<string>.
 * Phone and cell numbers each keep their area code and number in separate fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record PersonJson : JsonRecord<string>
	{
		public string Name
		{
			get;
			init;
		} = null!;

		public string Initials
		{
			get;
			init;
		} = null!;

		public string FirstName
		{
			get;
			init;
		} = null!;

		public string LastName
		{
			get;
			init;
		} = null!;

		public string PhoneAreaCode
		{
			get;
			init;
		} = null!;

		public string PhoneNumber
		{
			get;
			init;
		} = null!;

		public string CellAreaCode
		{
			get;
			init;
		} = null!;

		public string CellNumber
		{
			get;
			init;
		} = null!;

		public string Email
		{
			get;
			init;
		} = null!;

		public string Role
		{
			get;
			init;
		} = null!;

		public string Title
		{
			get;
			init;
		} = null!;

		public bool IsFormerStaff
		{
			get;
			init;
		}

		/// <summary>
		/// Appends Name to the base display, then passes IsFormerStaff to Status.IsNotEnabled, so
		/// former staff show as not enabled in the debugger view.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name).Status.IsNotEnabled(this.IsFormerStaff);
		}
	}
}
