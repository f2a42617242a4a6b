namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A postal address, made of parts that do not cross-check one another: a
///     street number and a street name picked separately, sometimes a second
///     line, a city, a region and a code, each picked on its own.
/// </summary>

public static class PostalAddressGenerator {
    public static PostalAddress Create(Dice dice, PlaceKind kind) {
        // Work addresses get a suite number and others a box number; either only shows up on the
        // second line.
        var number = kind == PlaceKind.Work
            ? $"Suite {dice.Roll(800)}"
            : $"PO Box {dice.Roll(40)}";

        return new PostalAddress {
            Kind = kind,
            Line1 = Street(dice),
            Line2 = dice.Roll(2) == 1 ? number : "",
            City = dice.Pick(CityNames.Values),
            Region = dice.Pick(Regions),
            PostalCode = Code(dice)
        };
    }

    private static string Street(Dice dice) {
        var number = dice.Next(1, 10000);
        var name = dice.Pick(StreetNames.Values);
        var type = dice.Pick(StreetTypes.Values);
        return $"{number} {name} {type.Name}";
    }

    /// <summary>
    ///     A code made of a three digit prefix from the known spans and two
    ///     random digits.
    /// </summary>
    private static string Code(Dice dice) {
        var prefix = dice.Pick(Prefixes);
        // Two random digits are appended, so prefix 5 with 7 gives "00507", always five digits.
        return $"{prefix:000}{dice.Next(100):00}";
    }

    // The regions an address is given, and the spans of prefixes codes are
    // drawn from.
    private static readonly string[] Regions = ["NSW", "VIC", "QLD", "SA", "WA", "TAS"];

    /// <summary>
    /// Gaps between the spans are left out on purpose, so only the listed prefixes can be picked.
    /// </summary>
    private static readonly (int From, int To)[] PrefixSpans = [
        (5, 5), (6, 9), (10, 27), (28, 29), (30, 38), (39, 49), (50, 54), (55, 55),
        (56, 59), (60, 69), (70, 89), (100, 149), (150, 196), (197, 199), (200, 200),
        (201, 201), (202, 205), (206, 212), (214, 219), (220, 246), (247, 268), (270, 289),
        (290, 299), (300, 319), (320, 339), (341, 342), (344, 344), (346, 347), (349, 349),
        (350, 352), (354, 369), (370, 385), (386, 397), (398, 399), (400, 418), (420, 427),
        (430, 459), (460, 479), (480, 499), (500, 516), (520, 528), (530, 532), (534, 535),
        (537, 549), (550, 551), (553, 567), (569, 569), (570, 577), (580, 588), (590, 599),
        (600, 620), (622, 629), (630, 631), (633, 641), (644, 658), (660, 662), (664, 679),
        (680, 681), (683, 693), (700, 701), (703, 708), (710, 714), (716, 729), (730, 731),
        (733, 733), (734, 741), (743, 749), (750, 770), (772, 799), (800, 816), (820, 831),
        (832, 838), (840, 847), (850, 853), (855, 857), (859, 860), (863, 865), (870, 871),
        (873, 875), (877, 884), (885, 885), (889, 891), (893, 895), (897, 898), (900, 908),
        (910, 928), (930, 961), (967, 969), (970, 979), (980, 986), (988, 994), (995, 999)
    ];

    /// <summary>
    /// Listing every prefix on its own makes each one equally likely, whatever the size of its
    /// span.
    /// </summary>
    private static readonly int[] Prefixes = Expand(PrefixSpans);

    private static int[] Expand((int From, int To)[] spans) {
        var count = 0;
        // Counted first so the array is sized once; every span has to have From no greater than
        // To.
        foreach (var (from, to) in spans) count += to - from + 1;

        var values = new int[count];
        var index = 0;
        foreach (var (from, to) in spans)
        for (var number = from; number <= to; number++)
            values[index++] = number;
        return values;
    }
}
