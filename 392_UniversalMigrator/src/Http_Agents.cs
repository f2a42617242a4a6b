/*
 * Declares a windowed HTTP request limit and a queue that throttles calls to that many per time
 * window.
 */
using System.Net.Http;
using UniversalMigrator.Agents;

namespace UniversalMigrator
{
	public record Http_Requests_Per_Window
		:
		Windowed_Action_Limit;

	public class Http_Requests_Per_Window_Queue
		:
		Requests_Per_Window_Queue<Http_Requests_Per_Window>
	{
		public Http_Requests_Per_Window_Queue(Http_Requests_Per_Window Limit) : base(Limit)
		{
		}
	}
}
