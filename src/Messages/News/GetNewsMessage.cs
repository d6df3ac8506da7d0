/*
 * Request for news items in the language given by LanguageCode.
 */
using Renvetra.Gems.Messages.Base;

namespace Renvetra.Gems.Messages.News
{
    public class GetNewsMessage : BasicMessage
    {
        public string LanguageCode { get; set; }
    }
}
