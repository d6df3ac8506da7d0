/*
 * Exercises the voucher flow against the server that StandInFixture starts: an admin batch creates
 * codes, players claim them, and each successful claim appears in that player's history. Each test
 * makes a fresh Guid tag that prefixes batch names, codes and player ids, so tests sharing one
 * server state do not see each other's vouchers. The third test checks that the delegate given to
 * AssignDelegate receives created batches, that voucher calls passed a null callback are not sent,
 * and that CurrencyService still sends in that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.Voucher;
using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Responses.Voucher;
using Xunit;

namespace Renvetra.Gems.Tests
{
    [Collection("StandIn")]
    public class VoucherTests
    {
        /// <summary>
        /// This is UTC midnight of the run day; batches are valid from it for 30 days, and claim
        /// times must fall strictly after it.
        /// </summary>
        private static readonly DateTime _start = DateTime.UtcNow.Date;

        [Fact]
        public async Task BatchOfCodes_IsClaimed_AndShowsInHistory()
        {
            var gems = StandInFixture.Connect();
            var tag = Guid.NewGuid().ToString("N");
            var batch = await gems.VoucherAdmin.CreteVoucherBatchAsync(Batch(tag, 1, 2), _start, _start.AddDays(30));
            Assert.Equal(new[] { tag + "-1", tag + "-2" }, batch.CreatedVouchers.Select(v => v.Code));
            Assert.All(batch.CreatedVouchers, v => Assert.True(v.VoucherId > 0));

            var player = "player-" + tag;
            // A successful claim returns the Data stored with the code, so code tag-1 yields
            // data-1.
            Assert.Equal("data-1", (await gems.VoucherService.SubmitVoucherAsync(tag + "-1", player)).VoucherData);
            Assert.Equal("data-2", (await gems.VoucherService.SubmitVoucherAsync(tag + "-2", player)).VoucherData);

            var history = await gems.VoucherService.GetHistoryAsync(player);
            Assert.Null(history.Error);
            Assert.Equal(new[] { tag + "-1", tag + "-2" }, history.Histories.Select(h => h.Code));
            Assert.Equal(new[] { "data-1", "data-2" }, history.Histories.Select(h => h.Data));
            Assert.All(history.Histories, h => Assert.True(h.ClaimedDt > _start));
        }

        [Fact]
        public async Task Claims_OfUnknownCodes_OrPastTheRedeemLimit_ComeBackWithError()
        {
            var gems = StandInFixture.Connect();
            var tag = Guid.NewGuid().ToString("N");
            await gems.VoucherAdmin.CreteVoucherBatchAsync(Batch(tag, 1), _start, _start.AddDays(30));

            Assert.NotNull((await gems.VoucherService.SubmitVoucherAsync(tag + "-unknown", "player-a")).Error);
            Assert.Null((await gems.VoucherService.SubmitVoucherAsync(tag + "-1", "player-a")).Error);
            // The code's redeem limit is 1, so a second player's claim is refused with
            // RedeemLimitReached and leaves no history for that player.
            var second = await gems.VoucherService.SubmitVoucherAsync(tag + "-1", "player-b");
            Assert.Equal("RedeemLimitReached", second.Error.Code);
            Assert.Empty((await gems.VoucherService.GetHistoryAsync("player-b")).Histories);
        }

        [Fact]
        public async Task AssignedDelegate_GetsEachBatch_AndNullCallbacksSendOnlyWhereTheServiceSaysSo()
        {
            var gems = StandInFixture.Connect();
            var tag = Guid.NewGuid().ToString("N");
            var delivered = new List<CreateVoucherBatchResponse>();
            // Calls that omit the callback argument hand their result to this delegate, which
            // Assert.Same confirms is the same object the call returned.
            gems.VoucherAdmin.AssignDelegate(delivered.Add);
            var batch = await gems.VoucherAdmin.CreteVoucherBatchAsync(Batch(tag, 1), _start, _start.AddDays(30));
            Assert.Same(batch, delivered.Single());
            Assert.Equal(tag + "-1", delivered.Single().CreatedVouchers.Single().Code);

            // Voucher, VoucherAdmin and BaseAdmin send nothing without a callback.
            await gems.VoucherAdmin.CreteVoucherBatchAsync(Batch(tag + "-null", 1), _start, _start.AddDays(30), null);
            await gems.VoucherAdmin.Create(new GameVoucher { Name = tag + "-null" }, null);
            await gems.VoucherService.SubmitVoucherAsync(tag + "-1", "player-" + tag, null);
            Assert.Single(delivered);
            // Searching by Name for the -null tag finds nothing, confirming that the null-callback
            // Create and batch calls above never reached the server.
            Assert.Equal(0, (await gems.VoucherAdmin.Get(0, 10, tag + "-null", "Name")).Total);
            Assert.Empty((await gems.VoucherService.GetHistoryAsync("player-" + tag)).Histories);

            // The other services still send and skip the call-back.
            await gems.CurrencyService.AddCurrencyFundAsync("player-" + tag, "gold", false, 7, null);
            Assert.Equal(7, (await gems.CurrencyService.GetCurrencyAsync("player-" + tag, "gold")).StandardValue);
        }

        /// <summary>
        /// Builds one message per redeem limit, numbering codes and data from 1; for example,
        /// Batch(tag, 1, 2) gives codes tag-1 and tag-2 with data-1 and data-2, all named tag.
        /// </summary>
        private static List<VoucherBatchMessage> Batch(string tag, params long[] redeemLimits)
        {
            return redeemLimits.Select((limit, i) => new VoucherBatchMessage
            {
                Name = tag,
                Code = tag + "-" + (i + 1),
                RedeemLimit = limit,
                Data = "data-" + (i + 1)
            }).ToList();
        }
    }
}
