/*
 * Posts a SummaryMessage for a date range, optionally narrowed to one partner id, to the
 * TopupServer base plus the summary path, with a checksum keyed by the game key. When HttpRequest
 * returns null, an empty SummaryResponse with new Transaction and Revenue models takes its place,
 * so these methods do not hand null to callers.
 */
using System;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.Topup;
using Renvetra.Gems.Models.Topup.Dashboard;
using Renvetra.Gems.Responses.Topup;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services
{
    
    public class TopupDashboard
    {
        public delegate void OnGetSummaryCompleted(SummaryResponse result);

        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;

        public TopupDashboard(Configurations config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }

        public virtual async Task GetSummaryAsync(DateTime startTime, DateTime endTime, OnGetSummaryCompleted callback)
        {
            var result = await GetSummaryAsync(startTime, endTime);
            callback?.Invoke(result);
        }

        public virtual async Task<SummaryResponse> GetSummaryAsync(DateTime startDate, DateTime endDate)
        {
            // Only the game id and dates are set; PartnerId keeps its default, and that is the
            // only difference from the partner overload.
            var summaryMessage = new SummaryMessage
            {
                GameId = _config.GameId,
                StartDate = startDate,
                EndDate = endDate
            };

            var response = await _httpRequest.PostRequest<SummaryResponse>(ServerAPIUrl.TopupServer + ServerAPIUrl.TransactionSummary,
                               summaryMessage, new ChecksumGenerator().GenerateChecksum(summaryMessage, _config.GameKey));

            // Covers only the HttpRequestException path; a non-success status already yields a
            // response object carrying Error, which passes through unchanged.
            if (response == null)
                response = new SummaryResponse {Transaction = new TransactionModel(), Revenue = new RevenueModel()};

            return response;
        }

        public virtual async Task GetSummaryAsync(int partnerId, DateTime startTime, DateTime endTime, OnGetSummaryCompleted callback)
        {
            var result = await GetSummaryAsync(partnerId, startTime, endTime);
            callback?.Invoke(result);
        }

        /// <summary>
        /// Same request as the overload without a partner, except that PartnerId is filled in.
        /// </summary>
        public virtual async Task<SummaryResponse> GetSummaryAsync(int partnerId, DateTime startDate, DateTime endDate)
        {
            var summaryMessage = new SummaryMessage
            {
                GameId = _config.GameId,
                PartnerId = partnerId,
                StartDate = startDate,
                EndDate = endDate
            };

            var response = await _httpRequest.PostRequest<SummaryResponse>(
                               ServerAPIUrl.TopupServer + ServerAPIUrl.TransactionSummary,
                               summaryMessage, new ChecksumGenerator().GenerateChecksum(summaryMessage, _config.GameKey));

            if (response == null)
                response = new SummaryResponse {Transaction = new TransactionModel(), Revenue = new RevenueModel()};

            return response;
        }
    }
}
