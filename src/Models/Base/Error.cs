/*
 * Error payload with code, id, target and details, where InnerError links recursively to further
 * inner errors.
 */
namespace Renvetra.Gems.Models.Base
{
    public class Error
    {
        public string Code;
        public string Id;
        public string Target;
        public object[] details;
        public InnerError Innererror;
    }
    public class InnerError
    {
        public string Code;
        public InnerError Innererror;
    }
}
