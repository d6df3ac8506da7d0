/*
 * Checks that when Gemstone is pointed at the Release environment, each service call that fails in
 * transport returns null instead of throwing. TopupDashboard.GetSummaryAsync is the exception: it
 * still returns a summary, with a null Error and zero totals.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.Voucher;
using Xunit;

namespace Renvetra.Gems.Tests
{
    [Collection("StandIn")]
    public class TransportTests
    {
        /// <summary>
        /// The Release hosts do not resolve here, so every request fails in transport.
        /// </summary>
        [Fact]
        public async Task TransportFailure_GivesNull_AndTopupSummaryAnEmptyOne()
        {
            // Release is used here instead of the Development environment that
            // StandInFixture.Connect uses, so every request goes to hosts that cannot be reached.
            var gems = new Gemstone(StandInFixture.GameId, StandInFixture.GameKey, "1.0", Gemstone.Environment.Release);

            Assert.Equal("Release", gems.ActiveEnvironment);
            Assert.Null(await gems.NewsService.GetNewsAsync("en"));
            Assert.Null(await gems.VoucherService.SubmitVoucherAsync("CODE", "player"));
            Assert.Null(await gems.VoucherAdmin.CreteVoucherBatchAsync(new List<VoucherBatchMessage>(), DateTime.UtcNow, DateTime.UtcNow));
            Assert.Null(await gems.CurrencyService.GetAllCurrencyAsync("player"));
            Assert.Null(await gems.IAPService.ValidateAppleReceipt("player", "receipt", "password", false));
            Assert.Null(await gems.TopupPartnerAdmin.Get(0, 10));

            var summary = await gems.TopupDashboard.GetSummaryAsync(DateTime.UtcNow.AddDays(-1), DateTime.UtcNow);
            Assert.Null(summary.Error);
            Assert.Equal(0, summary.Transaction.Total);
            Assert.Equal(0, summary.Revenue.Total);
        }
    }
}
