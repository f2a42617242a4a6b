/*
 * Looks up a matching UTBMS entry for an activity tag packet that has no result Id yet. UTBMS
 * codes (Values1) are searched first and task codes (Values2) second, each by reference code and
 * then by subject. The first match is wrapped in an ActivityTagResult; otherwise null is returned.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
	internal class ActivityTagAgent : Agent < ActivityTagPacket, Include_ActivityTag, object >
	{
		public required UtbmsCodeApiQuery? Values1 { protected get; init; }
		public required UtbmsTaskCodeApiQuery? Values2 { protected get; init; }

		protected override int Maximum_Concurrent_Groups ( )
			=> AgentConcurrency.None;

		protected async override Task<object> InjectItemAsync(Frame < ActivityTagPacket > Input, ConcurrentInjectorAgent9Context Context , ApiClient ApiClient)
		{
			// Starts as null despite the non-nullable type, and is returned unchanged when the
			// packet already has an Id or nothing matches.
			var ret = ( ActivityTagResult ) null!;
			if ( Input.Result.Id.IsBlank ( ) )
			{
				var tret = ( object? ) null;
				var Code = Input.Final.ReferenceCode;
				var Subject = Input.Final.Subject;
				// tret was just set to null, so this branch runs whenever the Id is blank.
				if ( tret is null )
				{
					var codes = await Values1.ToListAsync ( ).DefaultAwait ( );
					// A Code match beats a Subject match: with Code "L110" and a Subject naming
					// another entry, the L110 entry is kept and the Subject search is skipped.
					if ( Code.IsNotBlank ( ) && ( tret is null ) )
                    {
						tret = codes.Where ( x => x.Code.AsText ( ).Equals ( Code ) ).FirstOrDefault ( );
                    }
					if ( Subject.IsNotBlank ( ) && ( tret is null ) ) 
                    {
						tret = codes.Where ( x => x.Name.AsText ( ).Equals ( Subject ) ).FirstOrDefault ( );
                    }
				}
				// Task codes are listed only when neither field matched a UTBMS code.
				if ( tret is null )
				{
					var taskCodes = await Values2.ToListAsync ( ).DefaultAwait ( );
					if ( Code.IsNotBlank ( ) && ( tret is null ) )
					{
						tret = taskCodes.Where ( x => x.Code.AsText ( ).Equals ( Code ) ).FirstOrDefault ( );
					}
					if ( Subject.IsNotBlank ( ) && ( tret is null ) )
					{
						tret = taskCodes.Where ( x => x.Name.AsText ( ).Equals ( Subject ) ).FirstOrDefault ( );
					}
				}
				if ( tret is not null )
				{
					// tret may hold an item from either list, so SetItem receives either element
					// type.
					ret = new ActivityTagResult ( ).SetItem ( tret );
				}
			}
			return ret;
		}
	}
}
