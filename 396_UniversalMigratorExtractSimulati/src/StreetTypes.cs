/*
 * Holds a fixed, read-only table of street type names paired with their abbreviations. The table
 * is built once, when StreetTypes is first used, and every caller shares it. StreetType is the row
 * type and StreetTypes.Values is the single list. Nothing here adds, removes or changes entries at
 * run time, so all readers see the same contents in the same order.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Being a record, StreetType compares by value. Two separately created instances with the same
/// Name and Abbreviation are equal and hash alike, so they work as dictionary keys or set members.
/// </summary>
public record StreetType
{
    /// <summary>
    /// The required init accessor forces every object initializer to set the name and blocks any
    /// later reassignment, so rows in the table cannot be altered after they are built.
    /// </summary>
    public required string Name { get; init; }
    /// <summary>
    /// Abbreviations are not all upper-case: entries such as Brae, Grove and Promenade repeat the
    /// full name in its own casing. Code matching input against this value must choose how it
    /// treats case; for example, an ordinal comparison with "GROVE" would not match the Grove
    /// entry.
    /// </summary>
    public required string Abbreviation { get; init; }
}

/// <summary>
/// This static class holds only the shared table, reached through Values, and has no lookup or
/// parsing logic of its own.
/// </summary>
public static class StreetTypes
{
    /// <summary>
    /// The collection expression builds a StreetType array, and AsImmutableArray wraps that same
    /// array without copying it. No other reference to the array escapes, so the wrapped list
    /// cannot change. The property initializer runs once, and the getter always returns that one
    /// instance, so index positions are stable: the same index always gives the same entry. Entries
    /// are mostly alphabetical by Name but not strictly; Gate comes before Gardens, Hill before
    /// Highway and Loop before Link. Callers needing lookup should scan the list or build a
    /// dictionary rather than binary search.
    /// </summary>
    public static ImmutableArray<StreetType> Values { get; } = ImmutableCollectionsMarshal.AsImmutableArray<StreetType>(
        [
            new() { Name = "Access Road", Abbreviation = "ACCS" },
            new() { Name = "Alley", Abbreviation = "ALY" },
            new() { Name = "Alleyway", Abbreviation = "ALWY" },
            new() { Name = "Amble", Abbreviation = "AMBL" },
            new() { Name = "Approach", Abbreviation = "APP" },
            new() { Name = "Artery", Abbreviation = "ARTY" },
            new() { Name = "Bend", Abbreviation = "BEND" },
            new() { Name = "Boulevard", Abbreviation = "BVD" },
            new() { Name = "Brae", Abbreviation = "Brae" },
            new() { Name = "Bypass", Abbreviation = "BYPS" },
            new() { Name = "Byway", Abbreviation = "BWAY" },
            new() { Name = "Cascade", Abbreviation = "CDE" },
            new() { Name = "Causeway", Abbreviation = "CSWY" },
            new() { Name = "Center", Abbreviation = "CTR" },
            new() { Name = "Chase", Abbreviation = "CHSE" },
            new() { Name = "Circle", Abbreviation = "CIR" },
            new() { Name = "Circuit", Abbreviation = "CCT" },
            new() { Name = "Close", Abbreviation = "CL" },
            new() { Name = "Common", Abbreviation = "CMN" },
            new() { Name = "Concourse", Abbreviation = "CON" },
            new() { Name = "Court", Abbreviation = "CRT" },
            new() { Name = "Courtyard", Abbreviation = "CTYD" },
            new() { Name = "Crescent", Abbreviation = "CR" },
            new() { Name = "Crest", Abbreviation = "CRST" },
            new() { Name = "Cutting", Abbreviation = "CTTG" },
            new() { Name = "Drive", Abbreviation = "DR" },
            new() { Name = "Driveway", Abbreviation = "DVWY" },
            new() { Name = "Edge", Abbreviation = "Edge" },
            new() { Name = "Esplanade", Abbreviation = "ESP" },
            new() { Name = "Firetrail", Abbreviation = "FIRE" },
            new() { Name = "Fire Track", Abbreviation = "FITR" },
            new() { Name = "Footway", Abbreviation = "FTWY" },
            new() { Name = "Frontage", Abbreviation = "FRTG" },
            new() { Name = "Garden", Abbreviation = "GDN" },
            new() { Name = "Gate", Abbreviation = "GWY" },
            new() { Name = "Gardens", Abbreviation = "GDNS" },
            new() { Name = "Glade", Abbreviation = "GLDE" },
            new() { Name = "Glen", Abbreviation = "GLEN" },
            new() { Name = "Grange", Abbreviation = "GRGE" },
            new() { Name = "Green", Abbreviation = "GRN" },
            new() { Name = "Grove", Abbreviation = "Grove" },
            new() { Name = "Hill", Abbreviation = "Hill" },
            new() { Name = "Highway", Abbreviation = "HWY" },
            new() { Name = "Junction", Abbreviation = "JNC" },
            new() { Name = "Kerb", Abbreviation = "Kerb" },
            new() { Name = "Lane", Abbreviation = "LN" },
            new() { Name = "Lees", Abbreviation = "LEES" },
            new() { Name = "Line", Abbreviation = "Line" },
            new() { Name = "Loop", Abbreviation = "LOOP" },
            new() { Name = "Link", Abbreviation = "Link" },
            new() { Name = "Mall", Abbreviation = "MALL" },
            new() { Name = "Manor", Abbreviation = "Manor" },
            new() { Name = "Meander", Abbreviation = "Meander" },
            new() { Name = "Mews", Abbreviation = "Mews" },
            new() { Name = "Motorway", Abbreviation = "MWY" },
            new() { Name = "Outlook", Abbreviation = "OTLK" },
            new() { Name = "Parade", Abbreviation = "PDE" },
            new() { Name = "Parkway", Abbreviation = "PKWY" },
            new() { Name = "Place", Abbreviation = "PL" },
            new() { Name = "Plaza", Abbreviation = "PLZ" },
            new() { Name = "Point", Abbreviation = "PNT" },
            new() { Name = "Promenade", Abbreviation = "Promenade" },
            new() { Name = "Quad", Abbreviation = "QUAD" },
            new() { Name = "Quay", Abbreviation = "QY" },
            new() { Name = "Ramble", Abbreviation = "Ramble" },
            new() { Name = "Rest", Abbreviation = "REST" },
            new() { Name = "Retreat", Abbreviation = "RTT" },
            new() { Name = "Ride", Abbreviation = "RIDE" },
            new() { Name = "Ring", Abbreviation = "Ring" },
            new() { Name = "Rise", Abbreviation = "Rise" },
            new() { Name = "Road", Abbreviation = "RD" },
            new() { Name = "Siding", Abbreviation = "SDNG" },
            new() { Name = "Slope", Abbreviation = "SLPE" },
            new() { Name = "Square", Abbreviation = "Square" },
            new() { Name = "Strand", Abbreviation = "STRA" },
            new() { Name = "Street", Abbreviation = "ST" },
            new() { Name = "Summit", Abbreviation = "SMT" },
            new() { Name = "Terrace", Abbreviation = "TCE" },
            new() { Name = "Thoroughfare", Abbreviation = "THFR" },
            new() { Name = "Tollway", Abbreviation = "TLWY" },
            new() { Name = "Top", Abbreviation = "TOP" },
            new() { Name = "Track", Abbreviation = "TRL" },
            new() { Name = "Turn", Abbreviation = "TURN" },
            new() { Name = "Underpass", Abbreviation = "UPAS" },
            new() { Name = "View", Abbreviation = "VIEW" },
            new() { Name = "Vista", Abbreviation = "VSTA" },
            new() { Name = "Wade", Abbreviation = "WADE" },
            new() { Name = "Walk", Abbreviation = "WK" },
            new() { Name = "Way", Abbreviation = "WY" },
            new() { Name = "Wynd", Abbreviation = "Wynd" },
            new() { Name = "Yard", Abbreviation = "Yard" },
            new() { Name = "Zone", Abbreviation = "ZONE" }
        ]
    );
}
