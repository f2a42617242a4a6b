using System.Data;

namespace System.Text.Json;

/// <summary>
/// Base of the records read from and written to JSON; it adds no members, so the derived
/// records keep their own properties, equality and printing.
/// </summary>
public record JsonRecord : DisplayRecord;

/// <summary>
/// A JSON record keyed by <see cref="IdRecord{TId}.Id"/> (the "id" property).
/// </summary>
public record JsonRecord<T> : IdRecord<T>;
