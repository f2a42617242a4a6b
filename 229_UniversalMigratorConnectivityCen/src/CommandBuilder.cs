/*
 * Builds a map of field ids to values through chainable Add overloads, each of which returns the
 * same instance. The typed overloads and the overloads keyed by a field definition all end in the
 * hidden Add(string, string?). That method writes through the indexer, so a repeated key replaces
 * the earlier value instead of throwing as Dictionary.Add would.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.CenterBase;

public class CommandBuilder : Dictionary<string, string>
{
    public CommandBuilder Add(params IEnumerable<KeyValuePair<string, string>>[] Values)
    {
        // Each pair goes through Add(KeyValuePair), so blank keys are skipped and duplicate keys
        // overwrite earlier ones.
        foreach (KeyValuePair<string, string> val in Values.SelectMany())
        {
            Add(val);
        }
        return this;
    }
    public CommandBuilder Add(CommandBuilder Input)
    {
        // Copies the other builder's pairs through the enumerable overload.
        Add(Input.EmptyIfNull().OfType<KeyValuePair<string, string>>());
        return this;
    }
    public CommandBuilder Add(KeyValuePair<string, string> Value)
    {
        Add(Value.Key, Value.Value);
        return this;
    }
    public CommandBuilder Add((string Key, string Value) Value)
    {
        Add(Value.Key, Value.Value);
        return this;
    }

    public CommandBuilder Add(FieldInstanceJson? Input)
    {
        // Nothing is added when the instance or its FieldId is null.
        if (Input is FieldInstanceJson inst && inst.FieldId is string tmp)
        {
            Add(tmp, inst.DataValue);
        }
        return this;
    }
    public CommandBuilder Add((FieldDefinitionJson? Field, string? Value) Value)
    {
        Add(Value.Field, Value.Value);
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, bool? Value)
    {
        // Interpolating a null value yields an empty string, so a null here stores "" under the
        // field id instead of skipping it; true is stored as "True".
        Add(Field, $"{Value}");
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, long? Value)
    {
        Add(Field, $"{Value}");
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, int? Value)
    {
        Add(Field, $"{Value}");
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, decimal? Value)
    {
        // Interpolation formats with the current culture, so 1.5 may be stored as "1,5".
        Add(Field, $"{Value}");
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, double? Value)
    {
        Add(Field, $"{Value}");
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, DateTimeOffset? Value)
    {
        Add(Field, Value?.Format()?.AsIso8601());
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, OptionDefinitionJson? Value)
    {
        Add(Field, Value?.Value);
        return this;
    }
    public CommandBuilder Add(FieldDefinitionJson? Field, string? Value)
    {
        // Nothing is added without a field definition that carries an Id.
        if (Field is { } && Field.Id is { } key)
        {
            Add(key, Value);
        }
        return this;
    }
    public new CommandBuilder Add(string Key, string? Value)
    {
        if (Key.IsNotBlank())
        {
            this[Key] = Value;
        }
        return this;
    }
}
