using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Builds responsiveness productions: the documents a party hands over when it answers written
/// discovery.
/// </summary>
public static class DiscoveryProduction
{
	/// <summary>
	/// The oldest a record is dated, in days back.
	/// </summary>
	const int OldestRecordDays = 5 * 365;

	/// <summary>
	/// Produces a firm's answer to a request for production of documents.
	///
	///The answer lands in the response folder for the request (<see cref="Folders.ResponsesTo"/>),
	///numbered one after the other under the producer's name, each one tagged as what it is.
	///
	///A production runs to between fifty and a hundred documents.
	///</summary>
	/// <param name="matter">The matter whose folders the production lands in.</param>
	/// <param name="request">The request being answered.</param>
	/// <param name="producer">The lawyer who does the producing.</param>
	/// <param name="production">The calendar event the handing over is scheduled on.</param>
	/// <param name="kinds">The kinds of record each document's name is drawn from.</param>
	public static List<DocumentFile> InAnswerTo(Matter matter, DocumentFile request, Person producer, CalendarEvent production, IReadOnlyList<string> kinds)
	{
		var folder = Folders.ResponsesTo(request);
		// The upper bound is exclusive, so this yields 50 to 100 documents.
		var count = matter.Firm.Dice.Next(50, 101);
		List<DocumentFile> documents = new ();
		for (int page = 1; page <= count; page++)
		{
			// Pages are numbered from 1 and zero-padded to four digits, e.g. page 7 by a producer
			// named Smith is "(SMITH-0007)"; a count of at most 100 never needs more width.
			string documentName = $"{matter.Firm.Dice.Pick(kinds)} ({producer.LastName.ToUpper()}-{page:D4})";
			// Ages run from 1 to 1825 days, so no record is dated on the production day itself.
			int ageDays = matter.Firm.Dice.Next(1, OldestRecordDays + 1);
			documents.Add(matter.AddDocument(
				folder,
				DocumentCategories.Production, documentName, producer, production, daysBeforeHandover: ageDays));
		}
		return documents;
	}
}
