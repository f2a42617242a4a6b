/*
 * Caches opened PdfSharpCore documents by source path, reading each one from the copy its
 * FileBuffer makes, so a source PDF is copied and parsed at most once per instance. Lookups try
 * the concurrent dictionary without locking and fall back to a locked re-check before opening.
 * Dispose disposes every cached document but not the FileBuffer.
 */
using System.Collections.Concurrent;
using PdfSharpCore.Pdf;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal class PdfDocumentBuffer : System.DisplayClass, IDisposable
{
	public required FileBuffer FileBuffer { protected get; init; }

	protected readonly System.Object CacheLock = new System.Object();

	/// <summary>
	/// Keys compare case-insensitively, so paths that differ only in letter case share one
	/// document.
	/// </summary>
	protected System.Collections.Concurrent.ConcurrentDictionary<System.String, PdfDocument> Cache { get; } =
		new System.Collections.Concurrent.ConcurrentDictionary<System.String, PdfDocument>(StringComparer
			.InvariantCultureIgnoreCase);

	public PdfDocument GetFile(System.String SourcePath)
	{
		PdfDocument ToReturn = null!;
		if (this.Cache.TryGetValue(SourcePath, out PdfDocument? FromCache))
		{
			ToReturn = FromCache;
		}
		else
		{
			lock (this.CacheLock)
			{
				// Re-checking under the lock stops two threads that missed at the same time from
				// opening the same file twice.
				if (!this.Cache.TryGetValue(SourcePath, out PdfDocument? Inserted))
				{
					System.String CachePath = this.FileBuffer.GetFile(SourcePath);
					// Import mode opens the document so its pages can be copied into another
					// document.
					PdfSharpCore.Pdf.IO.PdfDocumentOpenMode OpenMode = PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.Import;
					PdfSharpCore.Pdf.IO.enums.PdfReadAccuracy ReadAccuracy = PdfSharpCore.Pdf.IO.enums.PdfReadAccuracy.Strict;
					Inserted = PdfSharpCore.Pdf.IO.PdfReader.Open(CachePath, OpenMode, ReadAccuracy);
					this.Cache[SourcePath] = Inserted;
				}

				ToReturn = Inserted;
			}
		}

		return ToReturn;
	}

	#region Dispose_Pattern

	/// <summary>
	/// To detect redundant calls
	/// </summary>
	private System.Boolean disposedValue;

	/// <summary>
	/// Release any resources.
	/// </summary>
	/// <param name="disposing"></param>
	protected virtual void Dispose(
		System.Boolean disposing)
	{
		if (!this.disposedValue)
		{
			if (disposing)
			{
				foreach (var Value in this.Cache.Values)
				{
					Value.Dispose();
				}
			}

			this.disposedValue = true;
		}
	}

	public void Dispose()
	{
		// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
		this.Dispose(disposing: true);
		System.GC.SuppressFinalize(this);
	}

	#endregion Dispose_Pattern
}
