/*
 * Success result holding the started Process, so callers can still observe it after invocation
 * returns.
 */
using System.Diagnostics;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Invoke.Results
{
    public record ProcessStartedResult : SuccessResult
    {
        public Process Process { get; init; }

        public ProcessStartedResult(Process Process)
        {
            this.Process = Process;
        }
    }
}
