using System.Text.Json;

namespace CYNOVIA.FenviRex
{
    /// <summary>
    /// Binds practice areas to their REST path; requests and responses use the types named here.
    /// </summary>
    public class PracticeAreaEndpoint : Endpoint<PracticeAreaRequest, long, PracticeAreaJson>
    {
        public override string Fragment => "rest/practiceAreas";
    }
}
