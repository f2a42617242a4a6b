/*
 * Points the keyed endpoint at abbreviation records: single items come from the "Abbreviation"
 * node, pages from "PagedAbbreviations".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class AbbreviationEndpoint : Endpoint<long, AbbreviationJson>
{
    protected override String ItemResponseNode() =>
        "Abbreviation";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
