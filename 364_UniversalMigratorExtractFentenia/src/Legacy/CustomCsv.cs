/*
 * Rewrites a CSV file into a temporary copy where rows split over several physical lines are
 * rejoined. GetLines buffers lines, CanReturnBuffer decides how many form a row, and ReturnBuffer
 * joins and removes them. Reformat then substitutes resource texts in each row and wraps it in
 * Text_Comma.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;
internal static class CustomCsv
{
    /// <summary>
    /// The caller owns and disposes the returned TemporaryFile; the writer is disposed as this
    /// method ends, so its content is flushed before the caller reads it.
    /// </summary>
    public static TemporaryFile Reformat(string Filename)
    {
        using var source = new StreamReader(Filename);

        var output = TemporaryFile.Create();

        using var writer = new StreamWriter(output.FullPath);

        foreach (var line in GetLines(source))
        {
            var final = Resources.Text_Comma + line.Replace(
                Resources.Text_Comma,
                Resources.ReplaceFind,
                StringComparison.InvariantCultureIgnoreCase
            ).Replace(
                Resources.Text_Newline,
                Resources.ReplaceReplace,
                StringComparison.InvariantCultureIgnoreCase
            ) + Resources.Text_Comma;

            writer.WriteLine(final);
        }

        return output;
    }

    private static string? ReadLine(
        StreamReader Input,
        int Index
    )
    {
        var output = Input.ReadLine();

        // Only the first line is checked; a leading Text_CommaNoNewline is swapped for
        // Text_NewlineCommaNoNewline before GetLines counts its separators.
        if (Index == 0 && output.IsNotBlank())
        {
            var find = Resources.Text_CommaNoNewline;
            var replace = Resources.Text_NewlineCommaNoNewline;

            if (output.StartsWith(find, StringComparison.InvariantCultureIgnoreCase))
            {
                output = replace + output[ find.Length.. ];
            }
        }

        return output;
    }

    private static IEnumerable<string> GetLines(StreamReader Input)
    {
        var expectedColumns = -1;

        var buffer = new LinkedList<string>();

        for (var index = 0;; ++index)
        {
            var line = ReadLine(Input, index);

            if (line is null)
            {
                break;
            }
            else if (index == 0)
            {
                // The header sets the target for all later rows: 4 separators give expectedColumns
                // 5.
                expectedColumns = Count(
                    line,
                    Resources.Text_Newline
                ) + 1;
            }

            buffer.AddLast(line);

            if (CanReturnBuffer(
                buffer,
                expectedColumns,
                out var length
            ))
            {
                var final = ReturnBuffer(buffer, length);

                yield return final;
            }
        }

        // Lines left when input ends form one last row even if short of the target.
        if (buffer.Any())
        {
            var final = ReturnBuffer(buffer);

            yield return final;
        }
    }

    private static bool CanReturnBuffer(
        LinkedList<string> Lines,
        int ExpectedColumns,
        out int Length
    )
    {
        var output = false;

        Length = 0;

        int found = 0;

        foreach (var line in Lines)
        {
            var columns = Count(
                line,
                Resources.Text_Newline
            );

            // Length counts lines before the one that reaches the target, minimum 1. With target 5
            // and counts 4 then 2, the second line gives 6 >= 5, Length stays 1, so only the first
            // line is returned and the second stays buffered.
            if (found + columns >= ExpectedColumns)
            {
                output = true;

                Length = Math.Max(Length, 1);

                break;
            }

            found += columns;

            ++Length;
        }

        return output;
    }

    private static int Count(
        string Input,
        string Find
    )
    {
        var output = 0;

        int found = 0;

        // Matches are non-overlapping, since the search resumes after each whole match.
        while ((found = Input.IndexOf(Find, found, StringComparison.Ordinal)) != -1)
        {
            ++output;

            found += Find.Length;
        }

        return output;
    }

    private static string ReturnBuffer(LinkedList<string> Lines)
    {
        return ReturnBuffer(Lines, Lines.Count);
    }

    private static string ReturnBuffer(
        LinkedList<string> Lines,
        int Rows
    )
    {
        var output = string.Join(
            Resources.Text_Space,
            Lines.Take(Rows)
        );

        for (var index = 0; index < Rows; ++index)
        {
            Lines.RemoveFirst();
        }

        return output;
    }
}
