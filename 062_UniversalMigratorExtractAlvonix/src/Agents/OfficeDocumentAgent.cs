/*
 * Maps each legacy office document into an office record that carries its derived Id and
 * description, only while the office include is enabled; otherwise the input yields nothing.
 */
using Framework.Structure;
using Framework;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Alvonix.Agents
{
	/// <inheritdoc />
	internal class OfficeDocumentAgent
		: Agent<Legacy.OfficeDocument, Include_Any>
	{
		public required Include_Office Include_Office { protected get; init; }

		/// <remarks>For warning suppression, see final paragraph in <see cref="Agent{TInput, U}.ConvertItemAsync"/> remarks.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Makes sense in the abstract, see remarks")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD103:Call async methods when in an async method", Justification = "This is a conversion method that `ConvertAllAsync()` kicks off on a Task.Run(), so we want it to use the provided thread.")]
		protected override async System.Collections.Generic.IAsyncEnumerable<object?> ConvertItemAsync(Legacy.OfficeDocument Input, QueryExtractorInputContext InputContext)
		{
			var Id = GetOfficeDocumentId(Input.Id);

			if (Include_Office.IsEnabled())
			{
				// ReferenceCode is left unset here, whereas the law-firm office mapping fills it
				// into the same record type.
				var output = new Frame<OfficePacket>(
					new()
					{
						Id = Id,
						Description = Input.Description,
					}
				);

				// This emits through Create, whereas the matter-user agent calls CreateIfValid.
				yield return output.Create();
			}
		}
	}
}
