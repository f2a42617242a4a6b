/*
 * Extension helpers for Leap Desktop extraction. They map delete codes to packet statuses,
 * recognise card and person tables by class name, and build a table's full field list. GetFields
 * takes the table's declared fields and adds one synthetic memo field for each description field
 * id found on the table or its layouts. It titles that field from the layout title used most often
 * for that id. When ids collide, the declared fields win over the synthetic ones.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap;
using UniversalMigrator.Connectivity.LeapDesktop.Xml;
using UniversalMigrator.Storage;
using static Program;
namespace UniversalMigrator.Extract.LeapDesktop;
internal static class AgentHelpers
{
    extension(IDeleteCode This)
    {
        public PacketStatus GetPacketStatus()
        {
            // Only inactive codes are settled here, as purgeable voids; active ones stay
            // undetermined so a later step can decide.
            if (This.IsActive().Not())
            {
                return PacketStatus.PurgeableVoid;
            }
            else
            {
                return PacketStatus.Undetermined;
            }
        }
    }
    extension(TableEndpoint.Table This)
    {
        public bool IsCardTable()
        {
            // String.Equals is an ordinal, case-sensitive comparison, so only this exact class
            // name marks a card table.
            return This.ClassName.AsText().Equals("Cards_V8");
        }
        public bool IsPersonTable()
        {
            return This.ClassName.AsText().Equals("Persons_V5");
        }
        public IEnumerable<TableEndpoint.Field> GetFields()
        {
            var Input = This;
            // Seeded with the declared fields, which come first so the final DistinctBy keeps them
            // over synthetic fields with the same id.
            var Fields = new List<TableEndpoint.Field>()
            {
                Input.Fields?.Field.EmptyIfNull() ?? []
            };
            var Layouts = Input.Layouts
                ?.Layout
                ?.EmptyIfNull()
                ?.ToList()
                ?? [];
            // Candidate ids come from every layout plus the table itself, with blanks dropped and
            // duplicates removed.
            var DescriptionFieldIds = new List<string>()
            {
                Layouts.Select(x => x.DescriptionFieldId),
                Input.DescriptionFieldId
            }.WhereIsNotBlank().Distinct().ToList();
            // For each description field id, the layout title that occurs most often is chosen;
            // for titles A, A, B the result is A.
            var BestTitles = Layouts
                .Where(x => x.DescriptionFieldId.IsNotBlank())
                .GroupBy(x => x.DescriptionFieldId.Coalesce())
                .ToDictionary
                (
                    x => x.Key,
                    x => x.Select(x => x.Title).GroupBy(x => x).OrderByDescending(x => x.Count()).Select(x => x.Key).Coalesce()
                );
            // Keeps one layout per id, and only one whose title matches that id's winning title.
            var LayoutByFieldId = Layouts
                .DistinctBy(x => new Tuple<string, string>(x.DescriptionFieldId, x.Title))
                .Where(x => BestTitles.TryGetValue(x.DescriptionFieldId) == x.Title)
                .DistinctBy(x => x.DescriptionFieldId.Coalesce())
                .ToDictionary(x => x.DescriptionFieldId.Coalesce());
            // The table's own description field overrides any layout title with the table name
            // plus " Header".
            if (Input.DescriptionFieldId.IsNotBlank())
            {
                LayoutByFieldId[Input.DescriptionFieldId] = new TableEndpoint.Layout()
                {
                    Title = Input.Name + " Header"
                };
            }
            foreach (var DescriptionFieldId in DescriptionFieldIds)
            {
                var HeaderName = "Header";
                var Input2 = LayoutByFieldId.TryGetValue(DescriptionFieldId);
                // With no layout, Title becomes "Description" and so reaches the else branch, but
                // Input2?.Title is null there, so the result is just "Header". A layout titled
                // "Notes" gives "Notes Header".
                var Title = Input2?.Title
                    ?? "Description";
                if (Title.IsBlank())
                {
                    Title = HeaderName;
                }
                else if (Title.AsText().Equals(HeaderName))
                {
                    Title = HeaderName;
                }
                else
                {
                    Title = new string?[]
                    {
                        Input2?.Title,
                        HeaderName
                    }.WhereIsNotBlank().Distinct().JoinSpace();
                }
                Fields.Add(new TableEndpoint.Field()
                {
                    TableId = Input.TableId,
                    FieldId = DescriptionFieldId,
                    Type = "Memo",
                    DataType = "Text",
                    JSName = Title,
                    Name = Title,
                    Comments = HeaderName
                });
            }
            // DistinctBy keeps the first field for each FieldId, so declared fields beat the
            // synthetic ones added above.
            Fields = Fields.DistinctBy(x => x.FieldId).ToList();
            return Fields;
        }
    }
}
