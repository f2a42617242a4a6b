/*
 * Lets output localizers pass FrameLocalizer and Localizers.Default to StaticLocalizer.
 * FrameLocalizer names a Frame<T> type after T's friendly name with "Packet" removed, and it
 * caches each name per type.
 */
using System.Collections.Concurrent; 
using UniversalMigrator.Storage;

namespace UniversalMigrator
{
	public abstract class OutputLocalizer
		: 
		StaticLocalizer
	{
        protected OutputLocalizer()
            : 
            base
            (
	            FrameLocalizer.Instance,
                Localizers.Default
            )
        {
            
        }
    }
	internal class FrameLocalizer : Localizer
	{
		ConcurrentDictionary<Type, string> Cache { get; } = new();

        protected override string? TryLocalizeInternal(Type Type)
        {
            // Only successes are cached. Types other than Frame<> return null and are checked
            // again on every call.
            if (!Cache.TryGetValue(Type, out var Result))
            {
                if (Type.IsGenericType)
                {
                    if (Type.GetGenericTypeDefinition() == typeof(Frame<>))
                    {
                        var FirstType = Type.GetGenericArguments().FirstOrDefault();
                        if (FirstType is not null)
                        {
                            // If the friendly name is LoginPacket, the result is Login. The match
                            // ignores case and removes every occurrence, not just a suffix.
                            Result = FirstType.GetFriendlyName().Replace("Packet", "", StringComparison.InvariantCultureIgnoreCase);
                            // Two threads may compute the same name at once, and the second write
                            // stores an equal value.
                            Cache[Type] = Result;
                        }
                    }
                }
            }

            return Result;
        }

        public static FrameLocalizer Instance { get; } = new();
    }
}
