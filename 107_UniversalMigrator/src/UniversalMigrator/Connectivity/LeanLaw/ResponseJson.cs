/*
 * Base for reply records: each subclass returns its arrays from GetAllValues, and GetValues
 * gathers the entries of the requested type into one array.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public abstract record ResponseJson : JsonRecord, IResponseJson
	{

		protected abstract Object[] GetAllValues();

		public ImmutableArray<TJson> GetValues<TJson>()
			=> GetValues<TJson>(GetAllValues());

		protected ImmutableArray<TJson> GetValues<TJson>(Object[] Values)
		{
			var value = new List<TJson>();
			foreach (var v in Values)
			{
				// Lone TJson values are added, TJson arrays are spliced in, and nulls or other
				// types fail both tests and are dropped. Example: arrays of two invoices and three
				// users, asked for InvoiceJson, give two items.
				if (v is TJson j) value.Add(j);
				else if (v is ImmutableArray<TJson> arr) value.AddRange(arr);
			}
			return value.ToImmutableArray();
		}

	}

}
