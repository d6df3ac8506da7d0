/*
 * Builds the SDK entry point. It copies the game id, key and API version into one shared
 * Configurations object and points the static server base addresses in ServerAPIUrl at the chosen
 * environment. It then hands that same Configurations instance to every service and admin client
 * it exposes. Services read both the configuration and the base addresses at request time, so
 * changing either after construction affects every client. The static _init flag records that at
 * least one instance has been built.
 */
using System;
using Renvetra.Gems.Services;
using Renvetra.Gems.Services.Admin;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems
{
    public class Gemstone
    {
        /// <summary>
        /// Static, so it is shared by all instances; the first constructor call sets it and nothing
        /// here clears it.
        /// </summary>
        private static bool _init;
        /// <summary>
        /// One instance is passed by reference to every service below, and its properties stay
        /// settable, so a later change to GameKey or APIVersion reaches all of them.
        /// </summary>
        public readonly Configurations Config = new Configurations();
        [Obsolete("Use Renvetra Platform (topaz) news instead")]
        public readonly News NewsService;
        [Obsolete("Use Renvetra Platform (topaz) news instead")]
        public readonly NewsContentAdmin NewsContentAdminService;
        [Obsolete("Use Renvetra Platform (topaz) news instead")]
        public readonly NewsModelAdmin NewsModelAdminService;
        [Obsolete("Will be dropped, no longer maintained")]
        public readonly CurrencyAdmin CurrencyAdmin;
        public readonly VoucherAdmin VoucherAdmin;
        public readonly PlayerClaimAdmin PlayerClaimAdmin;
        public readonly VoucherGameItemAdmin VoucherGameItemAdmin;
        public readonly VoucherPartnerAdmin VoucherPartnerAdmin;
        public readonly VoucherTransactionAdmin VoucherTransactionAdmin;
        public readonly Voucher VoucherService;
        [Obsolete("Will be dropped, no longer maintained")]
        public readonly Currency CurrencyService;
        public readonly TopupTransactionAdmin TopupTransactionAdmin;
        public readonly TopupGameItemAdmin TopupGameItemAdmin;
        public readonly TopupPartnerAdmin TopupPartnerAdmin;
        public readonly TopupDashboard TopupDashboard;
        [Obsolete("Will be dropped, no longer maintained")]
        public readonly IAP IAPService;
        public readonly string ActiveEnvironment;

        /// <param name="gameID">The game id provied by the Backoffice.</param>
        /// <param name="gameKey">The game key provied by the Backoffice.</param>
        /// <param name="apiVersion">Optional API version, default is latest version</param>
        /// <param name="environment">Choose which environment to connect</param>
        public Gemstone(string gameID, string gameKey, string apiVersion, Environment environment)
        {
            Config.GameId = gameID;
            Config.GameKey = gameKey;
            // Assigned as given; HttpRequest appends it as the api-version query value, so a null
            // or empty argument sends an empty value instead of the "0.0" default.
            Config.APIVersion = apiVersion;
            // Rewrites static ServerAPIUrl fields, so constructing a second Gemstone with another
            // environment also redirects the services of the first one.
            SetConfigURL(environment);

            NewsService = new News(Config);
            VoucherService = new Voucher(Config);
            IAPService = new IAP(Config);
            CurrencyService = new Currency(Config);

            NewsContentAdminService = new NewsContentAdmin(Config);
            NewsModelAdminService = new NewsModelAdmin(Config);
            CurrencyAdmin = new CurrencyAdmin(Config);
            VoucherAdmin = new VoucherAdmin(Config);
            PlayerClaimAdmin = new PlayerClaimAdmin(Config);
            VoucherGameItemAdmin = new VoucherGameItemAdmin(Config);
            VoucherPartnerAdmin = new VoucherPartnerAdmin(Config);
            VoucherTransactionAdmin = new VoucherTransactionAdmin(Config);
            TopupTransactionAdmin = new TopupTransactionAdmin(Config);
            TopupGameItemAdmin = new TopupGameItemAdmin(Config);
            TopupPartnerAdmin = new TopupPartnerAdmin(Config);

            TopupDashboard = new TopupDashboard(Config);

            // Holds the enum name, which is "Development" or "Release" for the two defined values.
            ActiveEnvironment = environment.ToString();
            _init = true;
        }

        /// <summary>
        /// Reports the static flag, so it returns true once any instance in the process has been
        /// built.
        /// </summary>
        internal static bool IsInit()
        {
            return _init;
        }

        /// <summary>
        /// Development points news, currency and IAP at the local machine and voucher and topup at
        /// sandbox hosts, while Release sets all five to hosted addresses. A value outside these
        /// two cases leaves the fields as they were.
        /// </summary>
        private static void SetConfigURL(Environment env)
        {
            switch (env)
            {
                case Environment.Development:
                    ServerAPIUrl.NewsServer = "http://localhost:61401";
                    ServerAPIUrl.VoucherServer = "https://quartz-voucher-sandbox.example";
                    ServerAPIUrl.CurrencyServer = "http://localhost:55505";
                    ServerAPIUrl.TopupServer = "https://quartz-topup-sandbox.example";
                    ServerAPIUrl.IAPServer = "http://localhost:60484";
                    break;
                case Environment.Release:
                    ServerAPIUrl.NewsServer = "https://gems-news.example";
                    ServerAPIUrl.VoucherServer = "https://quartz-voucher.example";
                    ServerAPIUrl.CurrencyServer = "https://gems-currency.example";
                    ServerAPIUrl.TopupServer = "https://quartz-topup.example";
                    ServerAPIUrl.IAPServer = "https://gems-iap.example";
                    break;
            }
        }

        public enum Environment
        {
            Development,
            Release
        }
    }
}
