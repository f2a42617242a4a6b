/*
 * Binds ApiCache to long keys, ContactJson values and ContactApiQuery, adding nothing.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class ContactApiCache : 
	ApiCache<long, ContactJson, ContactApiQuery>;
