/*
 * Extends the base stream of field definitions so that each address-typed field is followed by the
 * postal address fields, re-identified as its children; the address source must be supplied at
 * initialization.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public abstract class DefinitionApiCache : DefinitionApiCacheBase
{
    public required PostalAddressDefinitionApiCache AddressFields { protected get; init; }

    protected DefinitionApiCache(DefaultObjectDefinition Definition) : base(Definition)
    {
    }

    protected DefinitionApiCache([ConstantExpected] string ModelName) : base(ModelName)
    {
    }

    protected override async IAsyncEnumerable<FieldDefinitionJson> GetValuesAsync()
    {
        await foreach (FieldDefinitionJson field in base.GetValuesAsync().DefaultAwait())
        {
            yield return field;

            // The parent is yielded first, so each child comes right after its address field and
            // before the next base field.
            if (field.DataType == FieldDefinitionDataType.Address)
            {
                foreach (FieldDefinitionJson child in AddressFields.Values)
                {
                    // The copy keeps every property of the address field except Id, which is built
                    // from the parent and child ids, so the same child differs under each address
                    // field.
                    yield return child with
                    {
                        Id = FieldDefinitions.ChildFieldId(field.Id, child.Id)
                    };
                }
            }
        }
    }
}
