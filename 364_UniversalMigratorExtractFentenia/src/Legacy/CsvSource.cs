/*
 * Reads one of three legacy CSV exports as typed records: the record type picks a file name, which
 * is joined to the injected root path, rewritten by CustomCsv.Reformat into a temporary copy, and
 * parsed from that copy.
 */
using CsvHelper;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal class CsvSource : DisplayClass
{
    /// <summary>
    ///     Gets an instance of <see cref="Include_DocumentContent_RootPath"/> to support
    ///     property injection.
    /// </summary>
    public required Include_DocumentContent_RootPath RootPath { protected get; init; }

    /// <summary>
    ///     Lists the raw data.
    /// </summary>
    /// <returns>The raw information.</returns>
    public async IAsyncEnumerable<T> ListAsync<T>(
        CancellationToken Token = default
    )
    {
        string filename;

        // An async iterator's body runs only on first enumeration, so an unsupported T throws
        // then, not when ListAsync is called.
        if (typeof(T) == typeof(DocumentCsv))
        {
            filename = Resources.File_Document;
        }
        else if (typeof(T) == typeof(NoteCsv))
        {
            filename = Resources.File_Note;
        }
        else if (typeof(T) == typeof(PhoneCsv))
        {
            filename = Resources.File_Phone;
        }
        else
        {
            throw new OperationNotImplementedForTypeException<T>();
        }

        var path = RootPath.JoinPath([
            filename
        ]);

        if (path.IsNotBlank())
        {
            var list = new LinkedList<T>();

            try
            {
                // Every record is parsed into the list inside this block, so the temporary file is
                // disposed before the first item is yielded.
                using var reformatted = CustomCsv.Reformat(path);

                list = Read.FromFile<T>(reformatted.FullPath);
            }
            catch (Exception ex)
            {
                ex.Ignore();

                throw;
            }

            foreach (var item in list)
            {
                yield return item;
            }
        }
    }
}
