using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// Converts one legacy expense entry into an expense activity packet, but only when its invoice
/// passes the expense activity include filter.
/// </summary>
internal class ExpenseActivityAgent : Agent<
	Legacy.ExpenseActivity,
	Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required PicklistItem1Cache GroupItems { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.ExpenseActivity Input,
		QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";
		var InvoiceId = GetInvoiceId(Input.Status);

		// Entries whose invoice is filtered out yield nothing, so they never reach the store.
		if (Include_ExpenseActivity.Includes_Invoice(InvoiceId))
		{
			// Uses the entry's own description when it is not blank, otherwise the category
			// subject. For example, a blank description with category "Travel" gives "Travel".
			var Description = new[]
			{
				//! EN : Appending Billing Category to Description because we don't migrate Categories to Expense Templates.
				//? FR : Ajout de la Catégorie de Facturation à la Description parce que nous ne migrons pas les Catégories vers les Modèles de Frais.
				//? ES : Añadiendo la Categoría de Facturación a la Descripción porque no migramos Categorías a Plantillas de Gastos.
				//? PT : Acrescentando a Categoria de Cobrança à Descrição porque não migramos Categorias para Templates de Despesas.
				//? DE : Anhängen der Abrechnungskategorie an die Beschreibung, weil wir die Kategorien nicht auf Ausgabenvorlagen übertragen.
				Input.Description,
				GroupItems.ById.TryGetValue(Input.ExpenseTypeGroupItemId)?.Subject,
			}.WhereIsNotBlank().Coalesce();

			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Status = GetStatus(Input.Status),
					Id = Id,
					Description = Description,
					Date = Input.Date,
					Total = { Override = Input.Amount },
					Unit = { Rate = Input.Amount / Input.Units, Count = Input.Units },
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = InvoiceId },
					ExpenseActivityTemplate = { Id = $"{Input.ExpenseTypeGroupItemId}" },
					User = { Id = $"{Input.UserId}" },
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
					},
				},
			}.Create();
		}
	}
}
