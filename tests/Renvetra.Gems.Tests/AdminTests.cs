using System;
using System.Linq;
using System.Threading.Tasks;
using Renvetra.Gems.Models.Base;
using Renvetra.Gems.Models.Currency;
using Renvetra.Gems.Models.News;
using Renvetra.Gems.Models.Voucher;
using Renvetra.Gems.Services.Admin.Base;
using Xunit;
using Topup = Renvetra.Gems.Models.Topup;

namespace Renvetra.Gems.Tests
{
    [Collection("StandIn")]
    public class AdminTests
    {
        [Fact]
        public async Task VoucherAdmin_MaintainsVouchers()
        {
            var admin = StandInFixture.Connect().VoucherAdmin;
            var tag = Guid.NewGuid().ToString("N");
            var first = await admin.Create(new GameVoucher { Name = tag + "-a", Code = tag + "-1", Data = tag, RedeemLimit = 1 });
            var second = await admin.Create(new GameVoucher { Name = tag + "-b", Code = tag + "-2", Data = tag, RedeemLimit = 3 });
            Assert.True(first.Id > 0 && second.Id > first.Id);

            var page = await admin.Get(0, 1);
            Assert.Single(page.Data);
            Assert.True(page.Total >= 2);
            var searched = await admin.Get(0, 10, tag, "Name");
            Assert.Equal(new[] { tag + "-a", tag + "-b" }, searched.Data.Select(v => v.Name));
            var ordered = await admin.Get(0, 10, tag, "Name", "RedeemLimit", false);
            Assert.Equal(new[] { second.Id, first.Id }, ordered.Data.Select(v => v.ID));

            var byCode = await admin.GetBy(0, 10, new GameVoucher { Code = tag + "-1" });
            Assert.Equal(first.Id, byCode.Data.Single().ID);
            var byData = await admin.GetBy(0, 10, new GameVoucher { Data = tag, RedeemLimit = 0 }, "Code", false);
            Assert.Equal(new[] { tag + "-2", tag + "-1" }, byData.Data.Select(v => v.Code));

            var one = (await admin.GetOne(first.Id)).Data;
            Assert.Equal(tag + "-1", one.Code);
            one.Name = tag + "-renamed";
            Assert.True((await admin.Update(one)).Status);
            Assert.Equal(tag + "-renamed", (await admin.GetOne(first.Id)).Data.Name);

            Assert.True((await admin.Delete(first.Id)).Status);
            Assert.Equal(1, (await admin.Get(0, 10, tag, "Name")).Total);
        }

        [Fact]
        public async Task EachAdminService_AnswersAtItsOwnRoute()
        {
            var gems = StandInFixture.Connect();
            await AssertOwnRoute(gems.NewsModelAdminService, new NewsModel { Label = "route" }, gems.NewsContentAdminService);
            await AssertOwnRoute(gems.NewsContentAdminService, new NewsContent { Title = "route" }, gems.NewsModelAdminService);
            await AssertOwnRoute(gems.CurrencyAdmin, new UserCurrencyModel { PlayerId = "route", Alias = "gold" }, gems.NewsModelAdminService);
            await AssertOwnRoute(gems.PlayerClaimAdmin, new PlayerClaimModel { PlayerId = "route" }, gems.VoucherAdmin);
            await AssertOwnRoute(gems.VoucherGameItemAdmin, new GameItemModel { Name = "route" }, gems.TopupGameItemAdmin);
            await AssertOwnRoute(gems.VoucherPartnerAdmin, new PartnerModel { Name = "route" }, gems.TopupPartnerAdmin);
            await AssertOwnRoute(gems.VoucherTransactionAdmin, new TransactionModel { ItemId = "route" }, gems.TopupTransactionAdmin);
            await AssertOwnRoute(gems.TopupGameItemAdmin, new Topup.GameItemModel { Name = "route" }, gems.VoucherGameItemAdmin);
            await AssertOwnRoute(gems.TopupPartnerAdmin, new Topup.PartnerModel { Name = "route" }, gems.VoucherPartnerAdmin);
            await AssertOwnRoute(gems.TopupTransactionAdmin, new Topup.TransactionModel { ItemId = "route" }, gems.VoucherTransactionAdmin);
        }

        [Fact]
        public async Task ServerErrors_ComeBackWithErrorFilled()
        {
            var wrongKey = new Gemstone(StandInFixture.GameId, "wrong-key", "1.0", Gemstone.Environment.Development);
            var unsigned = await wrongKey.TopupPartnerAdmin.Get(0, 10);
            Assert.Equal("InvalidChecksum", unsigned.Error.Code);

            var otherGame = new Gemstone("other-game", StandInFixture.GameKey, "1.0", Gemstone.Environment.Development);
            Assert.NotNull((await otherGame.VoucherService.GetHistoryAsync("player")).Error);

            var unknown = await StandInFixture.Connect().TopupPartnerAdmin.GetOne(long.MaxValue);
            Assert.Equal("NotFound", unknown.Error.Code);
            Assert.Null(unknown.Data);
        }

        private static async Task AssertOwnRoute<T, TOther>(BaseAdmin<T> admin, T record, BaseAdmin<TOther> other)
            where T : BaseModel, new()
            where TOther : BaseModel, new()
        {
            var created = await admin.Create(record);
            Assert.Null(created.Error);
            Assert.Equal(created.Id, (await admin.GetOne(created.Id)).Data.ID);
            Assert.NotNull((await other.GetOne(created.Id)).Error);
        }
    }
}
