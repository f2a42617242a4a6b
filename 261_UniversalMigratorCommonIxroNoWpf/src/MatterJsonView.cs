/*
 * Holds one matter as flat string fields covering location, practice area, responsible attorney,
 * client and matter, and adds a short matter summary to the debugger display built by the base
 * record.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public record MatterJsonView
		: DisplayRecord
	{
		/// <summary>
		/// Every field starts as an empty string, so an unset value reads as "" rather than null.
		/// </summary>
		public string Id { get; init; } = "";
		public string Location_Id { get; init; } = "";
		public string Location_Name { get; init; } = "";
		public string Location_Description { get; init; } = "";
		public string PracticeArea_Id { get; init; } = "";
		public string PracticeArea_Name { get; init; } = "";
		public string ResponsibleAttorney_Id { get; init; } = "";
		public string ResponsibleAttorney_Name { get; init; } = "";
		public string Client_Id { get; init; } = "";
		public string Client_DisplayNumber { get; init; } = "";
		public string Client_Name { get; init; } = "";
		public string Matter_Id { get; init; } = "";
		public string Matter_DisplayNumber { get; init; } = "";
		public string Matter_Name { get; init; } = "";
		public string Matter_Description { get; init; } = "";
		public string Matter_Status { get; init; } = "";
		/// <summary>
		/// Chains onto the base builder: Id goes under Id, the matter status under Status, and the
		/// client name and matter description together under Data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(this.Id)
			.Status.Add(this.Matter_Status)
			.Data.Add(new string[]{ this.Client_Name, this.Matter_Description });
	}
}
