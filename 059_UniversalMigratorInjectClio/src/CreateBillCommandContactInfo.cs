/*
 * Writes the contact id as the Contact_Id form field; a null id becomes empty.
 */
namespace UniversalMigrator.Inject.Clio;

using System.Collections.Generic;

public class CreateBillCommandContactInfo : DisplayClass
	{
	public long? Contact_Id { get; set; }
	public void ToDictionary(IDictionary<string, string> Container)
		{
		Container["Contact_Id"] = $"{Contact_Id}";
		}
	}
