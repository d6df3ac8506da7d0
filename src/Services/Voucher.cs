/*
 * Player-facing voucher client: it fetches a player's claim history and submits a voucher code for
 * a player, each as a checksummed POST to the voucher server. Unlike the admin clients, it sends
 * the caller's real player id instead of "-1"; each message also carries the configured game id
 * and a fresh GUID request id, and is signed with the game key.
 */
using Renvetra.Gems.Messages.Base;
using Renvetra.Gems.Messages.Voucher;
using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Responses.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;
using System;
using System.Threading.Tasks;

namespace Renvetra.Gems.Services
{
    public class Voucher
    {
        public delegate void OnGetHistoryRequestCompleted(Responses.Voucher.GetHistoryResponse result);
        public delegate void OnSubmitVoucherRequestCompleted(Responses.Voucher.SubmitClaimResponse result);

        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;

        public Voucher(Configurations config)
        {
            this._config = config;
            _httpRequest = new HttpRequest(config);
        }

        /// <summary>
        /// Sends nothing when callback is null; otherwise passes the awaited history on. The
        /// callback form of SubmitVoucherAsync behaves the same way.
        /// </summary>
        public virtual async Task GetHistoryAsync(string playerId, OnGetHistoryRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await GetHistoryAsync(playerId);
                callback(res);
            }
        }

        /// <summary>
        /// The history request needs only the base message fields, so it uses BasicMessage with no
        /// extra data.
        /// </summary>
        public virtual async Task<GetHistoryResponse> GetHistoryAsync(string playerId)
        {
            var msg = new BasicMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString()
            };

            return await _httpRequest.PostRequest<GetHistoryResponse>(ServerAPIUrl.VoucherServer + ServerAPIUrl.GetHistory, msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        public virtual async Task SubmitVoucherAsync(string voucherCode, string playerId, OnSubmitVoucherRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await SubmitVoucherAsync(voucherCode, playerId);
                callback(res);
            }
        }

        /// <summary>
        /// The code is sent exactly as given, with no trimming or case change, to the claim
        /// endpoint.
        /// </summary>
        public virtual async Task<SubmitClaimResponse> SubmitVoucherAsync(string voucherCode, string playerId)
        {
            SubmitClaimMessage msg = new SubmitClaimMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                VoucherCode = voucherCode
            };

            return await _httpRequest.PostRequest<SubmitClaimResponse>(ServerAPIUrl.VoucherServer + ServerAPIUrl.ClaimVoucher, msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }
    }
}
