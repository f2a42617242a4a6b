/*
 * Models the five columns of a client/matter CSV for a WPF screen and turns the chosen columns
 * into a ClientMatterCsvConfiguration. GetColumns hands the same five columns to the CsvDataModel
 * base, and GetConfig maps each one to a header reference.
 */
using System.Collections;
using System.Collections.Generic;
using PostSharp.Patterns.Model;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.PeltaVik.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Wpf;

[NotifyPropertyChanged]
public class ClientMatterCsvDataModel : CsvDataModel
{
    /// <summary>
    /// Both id columns use CodeColumnDataModel, while the descriptions and matter type use plain
    /// ColumnDataModel.
    /// </summary>
    public CodeColumnDataModel ClientId { get; private set; }
    public ColumnDataModel ClientDescription { get; private set; }
    public CodeColumnDataModel MatterId { get; private set; }
    public ColumnDataModel MatterDescription { get; private set; }
    public ColumnDataModel MatterType { get; private set; }

    protected override IEnumerable<ColumnDataModel> GetColumns()
    {
        yield return ClientId;
        yield return ClientDescription;
        yield return MatterId;
        yield return MatterDescription;
        yield return MatterType;
    }

    /// <summary>
    /// Builds a new configuration on every call, so changes made to the columns afterwards need
    /// another call.
    /// </summary>
    public ClientMatterCsvConfiguration GetConfig() =>
        new()
        {
            ClientIdColumn = ClientId.ToHeaderReference(),
            ClientDescriptionColumn = ClientDescription.ToHeaderReference(),
            MatterIdColumn = MatterId.ToHeaderReference(),
            MatterDescriptionColumn = MatterDescription.ToHeaderReference(),
            MatterTypeColumn = MatterType.ToHeaderReference()
        };
}
