/*
 * Copies the shared fields of an activity into a bill entry and turns "<br>" tags in the note into
 * CRLF line breaks, ignoring case.
 */
namespace UniversalMigrator.Inject.Clio;

using CYNOVIA.Clio.Entities.Json;
using System;
using System.Net.Http;

public class CreateBillCommandActivityInfo
	{
	public DateTimeOffset? Date { get; set; }
	public long? Id { get; set; }
	public string? Note { get; set; }
	public decimal Price { get; set; }
	public decimal? Quantity { get; set; }
	public long? User_ID { get; set; }
	public virtual void FromActivity(ActivityJson Activity)
		{
		Date = Activity.Date;
		Id = Activity.Id;
		Note = Activity.Note;
		Price = Activity.Price;
		Quantity = Activity.Quantity;
		// This can be null.
		User_ID = Activity?.User?.Id;
		// Runs after the copy, so the converted note replaces the raw one.
		Note = Note?.Replace("<br>", "\u000d\u000a", StringComparison.InvariantCultureIgnoreCase);
		}
	}
