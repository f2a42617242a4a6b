/*
 * Declares an HTTP concurrency limit and a queue that caps how many calls run at once under it.
 */
using System.Net.Http;
using UniversalMigrator.Agents;

namespace UniversalMigrator
{
	public record Concurrent_Http_Requests
		:
		Action_Limit;

	public class Concurrent_Http_Requests_Queue
		:
		Concurrent_Action_Queue<Concurrent_Http_Requests>
	{
		public Concurrent_Http_Requests_Queue(Concurrent_Http_Requests Limit) : base(Limit)
		{
		}
	}
}
