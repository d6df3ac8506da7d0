/*
 * Base of the response types: an Error and a Message defaulting to "ok".
 */
using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Responses.Base
{
    public class BasicResponse
    {
        public Error Error { get; set; }
        public string Message { get; set; } = "ok";
    }
}
