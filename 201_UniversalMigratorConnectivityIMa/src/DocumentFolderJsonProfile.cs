/*
 * Holds a document or folder profile as a flat set of optional values: author, class, subclass and
 * thirty numbered custom fields. Every property is nullable and init-only, so an unset value stays
 * null and changes come only through a with-expression copy.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// As a record it compares by value, so two profiles are equal only when every property here
/// matches along with the members JsonRecord compares.
/// </summary>
public record DocumentFolderJsonProfile : JsonRecord
{
    /// <summary>
    /// Author, Class, SubClass, Custom1 to Custom12, Custom29 and Custom30 each pair with a
    /// _Description string; the two are set independently, so either may be null alone.
    /// </summary>
    public string? Author { get; init; }
    public string? Author_Description { get; init; }
    public string? Class { get; init; }
    public string? Class_Description { get; init; }
    public string? SubClass { get; init; }
    public string? SubClass_Description { get; init; }
    public string? Custom1 { get; init; }
    public string? Custom1_Description { get; init; }
    public string? Custom2 { get; init; }
    public string? Custom2_Description { get; init; }
    public string? Custom3 { get; init; }
    public string? Custom3_Description { get; init; }
    public string? Custom4 { get; init; }
    public string? Custom4_Description { get; init; }
    public string? Custom5 { get; init; }
    public string? Custom5_Description { get; init; }
    public string? Custom6 { get; init; }
    public string? Custom6_Description { get; init; }
    public string? Custom7 { get; init; }
    public string? Custom7_Description { get; init; }
    public string? Custom8 { get; init; }
    public string? Custom8_Description { get; init; }
    public string? Custom9 { get; init; }
    public string? Custom9_Description { get; init; }
    public string? Custom10 { get; init; }
    public string? Custom10_Description { get; init; }
    public string? Custom11 { get; init; }
    public string? Custom11_Description { get; init; }
    public string? Custom12 { get; init; }
    public string? Custom12_Description { get; init; }
    /// <summary>
    /// Custom13 to Custom16 are strings with no description pair.
    /// </summary>
    public string? Custom13 { get; init; }
    public string? Custom14 { get; init; }
    public string? Custom15 { get; init; }
    public string? Custom16 { get; init; }
    /// <summary>
    /// Custom17 to Custom20 are doubles, Custom21 to Custom24 DateTimeOffsets and Custom25 to
    /// Custom28 bools; a missing value is null, not 0 or false.
    /// </summary>
    public double? Custom17 { get; init; }
    public double? Custom18 { get; init; }
    public double? Custom19 { get; init; }
    public double? Custom20 { get; init; }
    public DateTimeOffset? Custom21 { get; init; }
    public DateTimeOffset? Custom22 { get; init; }
    public DateTimeOffset? Custom23 { get; init; }
    public DateTimeOffset? Custom24 { get; init; }
    public bool? Custom25 { get; init; }
    public bool? Custom26 { get; init; }
    public bool? Custom27 { get; init; }
    public bool? Custom28 { get; init; }
    public string? Custom29 { get; init; }
    public string? Custom29_Description { get; init; }
    public string? Custom30 { get; init; }
    public string? Custom30_Description { get; init; }
}
