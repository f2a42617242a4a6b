/*
 * Immutable record of one matter's details. Name, intake staff, synopsis and title must be set
 * when it is created. Case numbers, dates and billing client may stay null.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;  

public record MatterGetJson : JsonRecord<string>
{
	public required string IntakeStaffId { get; init; }

	public required string CaseName { get; init; }

	public string? AlternateCaseNumber1 { get; init; }

	public string? AlternateCaseNumber2 { get; init; }

	public DateTime? DateClosed { get; init; }

	public DateTime? DateOpened { get; init; }

	public QuickContactJson? BillingClient { get; init; }

	public required string Synopsis { get; init; }

	public required string Title { get; init; }

	/// <summary>
	/// Debugger text adds Title after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Data.Add(Title);
}
