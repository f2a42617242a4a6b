/*
 * Exception type that groups several exceptions into one AggregateException.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.Google;

public class ApiException(IEnumerable<Exception> exceptions)
    : AggregateException(exceptions)
{

}
