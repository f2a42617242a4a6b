/*
 * Supplies an optional, nullable priority value for a given extension instance.
 */
using Framework.Extensions;

namespace Framework;

public interface IPriorityProvider
{
    long? GetPriority(Extension Instance);
}
