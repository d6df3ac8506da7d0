/*
 * One news entry in a response: the content itself, whether it is pinned or featured, a label, and
 * start and end dates.
 */
using Renvetra.Gems.Models.News;
using System;

namespace Renvetra.Gems.Responses.News.Data
{
    public class NewsReponseData
    {
        public NewsContent NewsContent { get; set; }
        public bool IsPinned { get; set; }
        public bool IsFeatured { get; set; }
        public string Label { get; set; }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
