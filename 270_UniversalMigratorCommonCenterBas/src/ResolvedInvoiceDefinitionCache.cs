/*
 * Supplies the invoice-specific parts of a resolved-definition cache: which default definition to
 * use as rules, and how to build a resolved invoice definition from an object definition and its
 * field definitions. Each field slot of the result is filled by a FindField lookup among the given
 * fields, using the rule with the same name from the default invoice definition.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ResolvedInvoiceDefinitionCache : BaseResolvedDefinitionCache<DefaultInvoiceDefinition, ResolvedInvoiceDefinition>
    {
        /// <summary>
        /// Returns the shared invoice defaults from DefaultObjectDefinitions, whose type is the one
        /// ResolveDefinition receives as Rules.
        /// </summary>
        protected override DefaultInvoiceDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.Invoice;
        }
        /// <summary>
        /// Id and Name are copied from Definition as they stand; only the field set depends on
        /// Rules and Fields.
        /// </summary>
        protected override ResolvedInvoiceDefinition ResolveDefinition(DefaultInvoiceDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
        {
            // Each property pairs with the Rules entry of the same name, so adding a field to
            // ResolvedInvoiceFieldSet needs a matching line here, or that property keeps its
            // default value.
            return new ResolvedInvoiceDefinition
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedInvoiceFieldSet
                {
                    ActiveStatus       = Fields.FindField(Rules.Fields.ActiveStatus),

                    Approved_At        = Fields.FindField(Rules.Fields.Approved_At),
                    Approved_By        = Fields.FindField(Rules.Fields.Approved_By),
                    Balance            = Fields.FindField(Rules.Fields.Balance),
                    Balance_Expected   = Fields.FindField(Rules.Fields.Balance_Expected),
                    Class              = Fields.FindField(Rules.Fields.Class),
                    ClientId           = Fields.FindField(Rules.Fields.ClientId),
                    Created_At         = Fields.FindField(Rules.Fields.Created_At),
                    Created_By         = Fields.FindField(Rules.Fields.Created_By),
                    Date_From          = Fields.FindField(Rules.Fields.Date_From),
                    Date_Till          = Fields.FindField(Rules.Fields.Date_Till),
                    Description        = Fields.FindField(Rules.Fields.Description),
                    Due_At             = Fields.FindField(Rules.Fields.Due_At),
                    ImportId           = Fields.FindField(Rules.Fields.ImportId),
                    Issued_At          = Fields.FindField(Rules.Fields.Issued_At),
                    MatterId           = Fields.FindField(Rules.Fields.MatterId),
                    Name               = Fields.FindField(Rules.Fields.Name),
                    Owned_By           = Fields.FindField(Rules.Fields.Owned_By),
                    PostingStatus      = Fields.FindField(Rules.Fields.PostingStatus),
                    ReferenceCode      = Fields.FindField(Rules.Fields.ReferenceCode),
                    Total              = Fields.FindField(Rules.Fields.Total),
                    Total_Expected     = Fields.FindField(Rules.Fields.Total_Expected),
                    Type               = Fields.FindField(Rules.Fields.Type),
                    Updated_At         = Fields.FindField(Rules.Fields.Updated_At)
                }
            };
        }
    }
}
