/*
 * Admin client for vouchers: the generic admin base on the voucher admin URL, plus a batch
 * creation call that posts to a separate batch endpoint. Besides the per-call callback, a single
 * stored delegate set through AssignDelegate is called after each batch request sent through the
 * task version, so a caller using both gets two notifications for one batch.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Messages.Voucher;
using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Responses.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Renvetra.Gems.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Renvetra.Gems.Services.Admin
{
    public class VoucherAdmin : BaseAdmin<GameVoucher>
    {
        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;
        /// <summary>
        /// Holds at most one listener; each AssignDelegate call replaces it, and passing null
        /// clears it.
        /// </summary>
        private OnCreateBatchVoucherDone _onCreateBatchVoucherDone;

        public delegate void OnCreateBatchVoucherDone(Responses.Voucher.CreateVoucherBatchResponse result);
        

        public VoucherAdmin(Configurations config) : base(ServerAPIUrl.VoucherServer + ServerAPIUrl.VoucherAdmin, config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }

        /// <summary>
        /// Keeps the callback, which is then called with the response each time a batch is created.
        /// </summary>
        public virtual void AssignDelegate(OnCreateBatchVoucherDone callbackMethod)
        {
            _onCreateBatchVoucherDone = callbackMethod;
        }

        /// <summary>
        /// With a callback, the stored delegate fires first inside the awaited call, then callback
        /// runs; with a null callback no batch is sent at all.
        /// </summary>
        public virtual async Task CreteVoucherBatchAsync(List<VoucherBatchMessage> voucherBatch, DateTime StartDt, DateTime ExpiredDt, OnCreateBatchVoucherDone callback)
        {
            if (callback != null)
            {
                var res = await CreteVoucherBatchAsync(voucherBatch, StartDt, ExpiredDt);
                callback(res);
            }
        }

       
        /// <summary>
        /// Wraps the batch list and one shared start and expiry time in a checksummed message; the
        /// URL is the voucher server plus the batch path, not the admin base URL.
        /// </summary>
        public virtual async Task<Responses.Voucher.CreateVoucherBatchResponse> CreteVoucherBatchAsync(List<VoucherBatchMessage> voucherBatch, DateTime StartDt, DateTime ExpiredDt)
        {
            CreateVoucherBatchMessage msg = new CreateVoucherBatchMessage
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                VoucherBatch = voucherBatch,
                StartDt = StartDt,
                ExpiredDt = ExpiredDt
            };

            var response = await _httpRequest.PostRequest<Responses.Voucher.CreateVoucherBatchResponse>(ServerAPIUrl.VoucherServer + ServerAPIUrl.CreateBatchVoucher, msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
            // Fires even when no per-call callback was given, before the response is returned to
            // the caller.
            _onCreateBatchVoucherDone?.Invoke(response);
            return response;
        }
    }
}
