/*
 * Sends store purchase receipts to a validation service. The Google and Apple paths each wrap the
 * caller's receipt fields in a store-specific message with the configured game id, the player id
 * and a new GUID request id. Each adds a SHA-256 checksum keyed by the game key and posts to the
 * IAPServer base address plus a store path. Both operations have a Task form returning
 * PurchaseResponse and a callback form that awaits it, and the result is null if the request
 * throws HttpRequestException.
 */
using System;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.IAP;
using Renvetra.Gems.Responses.IAP;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services
{
    [Obsolete("Will be dropped, no longer maintained")]
    public class IAP
    {
        /// <summary>
        /// Shared by both store operations, so one handler can receive Google and Apple results
        /// alike.
        /// </summary>
        public delegate void OnValidateReceiptComplete(PurchaseResponse result);

        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;

        public IAP(Configurations config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }

        public virtual async Task ValidateGoogleReceipt(string playerId, string packageName, string productId,
            string purchaseData, string signature,
            OnValidateReceiptComplete callback)
        {
            var result = await ValidateGoogleReceipt(playerId, packageName, productId, purchaseData, signature);
            callback?.Invoke(result);
        }

        public virtual async Task<PurchaseResponse> ValidateGoogleReceipt(string playerId, string packageName,
            string productId,
            string purchaseData, string signature)
        {
            // packageName, productId, purchaseData and signature are forwarded as given, with no
            // checks on this side.
            var purchaseMessage = new GooglePurchaseMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                PackageName = packageName,
                ProductId = productId,
                PurchaseData = purchaseData,
                Signature = signature
            };

            return await _httpRequest.PostRequest<PurchaseResponse>(
                ServerAPIUrl.IAPServer + ServerAPIUrl.GoogleReceiptValidation,
                purchaseMessage, new ChecksumGenerator().GenerateChecksum(purchaseMessage, _config.GameKey));
        }

        public virtual async Task ValidateAppleReceipt(string playerId, string receiptData, string password,
            bool excludeOldTransaction, OnValidateReceiptComplete callback)
        {
            var result = await ValidateAppleReceipt(playerId, receiptData, password, excludeOldTransaction);
            callback?.Invoke(result);
        }

        public virtual async Task<PurchaseResponse> ValidateAppleReceipt(string playerId, string receiptData,
            string password,
            bool excludeOldTransaction)
        {
            // The password travels in the message body, so it is also part of the text hashed into
            // the checksum header.
            var purchaseMessage = new ApplePurchaseMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                ExcludeOldTransaction = excludeOldTransaction,
                Password = password,
                ReceiptData = receiptData
            };

            return await _httpRequest.PostRequest<PurchaseResponse>(
                ServerAPIUrl.IAPServer + ServerAPIUrl.AppleReceiptValidation,
                purchaseMessage, new ChecksumGenerator().GenerateChecksum(purchaseMessage, _config.GameKey));
        }
    }
}
