/*
 * Picks the likely clients of each matter from its participating contacts and serves them as an
 * async lookup keyed by matter id. For each matter group in the injected cache, every contact is
 * scored on several client signals and the contacts are ranked by their best score, then by their
 * total. A matter with a single contact keeps that contact, while larger groups keep only contacts
 * that scored something.
 */
#pragma warning disable CS0162
namespace UniversalMigrator.Extract.ProLaw.Legacy;
class MatterPotentialClients_ByMatterId : AsyncLookup<string, MatterParticipatingContact>
{
    /// <summary>
    /// Source of the contacts already grouped per matter; it must be set before the values are
    /// enumerated.
    /// </summary>
    public required MatterParticipatingContacts_ByMatterId Cache {protected get; init;}
    /// <summary>
    /// The lookup keys each yielded contact by its matter id, so one key can hold several ranked
    /// contacts.
    /// </summary>
    protected override string GetId(MatterParticipatingContact Input) => Input.MatterId;
    protected override async IAsyncEnumerable<MatterParticipatingContact> GetValuesAsync()
    {
        // Built once and reused for every contact's role comparison.
        var ClientRole = "Client".AsText();
        foreach (var grp in Cache.ByIds)
        {
            // Each select wraps the previous row, so later steps reach the contact or earlier
            // scores through chains of x.
            var Contacts = (from x in grp
                            select new
                                   {
                                       x,
                                       IsClientRole = ClientRole.Equals(x.Role)
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_1 = x.x.Is_Client ? 100 : 0
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_2 = x.x.IsClientRole ? 100 : 0
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_3 = x.x.x.x.Is_Main ? 75 : 0
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_4 = x.x.x.x.x.Is_Bill ? 75 : 0
                                   } into x
                            select new
                                   {
                                       // The billing rate enters the score as is rather than as a
                                       // fixed weight.
                                       x,
                                       Points_5 = x.x.x.x.x.x.Is_Bill_Rate
                                   } into x
                            select new
                                   {
                                       // Example: client flag set, role "Client", not main,
                                       // billing set, rate null gives [100, 100, 0, 75, null]: Max
                                       // 100, Sum 275. Max and Sum skip nulls.
                                       x,
                                       Points = new decimal?[]
                                                {
                                                    x.x.x.x.x.Points_1,
                                                    x.x.x.x.Points_2,
                                                    x.x.x.Points_3,
                                                    x.x.Points_4,
                                                    x.Points_5
                                                }
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_Max = x.Points.Max()
                                   } into x
                            select new
                                   {
                                       x,
                                       Points_Sum = x.x.Points.Sum()
                                   } into x
                            orderby x.x.Points_Max descending, x.Points_Sum descending
                            select new
                                   {
                                       // Unwraps back to the original contact; the scores are kept
                                       // only for ranking and filtering.
                                       Item = x.x.x.x.x.x.x.x.x.x,
                                       Points = new
                                                {
                                                    Max = x.x.Points_Max,
                                                    Sum = x.Points_Sum
                                                }
                                   }).ToList();
            // A lone contact is kept even with a zero sum, so the matter still gets a client; an
            // empty group yields nothing.
            var Result = Contacts.Count == 1 ? (from x in Contacts.Take(1)
                                                select x.Item).ToArray()
                                             : (from x in Contacts
                                                where x.Points.Sum > 0
                                                select x.Item).ToArray();
            // Results come out best first, in the ranking order above.
            foreach (var x in Result)
                yield return x;
        }
    }
}
