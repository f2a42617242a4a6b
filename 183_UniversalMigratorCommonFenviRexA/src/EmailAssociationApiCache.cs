/*
 * Dictionary of email associations keyed by long id, filled from EmailAssociationApiQuery.
 */
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class EmailAssociationApiCache : System.Threading.Tasks.AsyncDictionary<long, EmailAssociationJson, EmailAssociationJson>.FromQuery<EmailAssociationApiQuery> { }
