/*
 * Client for a currency service. Each operation builds a request message stamped with the
 * configured game id, the player id and a fresh GUID request id, and signs it with a checksum over
 * the message and the game key. It posts the message through a per-instance HttpRequest to the
 * CurrencyServer base address joined with an operation path. Every operation has a Task form that
 * yields the parsed response and a callback form that awaits it and passes the result on. Results
 * are null when the request throws HttpRequestException, and carry an Error object when the server
 * answers with a non-success status.
 */
using System;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.Base;
using Renvetra.Gems.Messages.Currency;
using Renvetra.Gems.Responses.Currency;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services
{
    [Obsolete("Will be dropped, no longer maintained")]
    public class Currency
    {
        /// <summary>
        /// Callback signatures for the callback overloads; each receives the same value the
        /// matching Task overload returns, which may be null.
        /// </summary>
        public delegate void OnAddFundCompleted(CurrencyValueResponse result);

        public delegate void OnGetAllUserCUrrencyCompleted(CurrencyValueListResponse result);

        public delegate void OnGetHistoryByEntryCompleted(TransactionHistoryResponse result);

        public delegate void OnGetHistoryByTimeCompleted(TransactionHistoryResponse result);

        public delegate void OnGetUserCurrencyByAliasCompleted(CurrencyValueResponse result);

        public delegate void OnSpendFundCompleted(CurrencyValueResponse result);

        /// <summary>
        /// Shared with the owning Gemstone and read at call time, so changes to GameId or GameKey
        /// show up on the next request.
        /// </summary>
        private readonly Configurations _config;
        /// <summary>
        /// Created per service; it holds the same Configurations reference and reads the
        /// api-version query value from it.
        /// </summary>
        private readonly HttpRequest _httpRequest;

        public Currency(Configurations config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }

        /// <summary>
        /// Awaits the Task overload first, so the callback runs only after the response is parsed;
        /// a null callback just skips delivery and the task still completes.
        /// </summary>
        public virtual async Task GetAllCurrencyAsync(string playerId, OnGetAllUserCUrrencyCompleted callback)
        {
            var result = await GetAllCurrencyAsync(playerId);
            callback?.Invoke(result);
        }

        public virtual async Task<CurrencyValueListResponse> GetAllCurrencyAsync(string playerId)
        {
            // A new GUID per call means two otherwise identical calls produce different messages
            // and therefore different checksums.
            var currencyMessage = new BasicMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString()
            };

            // The checksum is computed from the same message object that HttpRequest serializes as
            // the body, with the game key appended before hashing.
            return await _httpRequest.PostRequest<CurrencyValueListResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.GetAllCurrency,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }

        public virtual async Task GetCurrencyAsync(string playerId, string alias, OnGetUserCurrencyByAliasCompleted callback)
        {
            var result = await GetCurrencyAsync(playerId, alias);
            callback?.Invoke(result);
        }

        public virtual async Task<CurrencyValueResponse> GetCurrencyAsync(string playerId, string alias)
        {
            var currencyMessage = new GetUserCurrencyMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                Alias = alias
            };

            return await _httpRequest.PostRequest<CurrencyValueResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.GetCurrencyByAlias,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }

        public virtual async Task AddCurrencyFundAsync(string playerId, string alias, bool isPremium, long value,
            OnAddFundCompleted callback)
        {
            var result = await AddCurrencyFundAsync(playerId, alias, isPremium, value);
            callback?.Invoke(result);
        }

        public virtual async Task<CurrencyValueResponse> AddCurrencyFundAsync(string playerId, string alias,
            bool isPremium, long value)
        {
            // isPremium and value are sent unchanged; nothing here checks range or sign, so a zero
            // or negative value reaches the server as is.
            var currencyMessage = new ModifyUserCurrencyMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                Alias = alias,
                IsPremium = isPremium,
                Value = value
            };
 
            return await _httpRequest.PostRequest<CurrencyValueResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.AddCurrencyFund,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }

        public virtual async Task SpendCurrencyFundAsync(string playerId, string alias, long value,
            OnSpendFundCompleted callback)
        {
            var result = await SpendCurrencyFundAsync(playerId, alias, value);
            callback?.Invoke(result);
        }

        public virtual async Task<CurrencyValueResponse> SpendCurrencyFundAsync(string playerId, string alias,
            long value)
        {
            var currencyMessage = new ModifyUserCurrencyMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                Alias = alias,
                Value = value
            };

            // Uses the same message type as AddCurrencyFundAsync but posts to the spend path, so
            // the URL alone selects the operation.
            return await _httpRequest.PostRequest<CurrencyValueResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.SpendCurrencyFund,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }

        public virtual async Task GetTransactionByTimeAsync(string playerId, string alias, DateTime startDate, DateTime endDate,
            OnGetHistoryByTimeCompleted callback)
        {
            var result = await GetTransactionByTimeAsync(playerId, alias, startDate, endDate);
            callback?.Invoke(result);
        }

        public virtual async Task<TransactionHistoryResponse> GetTransactionByTimeAsync(string playerId, string alias,
            DateTime startDate, DateTime endDate)
        {
            // Both dates go into the message and through Json.NET serialization, so the checksum
            // covers their serialized text exactly as it is posted.
            var currencyMessage = new GetTransactionByTimeMessage
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                Alias = alias,
                StartDate = startDate,
                EndDate = endDate
            };

            return await _httpRequest.PostRequest<TransactionHistoryResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.GetTransactionByTime,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }

        public virtual async Task GetTransactionByEntryAsync(string playerId, string alias, int lastEntryCount,
            OnGetHistoryByEntryCompleted callback)
        {
            var result = await GetTransactionByEntryAsync(playerId, alias, lastEntryCount);
            callback?.Invoke(result);
        }

        public virtual async Task<TransactionHistoryResponse> GetTransactionByEntryAsync(string playerId, string alias,
            int lastEntryCount)
        {
            // lastEntryCount is carried in NLastTransaction without a check here, so zero or
            // negative counts are sent unchanged.
            var currencyMessage = new GetTransactionByLastEntry
            {
                GameId = _config.GameId,
                PlayerID = playerId,
                RequestId = Guid.NewGuid().ToString(),
                Alias = alias,
                NLastTransaction = lastEntryCount
            };

            return await _httpRequest.PostRequest<TransactionHistoryResponse>(
                ServerAPIUrl.CurrencyServer + ServerAPIUrl.GetTransactionByEntries,
                currencyMessage, new ChecksumGenerator().GenerateChecksum(currencyMessage, _config.GameKey));
        }
    }
}
