/*
 * Holds where requests go: fixed path constants that the services append to one of five mutable
 * base addresses, which Gemstone sets per environment.
 */
namespace Renvetra.Gems.Utils
{
    internal static class ServerAPIUrl
    {
        public static readonly string GetNews = "/News/GetAll";
        public static readonly string NewsAdminContent = "/Admin/News/Content/";
        public static readonly string NewsAdminModel = "/Admin/News/";

        public static readonly string GetHistory = "/History/Get";
        public static readonly string ClaimVoucher = "/Claim/Submit";
        /// <summary>
        /// Some paths repeat between groups, such as "/Admin/Transaction/" for voucher and topup;
        /// the base address they are joined to is what tells those requests apart.
        /// </summary>
        public static readonly string VoucherAdmin = "/Admin/Voucher/";
        public static readonly string CreateBatchVoucher = "/Admin/Voucher/CreateBatch";
        public static readonly string PlayerClaimAdmin = "/Admin/PlayerClaim/";
        public static readonly string VoucherGameItemAdmin = "/Admin/GameItem/";
        public static readonly string VoucherPartnerAdmin = "/Admin/Partner/";
        public static readonly string VoucherTransactionAdmin = "/Admin/Transaction/";

        public static readonly string GetAllCurrency = "/Currency/GetAll";
        public static readonly string GetCurrencyByAlias = "/Currency/GetByAlias";
        public static readonly string AddCurrencyFund = "/Currency/AddFund";
        public static readonly string SpendCurrencyFund = "/Currency/Spend";
        public static readonly string GetTransactionByTime = "/Transaction/GetHistoryByTime";
        public static readonly string GetTransactionByEntries = "/Transaction/GetHistoryByEntry";
        public static readonly string CurrencyAdmin = "/Admin/Currency/";

        public static readonly string TopupTransactionAdmin = "/Admin/Transaction/";
        public static readonly string TopupGameItemAdmin = "/Admin/GameItem/";
        public static readonly string TopupPartnerAdmin = "/Admin/Partner/";
        /// <summary>
        /// Both TopupDashboard overloads post to this path.
        /// </summary>
        public static readonly string TransactionSummary = "/Dashboard/Summary";

        public static readonly string GoogleReceiptValidation = "/Purchase/Google";
        public static readonly string AppleReceiptValidation = "/Purchase/Apple";

        /// <summary>
        /// Static and shared by every Gemstone instance; they stay null until SetConfigURL assigns
        /// them, and joining null with a path yields just the path.
        /// </summary>
        public static string NewsServer;
        public static string VoucherServer;
        public static string CurrencyServer;
        public static string TopupServer;
        public static string IAPServer;
    }
}
