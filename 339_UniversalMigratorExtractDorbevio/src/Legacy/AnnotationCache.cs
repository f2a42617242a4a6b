/*
 * Builds read-only annotation indexes once the base class has loaded every annotation from the
 * legacy database. InitializeAsync runs GenerateSet three times: over all annotations, over notes
 * (IsRedaction false), and over redactions (IsRedaction true). Each pass fills a matching trio of
 * properties: one keyed by document id, one keyed by document page, and one holding each
 * document's most recently updated annotation. Callers should read the properties only after
 * initialization has finished, since until then they hold empty dictionaries.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class AnnotationCache : LegacyDatabaseDictionary<LegacyDatabase, long, Annotation>
{
	/// <summary>
	/// Keys appear only for documents or pages that have at least one annotation in Source, so an
	/// empty Source yields three empty dictionaries.
	/// </summary>
	private static void GenerateSet(ImmutableArray<Annotation> Source, out ImmutableDictionary<long, ImmutableArray<Annotation>> ByDocument, out ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>> ByDocumentPage, out ImmutableDictionary<long, Annotation> ByDocument_Last)
	{
		// Within a page, annotations run top to bottom by Position_Top.
		ByDocumentPage = Source.GroupBy(x => x.DocumentPage)
		                       .ToImmutableDictionary(x => x.Key, x => x.OrderBy(v => v.Position_Top)
		                                                                .ToImmutableArray());

		// Orders by PageId and then Position_Top, so document 7 with (page 1, top 50), (page 2,
		// top 5) and (page 1, top 10) becomes p1/10, p1/50, p2/5.
		ByDocument = Source.GroupBy(x => x.DocumentPage.DocumentId)
		                   .ToImmutableDictionary(x => x.Key,
		                                          x => x.OrderBy(v => v.DocumentPage.PageId)
		                                                .ThenBy(y => y.Position_Top)
		                                                .ToImmutableArray());

		// First cannot fail because every group holds at least one item. OrderByDescending is
		// stable, so on equal Updated_At the earliest entry in page-then-top order wins.
		ByDocument_Last = ByDocument.ToImmutableDictionary(x => x.Key,
		                                                   x => x.Value.OrderByDescending(v => v.Updated_At)
		                                                         .First());
	}

	protected override async Task InitializeAsync()
	{
		// The base call must finish first because Values is empty until it has loaded.
		await base.InitializeAsync()
		          .ConfigureAwait(false);
		
		GenerateSet(Values.ToImmutableArray(), out var allByDocument, out var allByDocumentPage, out var allByDocumentLast);
		All_ByDocument          = allByDocument;
		All_ByDocumentPage      = allByDocumentPage;
		All_ByDocument_Last     = allByDocumentLast;

		// A document with only redactions has no key in the Notes dictionaries, so use TryGetValue
		// rather than the indexer.
		GenerateSet(Values.Where(x => !x.IsRedaction)
		                  .ToImmutableArray(), out var notesByDocument, out var notesByDocumentPage, out var notesByDocumentLast);
		this.Notes_ByDocument          = notesByDocument;
		this.Notes_ByDocumentPage      = notesByDocumentPage;
		this.Notes_ByDocument_Last     = notesByDocumentLast;

		GenerateSet(Values.Where(x => x.IsRedaction)
		                  .ToImmutableArray(), out var redactionsByDocument, out var redactionsByDocumentPage, out var redactionsByDocumentLast);
		Redactions_ByDocument          = redactionsByDocument;
		Redactions_ByDocumentPage      = redactionsByDocumentPage;
		Redactions_ByDocument_Last     = redactionsByDocumentLast;
	}

	/// <summary>
	/// Defaults to empty so that reads before initialization get no entries rather than null.
	/// </summary>
	public ImmutableDictionary<long, ImmutableArray<Annotation>> All_ByDocument { get; private set; } = ImmutableDictionary<long, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>> All_ByDocumentPage { get; private set; } = ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<long, Annotation> All_ByDocument_Last { get; private set; } = ImmutableDictionary<long, Annotation>.Empty;

	public ImmutableDictionary<long, ImmutableArray<Annotation>> Redactions_ByDocument { get; private set; } = ImmutableDictionary<long, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>> Redactions_ByDocumentPage { get; private set; } = ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<long, Annotation> Redactions_ByDocument_Last { get; private set; } = ImmutableDictionary<long, Annotation>.Empty;

	public ImmutableDictionary<long, ImmutableArray<Annotation>> Notes_ByDocument { get; private set; } = ImmutableDictionary<long, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>> Notes_ByDocumentPage { get; private set; } = ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>>.Empty;

	public ImmutableDictionary<long, Annotation> Notes_ByDocument_Last { get; private set; } = ImmutableDictionary<long, Annotation>.Empty;
}
