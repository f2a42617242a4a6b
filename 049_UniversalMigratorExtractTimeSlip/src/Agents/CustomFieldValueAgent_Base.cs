/*
 * Turns one record of indexed custom field values into custom field value packets, one per value
 * per allowed parent type. ConvertItemAsync asks GetParentTypes for candidate types and filters
 * them through IsParentTypeAllowed. For each raw value it then looks up the definition, rewrites
 * the value by field type and passes it to the overridable CreateValues. The base
 * IsParentTypeAllowed rejects every type, so a subclass must override it before anything is
 * emitted.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal abstract class CustomFieldValueAgent_Base<TCustomFieldValues> : Agent<TCustomFieldValues, Include_Any> where TCustomFieldValues : CustomFieldValues
{
  /// <summary>
  /// Keyed by the pair of parent type (taken from the generic argument) and value index.
  /// </summary>
  public required CustomFieldDefinitionCache_ByParentTypeByFieldIndex CustomFieldDefinitions { protected get; init; }

  protected virtual string GetParentId(TCustomFieldValues Input)
  {
    string retval = $"{Input.Id}";

    return retval;
  }

  /// <summary>
  /// Reads the text as a whole number of days after 1899-12-30, so 1 gives the day after that base
  /// date. Zero, negative or unparsable text gives null rather than the base date.
  /// </summary>
  protected static DateOnly? Custom_Date(string Value)
  {
    DateOnly? retval = null;

    if ((int?)Value.Parse().AsInt().TryGetValue() is int days and > 0)
    {
      const int BiffBaseYear = 1899;
      const int BiffBaseMonth = 12;
      const int BiffBaseDay = 30;

      DateOnly baseDate = new(BiffBaseYear, BiffBaseMonth, BiffBaseDay);

      retval = baseDate.AddDays(days);
    }

    return retval;
  }

  protected virtual bool IsParentTypeAllowed(string Input) { return false; }

  /// <summary>
  /// Compares the generic argument for exact equality, so a type derived from one of these maps to
  /// Unknown. GetParentTypes tests the runtime instance with is instead.
  /// </summary>
  protected static CustomFieldDefinitionParentType GetCustomFieldParentType()
  {
    CustomFieldDefinitionParentType retval;

    if (typeof(TCustomFieldValues) == typeof(UserCustomFieldValues))
    {
      retval = CustomFieldDefinitionParentType.User;
    }
    else if (typeof(TCustomFieldValues) == typeof(ContactCustomFieldValues))
    {
      retval = CustomFieldDefinitionParentType.Contact;
    }
    else if (typeof(TCustomFieldValues) == typeof(ActivityCustomFieldValues))
    {
      retval = CustomFieldDefinitionParentType.Activity;
    }
    else
    {
      retval = CustomFieldDefinitionParentType.Unknown;
    }

    return retval;
  }

  protected virtual ImmutableArray<string> GetParentTypes(TCustomFieldValues Input)
  {
    ImmutableArray<string> retval;

    if (Input is UserCustomFieldValues)
    {
      retval = GetCustomFieldDefinitionTypes_User;
    }
    else if (Input is ContactCustomFieldValues)
    {
      retval = GetCustomFieldDefinitionTypes_Contact;
    }
    else if (Input is ActivityCustomFieldValues)
    {
      retval = GetCustomFieldDefinitionTypes_Activity;
    }
    else
    {
      retval = [];
    }

    return retval;
  }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(TCustomFieldValues Input, QueryExtractorInputContext InputContext)
  {
    string parentId = GetParentId(Input);

    // Materialised once, so each raw value yields one packet per allowed type; the type is part of
    // the id, which keeps those ids distinct.
    System.Collections.Generic.List<string> parentTypes = [.. GetParentTypes(Input).Where(IsParentTypeAllowed)];

    foreach (string parentType in parentTypes)
    {
      foreach ((int index, string rawValue) in Input.Values.WithIndexes())
      {
        string value = rawValue;

        // key
        string id = Frame.AggregateId(parentId, parentType, $"{index}");

        // hunt for custom field definition id
        string customFieldDefinitionId = GetCustomFieldDefinitionId(index, parentType);

        // The lookup ignores the loop's parentType and uses only the generic argument and index,
        // so all parent types share one definition. A missing entry leaves null, the value passes
        // through unchanged and CreateValues receives a null definition.
        CustomFieldDefinition customFieldDefinition = CustomFieldDefinitions.ById.TryGetValue((GetCustomFieldParentType(), index), Default: null!);

        if (customFieldDefinition is not null)
        {
          // special cases (heh)
          if (customFieldDefinition.FieldType is CustomFieldDefinitionType.List)
          {
            value = Frame.PrefixId(customFieldDefinitionId, rawValue);
          }
          else if (customFieldDefinition.FieldType is CustomFieldDefinitionType.Date)
          {
            value = CustomFieldValuePacket.StringValue(Custom_Date(value));
          }
          else if (value == CustomFieldValuePacket.DecimalSystemValue_Legacy)
          {
            // The legacy decimal marker is replaced only when a definition exists and it is
            // neither a list nor a date field.
            value = CustomFieldValuePacket.DecimalSystemValue;
          }
        }

        foreach (object packet in CreateValues(customFieldDefinition, Input, id, customFieldDefinitionId, parentId, parentType, value))
        {
          yield return packet;
        }
      }
    }
  }

  /// <summary>
  /// The default yields exactly what CreateCustomFieldValue yields; subclasses can override this to
  /// add or replace objects per value.
  /// </summary>
  protected virtual IEnumerable<object> CreateValues(CustomFieldDefinition CustomFieldDefinition, TCustomFieldValues Tnput, string Id, string CustomFieldDefinitionId, string ParentId, string ParentType, string Value)
  {
    foreach (object creation in CreateCustomFieldValue(CustomFieldDefinition, Tnput, Id, CustomFieldDefinitionId, ParentId, ParentType, Value))
    {
      yield return creation;
    }
  }

  protected IEnumerable<object> CreateCustomFieldValue(CustomFieldDefinition CustomFieldDefinition, TCustomFieldValues Tnput, string Id, string CustomFieldDefinitionId, string ParentId, string ParentType, string Value)
  {
    Frame<CustomFieldValuePacket> customFieldValue = new()
    {
      Original =
      {
        Id = Id,
        Value = Value,
        Parent = PolymorphicIds.From(ParentId, ParentType),
        CustomFieldDefinition =
        {
          Id = CustomFieldDefinitionId,
        },
      },
    };

    // Only the result of CreateIfValid is yielded, one object per call, never the unchecked frame.
    Frame<CustomFieldValuePacket> valid = customFieldValue.CreateIfValid();

    yield return valid;
  }
}
