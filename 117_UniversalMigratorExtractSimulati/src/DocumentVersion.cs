/*
 * One numbered version of a document, dated by the end of its calendar work; defaults make it
 * version 1.
 */
using System;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	public class DocumentVersion
	{
		public int Number { get; init; } = 1;

		public string Description { get; init; } = Jargon.Original;

		public required Person Author { get; set; }

		public required CalendarEvent Work { get; init; }

		public DateTime CreatedOn => Work.TillDate;
	}
}
