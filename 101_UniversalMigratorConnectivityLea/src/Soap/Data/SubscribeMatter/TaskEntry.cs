/*
 * Maps one Task XML element, its child elements, an Action attribute and any loose text inside it.
 * All date values stay as raw strings and are never parsed.
 */
using System;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot("Task")]
public record TaskEntry : DisplayRecord, IDeleteCode
{
	[XmlElement("MatterId")]
	public string? MatterId { get; init; }

	[XmlElement("FirmId")]
	public string? FirmId { get; init; }

	[XmlElement("TaskId")]
	public string? TaskId { get; init; }

	[XmlElement("StaffId")]
	public string? StaffId { get; init; }

	[XmlElement("Last_Modified_Date")]
	public string? LastModifiedDate { get; init; }

	[XmlElement("Created_Date")]
	public string? CreatedDate { get; init; }

	[XmlElement("Completed_Date")]
	public string? CompletedDate { get; init; }

	[XmlElement("Status")]
	public string? Status { get; init; }

	[XmlElement("Subject")]
	public string? Subject { get; init; }

	[XmlElement("Task_Outlook_GUID")]
	public string? TaskOutlookGUID { get; init; }

	[XmlElement("DeleteCode")]
	public string? DeleteCode { get; init; }

	[XmlElement("Owner")]
	public TaskAttendee? Owner { get; init; }

	/// <summary>
	/// Typed as object, so XmlSerializer does not convert this element's content to a fixed type.
	/// </summary>
	[XmlElement("TaskTemplateId")]
	public object? TaskTemplateId { get; init; }

	[XmlElement("DueDate")]
	public string? DueDate { get; init; }

	[XmlElement("Importance")]
	public string? Importance { get; init; }

	[XmlElement("Start_Date")]
	public string? StartDate { get; init; }

	/// <summary>
	/// The "DueDate" and "Due_Date" element names are separate, so each is stored on its own
	/// property.
	/// </summary>
	[XmlElement("Due_Date")]
	public string? Due_Date { get; init; }

	[XmlAttribute("Action")]
	public string? Action { get; init; }

	/// <summary>
	/// Catches character data placed directly inside Task, alongside its child elements.
	/// </summary>
	[XmlText]
	public string? Text { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(TaskId).Data.Add(Subject).Status.Add(Status);
	}
}
