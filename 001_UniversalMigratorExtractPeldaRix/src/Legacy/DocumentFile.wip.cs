/*
 * Derives a document's storage path: StorageFileName returns StorageFileName_Actual when
 * WhereIsNotBlank keeps it, and otherwise the computed MatterId\DocumentNumber, so MatterId 12 and
 * DocumentNumber 5 give 12\5.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Domain.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UserDefinedFunctions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;


internal static class DocumentFileExtensions
{
	public static string StorageFileName_Computed(this DocumentFile This) => $"{This.MatterId}\\{This.DocumentNumber}";

	public static string StorageFileName(this DocumentFile This)
		=> (new[]
		{
			This.StorageFileName_Actual,
			This.StorageFileName_Computed(),
		})
			.WhereIsNotBlank()
			.FirstOrDefault()!
		;
}
