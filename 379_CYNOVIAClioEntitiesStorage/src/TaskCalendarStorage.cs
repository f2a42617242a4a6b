/*
 * Copies a task-calendar JSON item into storage. After the base fields it takes the visibility,
 * name, color and light color as they are, all as non-nullable types.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TaskCalendarStorage : StorageBase<long, TaskCalendarJson>
{
    public bool Visible { get; set; }
    public string Name { get; set; }
    public CalendarJsonColor Color { get; set; }
    public CalendarLightColor Light_Color { get; set; }
    public override void From ( TaskCalendarJson Item )
    {
        base.From ( Item );
        Visible = Item.Visible;
        Name = Item.Name;
        Color = Item.Color;
        Light_Color = Item.Light_Color;
    }
}
