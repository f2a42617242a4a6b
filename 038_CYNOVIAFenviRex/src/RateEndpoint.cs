/*
 * Binds RateRequest, long and RateJson to the rest/rates path fragment.
 */
using System.Text.Json;

namespace CYNOVIA.FenviRex
{
    public class RateEndpoint : Endpoint<RateRequest, long, RateJson>
    {
        public override string Fragment => "rest/rates";
    }
}
