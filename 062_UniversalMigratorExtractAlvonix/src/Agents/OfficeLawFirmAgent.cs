/*
 * Maps each legacy law-firm office into the same office record type that office documents produce,
 * behind the same office include. It adds the reference code alongside the Id and description.
 */
using Framework.Structure;
using Framework;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Alvonix.Agents
{
	/// <inheritdoc />
	internal class OfficeLawFIrmAgent
		: Agent<Legacy.OfficeLawFIrm, Include_Any>
	{
		public required Include_Office Include_Office { protected get; init; }

		/// <remarks>For warning suppression, see final paragraph in <see cref="Agent{TInput, U}.ConvertItemAsync"/> remarks.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Makes sense in the abstract, see remarks")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD103:Call async methods when in an async method", Justification = "This is a conversion method that `ConvertAllAsync()` kicks off on a Task.Run(), so we want it to use the provided thread.")]
		protected override async System.Collections.Generic.IAsyncEnumerable<object?> ConvertItemAsync(Legacy.OfficeLawFIrm Input, QueryExtractorInputContext InputContext)
		{
			// The Id is computed before the include check, so it is produced even when the include
			// is disabled and nothing is yielded.
			var Id = GetOfficeLawFIrmId(Input.Id);

			if (Include_Office.IsEnabled())
			{
				var output = new Frame<OfficePacket>(
					new()
					{
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Description = Input.Description,
					}
				);

				// Yields exactly one record per input while the include is enabled, and none
				// otherwise.
				yield return output.Create();
			}
		}
	}
}
