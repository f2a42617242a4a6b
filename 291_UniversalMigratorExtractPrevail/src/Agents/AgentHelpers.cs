/*
 * Helpers for agents. WithMeta copies creation and update time and author from a record onto a
 * frame's Original packet. IncludeMatchingFolders expands a list of paths into distinct folder
 * candidates, each with flags that say how errors for that candidate are reported.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal static class AgentHelpers
{
    extension<T>(Frame<T> This)
        where T : Packet, new()
    {
        // Picks the first non-null value, treating a null array as empty. If there is none,
        // FirstOrDefault passes null and the frame comes back unchanged.
        public Frame<T> WithMeta(params CreatedRecord[] Values)
            => This.WithMeta(Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault());

        public Frame<T> WithMeta(CreatedRecord Value)
        {
            if (This is not null && Value is not null)
            {
                var Value_NotNull = Value;

                This.Original.Created.At = Value_NotNull.Created_At;
                This.Original.Created.By = Value_NotNull.Created_By.FromUser();
            }

            if (This is not null)
            {
                // Updated time and author are set only when the record is an EditableRecord. A
                // null Value fails this pattern, so a null record leaves both created and updated
                // fields untouched.
                if (Value is EditableRecord Value_NotNull)
                {
                    This.Original.Updated.At = Value_NotNull.Updated_At;
                    This.Original.Updated.By = Value_NotNull.Updated_By.FromUser();
                }
            }

            return This;
        }
    }

    extension(ImmutableArray<string> This)
    {
        // Each path is yielded first as itself with errors logged. It is then followed by its file
        // name without extension and that name plus "_ed", which report no errors. A name seen
        // before, in any case, is never yielded again. For example, "a\Docs.pdf" yields
        // ("a\Docs.pdf", false, true), then ("Docs", false, false), then ("Docs_ed", false,
        // false).
        public IEnumerable<(
            string Path,
            bool Errors_As_Exceptions, bool Errors_As_Logs
            )> IncludeMatchingFolders()
        {
            var FolderCheck = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var Item in This)
            {
                if (FolderCheck.Add(Item))
                {
                    yield return (Item, false, true);
                }

                var Item_NameWithoutExtension = Path.GetFileNameWithoutExtension(Item);
                foreach (var Check in new[] { Item_NameWithoutExtension ?? string.Empty, $"{Item_NameWithoutExtension}_ed" })
                {
                    if (FolderCheck.Add(Check))
                    {
                        yield return (Check, false, false);
                    }
                }
            }
        }
    }
}
