/*
 * Implemented by requests whose custom field values are wrapped in Optional.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data
{
    public interface ICustomFieldValueRequest
    {
        Optional<List<CustomFieldValueRequest>> Custom_Field_Values { get; set; }
    }
}
