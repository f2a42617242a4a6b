/*
 * Builds a ResolvedNoteDefinition from a note object definition and its field list by matching
 * each note field rule against that list. It plugs into BaseResolvedDefinitionCache through two
 * overrides: one supplies the default note rules, and the other applies those rules to a given
 * definition.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ResolvedNoteDefinitionCache : BaseResolvedDefinitionCache<
        DefaultNoteDefinition,
        ResolvedNoteDefinition>
    {
        /// <summary>
        /// Supplies the default note rules, which have the same type that ResolveDefinition takes
        /// as Rules.
        /// </summary>
        protected override DefaultNoteDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.Note;
        }

        /// <summary>
        /// Id and Name are copied straight from Definition. Each of the fourteen fields is looked
        /// up by passing its rule from Rules.Fields to FindField over Fields, so the resulting set
        /// has one entry per rule whether or not a rule finds a match.
        /// </summary>
        protected override ResolvedNoteDefinition ResolveDefinition(
        DefaultNoteDefinition Rules,
        ObjectDefinitionJson Definition,
        IEnumerable<FieldDefinitionJson> Fields)
        {
            // Any property added to ResolvedNoteFieldSet also needs a line in this initializer;
            // otherwise it is never filled from Fields.
            return new ResolvedNoteDefinition()
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedNoteFieldSet()
                {
                    ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                    Class = Fields.FindField(Rules.Fields.Class),
                    ContactId = Fields.FindField(Rules.Fields.ContactId),
                    Created_At = Fields.FindField(Rules.Fields.Created_At),
                    Created_By = Fields.FindField(Rules.Fields.Created_By),
                    Description = Fields.FindField(Rules.Fields.Description),
                    ImportId = Fields.FindField(Rules.Fields.ImportId),
                    MatterId = Fields.FindField(Rules.Fields.MatterId),
                    Name = Fields.FindField(Rules.Fields.Name),
                    Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                    ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                    Type = Fields.FindField(Rules.Fields.Type),
                    Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                    UserId = Fields.FindField(Rules.Fields.UserId)
                }
            };
        }
    }
}
