using Renvetra.Gems.Models.Base;

namespace Renvetra.Gems.Models.News
{
    /// <summary>
    /// The text of one news entry in one language.
    /// </summary>
    public class NewsContent : BaseModel
    {
        /// <summary>
        /// The ID of the NewsModel this text belongs to.
        /// </summary>
        public long NewsId { get; set; }
        public string LanguageCode { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
