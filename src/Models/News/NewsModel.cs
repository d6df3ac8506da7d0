using Renvetra.Gems.Models.Base;
using System;

namespace Renvetra.Gems.Models.News
{
    /// <summary>
    /// A news entry: how it is shown and the period it covers. Its texts are NewsContent rows.
    /// </summary>
    public class NewsModel : BaseModel
    {
        public string Label { get; set; }
        public bool IsPinned { get; set; }
        public bool IsFeatured { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
