/*
 * Binds ApiCache to long keys, ContactJson values and LeadContactApiQuery, adding nothing.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class LeadContactApiCache : 
	ApiCache<long, ContactJson, LeadContactApiQuery>;
