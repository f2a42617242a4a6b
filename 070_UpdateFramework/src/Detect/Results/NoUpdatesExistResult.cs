/*
 * Success result meaning no package newer than the current one exists.
 */
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Detect.Results;

public record NoUpdatesExistResult : SuccessResult
{
}
