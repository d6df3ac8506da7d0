using System;
using System.Linq;
using System.Threading.Tasks;
using Renvetra.Gems.Models.News;
using Renvetra.Gems.Models.Topup;
using Renvetra.Gems.Stubs;
using Xunit;

namespace Renvetra.Gems.Tests
{
    /// <summary>
    /// News, currency, receipts and the top-up summary through a Development Gemstone.
    /// </summary>
    [Collection("StandIn")]
    public class ServiceTests
    {
        private static readonly DateTime _from = DateTime.UtcNow.AddHours(-1);
        private static readonly DateTime _to = DateTime.UtcNow.AddHours(1);

        [Fact]
        public async Task News_InOneLanguage_HasOnlyThatLanguagesTexts()
        {
            var gems = StandInFixture.Connect();
            var label = Guid.NewGuid().ToString("N");
            foreach (var pinned in new[] { true, false })
            {
                // Two entries are made, pinned first. Each gets an en and an id text whose Title
                // is the language followed by the flag, such as "idTrue".
                var entry = await gems.NewsModelAdminService.Create(new NewsModel { Label = label, IsPinned = pinned });
                foreach (var language in new[] { "en", "id" })
                    await gems.NewsContentAdminService.Create(new NewsContent { NewsId = entry.Id, LanguageCode = language, Title = language + pinned });
            }

            var news = await gems.NewsService.GetNewsAsync("id");
            Assert.All(news.NewsList, n => Assert.Equal("id", n.NewsContent.LanguageCode));
            var ours = news.NewsList.Where(n => n.Label == label).ToList();
            Assert.Equal(new[] { "idTrue", "idFalse" }, ours.Select(n => n.NewsContent.Title));
            Assert.Equal(new[] { true, false }, ours.Select(n => n.IsPinned));
        }

        [Fact]
        public async Task Currency_FundsAndSpends_AndKeepsTheHistory()
        {
            var currency = StandInFixture.Connect().CurrencyService;
            var player = "player-" + Guid.NewGuid().ToString("N");
            await currency.AddCurrencyFundAsync(player, "gold", false, 100);
            await currency.AddCurrencyFundAsync(player, "gold", true, 5);
            await currency.AddCurrencyFundAsync(player, "silver", false, 30);
            // Spend takes from the standard value here, so gold goes from 100 to 100 - 40 = 60,
            // while its premium value stays 5.
            var spent = await currency.SpendCurrencyFundAsync(player, "gold", 40);
            Assert.Equal(60, spent.StandardValue);

            var gold = await currency.GetCurrencyAsync(player, "gold");
            Assert.Equal((60, 5), (gold.StandardValue, gold.PremiumValue));
            var all = await currency.GetAllCurrencyAsync(player);
            // Balances come back in creation order, and each alias keeps its own values.
            Assert.Equal(new[] { "gold:60", "silver:30" }, all.CurrencyList.Select(c => c.Alias + ":" + c.StandardValue));

            var byTime = await currency.GetTransactionByTimeAsync(player, "gold", _from, _to);
            // The three gold transactions in order are the +100 fund, the premium fund with 0 on
            // the regular side, and the -40 spend. Silver's transaction belongs to another balance
            // and is not listed.
            Assert.Equal(new long[] { 100, 0, -40 }, byTime.TransactionList.Select(t => t.RegularTransactionValue));
            // A window that starts at _to begins after every transaction date, so nothing is
            // listed.
            Assert.Empty((await currency.GetTransactionByTimeAsync(player, "gold", _to, _to.AddHours(1))).TransactionList);
            var lastTwo = await currency.GetTransactionByEntryAsync(player, "gold", 2);
            // The last two gold entries are the premium +5 fund and the spend, whose premium part
            // is 0.
            Assert.Equal(new long[] { 5, 0 }, lastTwo.TransactionList.Select(t => t.PremiumTransactionValue));

            // 30 - 31 would be negative, so the spend is refused, and the check below shows silver
            // still at 30.
            var overspent = await currency.SpendCurrencyFundAsync(player, "silver", 31);
            Assert.Equal("InsufficientFunds", overspent.Error.Code);
            Assert.Equal(30, (await currency.GetCurrencyAsync(player, "silver")).StandardValue);
            // Bronze was never funded, so no balance exists and the lookup fails.
            Assert.NotNull((await currency.GetCurrencyAsync(player, "bronze")).Error);
        }

        [Fact]
        public async Task Receipts_AreUnpaid_UntilTheTestMarksOnePaid()
        {
            var iap = StandInFixture.Connect().IAPService;
            var receipt = Guid.NewGuid().ToString("N");
            // Until MarkPaid runs, no receipt is paid, so both the Google and the Apple check
            // answer IsValid false.
            Assert.False((await iap.ValidateGoogleReceipt("player", "com.game", "gems.100", receipt, "signature")).IsValid);
            Assert.False((await iap.ValidateAppleReceipt("player", receipt, "password", true)).IsValid);

            StandInServer.MarkPaid(receipt, "transaction-" + receipt);
            var paid = await iap.ValidateAppleReceipt("player", receipt, "password", true);
            Assert.True(paid.IsValid);
            Assert.Equal("transaction-" + receipt, paid.TransactionId);
        }

        [Fact]
        public async Task TopupSummary_CountsTheGamesAndOnePartnersTransactions()
        {
            var gems = StandInFixture.Connect();
            var tag = Guid.NewGuid().ToString("N");
            // Next excludes its upper bound, so partner is at most int.MaxValue - 2, and partner +
            // 1 cannot overflow.
            var partner = new Random().Next(1000, int.MaxValue - 1);
            await gems.TopupGameItemAdmin.Create(new GameItemModel { ItemId = tag + "-a", Price = 10 });
            await gems.TopupGameItemAdmin.Create(new GameItemModel { ItemId = tag + "-b", Price = 5 });
            var before = await gems.TopupDashboard.GetSummaryAsync(_from, _to);

            foreach (var (partnerId, item, status) in new[] { (partner, "a", 1), (partner, "a", 0), (partner + 1, "b", 1) })
            {
                await gems.TopupTransactionAdmin.Create(new TransactionModel
                {
                    GameId = StandInFixture.GameId,
                    PartnerId = partnerId,
                    ItemId = tag + "-" + item,
                    Status = (byte)status
                });
            }

            var game = await gems.TopupDashboard.GetSummaryAsync(_from, _to);
            Assert.Equal(3, game.Transaction.Total - before.Transaction.Total);
            Assert.Equal(2, game.Transaction.TotalSuccess - before.Transaction.TotalSuccess);
            // Revenue adds the prices of successful transactions only: 10 + 5 = 15. The failed
            // item a transaction adds nothing.
            Assert.Equal(15, game.Revenue.Total - before.Revenue.Total);

            var one = await gems.TopupDashboard.GetSummaryAsync(partner, _from, _to);
            Assert.Equal((2, 1), (one.Transaction.Total, one.Transaction.TotalSuccess));
            // For the partner alone, the revenue is 10 from one success, so the average is 10 / 1
            // = 10.
            Assert.Equal((10, 10), (one.Revenue.Total, one.Revenue.Average));
            // The transactions' CreateDate falls before _to, so a window that starts at _to counts
            // none of them.
            Assert.Equal(0, (await gems.TopupDashboard.GetSummaryAsync(partner, _to, _to.AddHours(1))).Transaction.Total);
        }
    }
}
