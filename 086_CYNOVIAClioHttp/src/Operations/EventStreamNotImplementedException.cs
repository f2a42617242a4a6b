/*
 * Signals that an endpoint offers no event stream, as NotImplementedException.
 */
using System;

namespace CYNOVIA.Clio.Http.Operations
{
	public class EventStreamNotImplementedException : NotImplementedException
	{
		public EventStreamNotImplementedException()
		:	base("This endpoint does not support the event stream.")
		{
		}
	}
}
