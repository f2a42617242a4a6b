/*
 * Fills a postal address's six street fields from any number of strings, either on a packet or on
 * the Original packet inside a frame.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public static class PostalAddressPackets
{
    public static PostalAddressPacket WithStreets(this PostalAddressPacket This, params IEnumerable<string> Streets)
    {
        IEnumerable<string> SplitAddress(string x) => x.SplitLine(StringSplitOptions.RemoveEmptyEntries);
        // Each input is split into its lines and blanks are dropped both before and after the
        // split, so "A\nB" and "C" become the three lines A, B and C. Each Coalesce below draws
        // the next line from this queue, and lines past the sixth are not stored.
        IEnumerable<string> Queue = Streets.EmptyIfNull().WhereIsNotBlank().SelectMany(SplitAddress).WhereIsNotBlank().ToLinkedList().GetConsumingEnumerableFirst();
        This.Street1 = Queue.Coalesce();
        This.Street2 = Queue.Coalesce();
        This.Street3 = Queue.Coalesce();
        This.Street4 = Queue.Coalesce();
        This.Street5 = Queue.Coalesce();
        This.Street6 = Queue.Coalesce();
        return This;
    }
    /// <summary>
    /// Changes the frame's Original packet in place and returns the frame, so calls can be chained.
    /// </summary>
    public static Frame<PostalAddressPacket> WithStreets(this Frame<PostalAddressPacket> This, params IEnumerable<string> Streets)
    {
        Frame<PostalAddressPacket> Response = This;
        Response.Original.WithStreets(Streets);
        return Response;
    }
}
