using System;
using System.Collections.Generic;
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
            // Total counts every match before paging, and vouchers from other tests may be counted
            // too, so only a lower bound can be checked.
            Assert.True(page.Total >= 2);
            var searched = await admin.Get(0, 10, tag, "Name");
            // With no order field, matches come back in creation order, and both names contain the
            // tag.
            Assert.Equal(new[] { tag + "-a", tag + "-b" }, searched.Data.Select(v => v.Name));
            var ordered = await admin.Get(0, 10, tag, "Name", "RedeemLimit", false);
            // With the last argument false, the expected order is descending by RedeemLimit, so 3
            // comes before 1.
            Assert.Equal(new[] { second.Id, first.Id }, ordered.Data.Select(v => v.ID));

            var byCode = await admin.GetBy(0, 10, new GameVoucher { Code = tag + "-1" });
            Assert.Equal(first.Id, byCode.Data.Single().ID);
            var byData = await admin.GetBy(0, 10, new GameVoucher { Data = tag, RedeemLimit = 0 }, "Code", false);
            Assert.Equal(new[] { tag + "-2", tag + "-1" }, byData.Data.Select(v => v.Code));

            var one = (await admin.GetOne(first.Id)).Data;
            Assert.Equal(tag + "-1", one.Code);
            one.Name = tag + "-renamed";
            // Update sends the whole record read by GetOne, so only the changed Name differs from
            // what is stored.
            Assert.True((await admin.Update(one)).Status);
            Assert.Equal(tag + "-renamed", (await admin.GetOne(first.Id)).Data.Name);

            Assert.True((await admin.Delete(first.Id)).Status);
            // Once the first voucher is deleted, only the -b voucher still matches the tag in
            // Name.
            Assert.Equal(1, (await admin.Get(0, 10, tag, "Name")).Total);
        }

        [Fact]
        public async Task EachAdminService_AnswersAtItsOwnRoute()
        {
            var gems = StandInFixture.Connect();
            var routes = new[]
            {
                Route(gems.VoucherAdmin, new GameVoucher()),
                Route(gems.PlayerClaimAdmin, new PlayerClaimModel()),
                Route(gems.VoucherGameItemAdmin, new GameItemModel()),
                Route(gems.VoucherPartnerAdmin, new PartnerModel()),
                Route(gems.VoucherTransactionAdmin, new TransactionModel()),
                Route(gems.TopupGameItemAdmin, new Topup.GameItemModel()),
                Route(gems.TopupPartnerAdmin, new Topup.PartnerModel()),
                Route(gems.TopupTransactionAdmin, new Topup.TransactionModel()),
                Route(gems.NewsModelAdminService, new NewsModel()),
                Route(gems.NewsContentAdminService, new NewsContent()),
                Route(gems.CurrencyAdmin, new UserCurrencyModel())
            };
            var ids = new List<long>();
            // Ids are added in route order, so ids[j] is the record created by routes[j], and the
            // check below expects matches only where i equals j.
            foreach (var route in routes)
                ids.Add(await route.Create());

            // What one service creates, only that service finds.
            for (var i = 0; i < routes.Length; i++)
                for (var j = 0; j < ids.Count; j++)
                    Assert.True((i == j) == await routes[i].Finds(ids[j]), $"route {i} and record {j}");
        }

        [Fact]
        public async Task ServerErrors_ComeBackWithErrorFilled()
        {
            var wrongKey = new Gemstone(StandInFixture.GameId, "wrong-key", "1.0", Gemstone.Environment.Development);
            var unsigned = await wrongKey.TopupPartnerAdmin.Get(0, 10);
            Assert.Equal("InvalidChecksum", unsigned.Error.Code);

            var otherGame = new Gemstone("other-game", StandInFixture.GameKey, "1.0", Gemstone.Environment.Development);
            Assert.NotNull((await otherGame.VoucherService.GetHistoryAsync("player")).Error);

            // No record has the id long.MaxValue, so GetOne comes back with NotFound and with Data
            // left null.
            var unknown = await StandInFixture.Connect().TopupPartnerAdmin.GetOne(long.MaxValue);
            Assert.Equal("NotFound", unknown.Error.Code);
            Assert.Null(unknown.Data);
        }

        /// <summary>
        /// Wraps one admin service and a blank record in two closures, so services with different T
        /// fit in one array. Create returns the new Id, and Finds tells whether GetOne of an id
        /// answers without an Error.
        /// </summary>
        private static (Func<Task<long>> Create, Func<long, Task<bool>> Finds) Route<T>(BaseAdmin<T> admin, T record)
            where T : BaseModel, new()
        {
            return (async () => (await admin.Create(record)).Id, async id => (await admin.GetOne(id)).Error == null);
        }
    }
}
