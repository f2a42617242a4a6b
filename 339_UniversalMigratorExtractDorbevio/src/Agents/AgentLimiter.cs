/*
 * Wraps a concurrency limiter sized by Include_DocumentVersions_MaxPageCount, raised to at least
 * one permit, with an effectively unbounded queue that releases waiting requests in arrival order.
 */
using System;
using System.Threading.RateLimiting;

namespace UniversalMigrator.Extract.Dorbevio.Agents;

internal class AgentLimiter( DocumentFileAgentOptions Options ) : DisplayClass
{
	public RateLimiter Limiter { get ; } =
		new ConcurrencyLimiter( new ConcurrencyLimiterOptions
		                        {
			                        PermitLimit          = Math.Max( 1 , Options.Include_DocumentVersions_MaxPageCount ) ,
			                        QueueLimit           = int.MaxValue ,
			                        QueueProcessingOrder = QueueProcessingOrder.OldestFirst ,
		                        } ) ;
}
