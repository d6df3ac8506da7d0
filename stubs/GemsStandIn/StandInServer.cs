// Stand-in for the Gems back-end servers (news, voucher, currency, IAP and top-up), not the
// servers themselves: one plain in-memory program that answers Renvetra.Gems from what it was
// sent, for one game id and key, so that the library can run and be tested here.
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Renvetra.Gems.Stubs
{
    /// <summary>
    /// Listens where Gemstone's Development environment points and keeps every record in memory,
    /// one store per server and admin prefix.
    /// </summary>
    public class StandInServer
    {
        public const string VoucherHost = "quartz-voucher-sandbox.example";
        public const string TopupHost = "quartz-topup-sandbox.example";
        public const string CertificatePath = "/usr/local/share/ca-certificates/gems-stand-in.crt";
        public const string KeyPath = "/etc/ssl/private/gems-stand-in.key";

        private static readonly string[] _adminOperations = { "get", "getby", "getone", "create", "update", "delete" };
        private static readonly string[] _adminPrefixes =
        {
            "news/Admin/News/", "news/Admin/News/Content/", "currency/Admin/Currency/",
            "voucher/Admin/Voucher/", "voucher/Admin/PlayerClaim/", "voucher/Admin/GameItem/", "voucher/Admin/Partner/",
            "voucher/Admin/Transaction/", "topup/Admin/Transaction/", "topup/Admin/GameItem/", "topup/Admin/Partner/"
        };
        private static readonly JsonNodeOptions _options = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        private static readonly Dictionary<string, string> _paidReceipts = new Dictionary<string, string>();

        private readonly string _gameId;
        private readonly string _gameKey;
        private readonly Dictionary<string, List<JsonObject>> _stores = new Dictionary<string, List<JsonObject>>();
        private long _lastId;

        private StandInServer(string gameId, string gameKey)
        {
            _gameId = gameId;
            _gameKey = gameKey;
        }

        /// <summary>
        /// Starts the servers: news, currency and IAP on their localhost ports, voucher and top-up
        /// on 127.0.0.1:443 with the certificate that stubs/setup.sh made, told apart by Host.
        /// </summary>
        public static WebApplication Start(string gameId, string gameKey)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(kestrel =>
            {
                kestrel.ListenLocalhost(61401);
                kestrel.ListenLocalhost(55505);
                kestrel.ListenLocalhost(60484);
                var certificate = X509Certificate2.CreateFromPemFile(CertificatePath, KeyPath);
                kestrel.Listen(IPAddress.Loopback, 443, listen => listen.UseHttps(certificate));
            });
            var app = builder.Build();
            app.Run(new StandInServer(gameId, gameKey).ServeAsync);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        /// <summary>
        /// Marks a receipt paid with a transaction id. Billing answers unpaid otherwise, and no
        /// request can call this: only a test's own code in this process.
        /// </summary>
        public static void MarkPaid(string receipt, string transactionId)
        {
            lock (_paidReceipts)
            {
                _paidReceipts[receipt] = transactionId;
            }
        }

        private async Task ServeAsync(HttpContext context)
        {
            var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            var server = context.Connection.LocalPort switch
            {
                61401 => "news",
                55505 => "currency",
                60484 => "iap",
                _ => context.Request.Host.Host == VoucherHost ? "voucher" : context.Request.Host.Host == TopupHost ? "topup" : "none"
            };
            (int Status, JsonObject Body) answer;
            lock (_stores)
            {
                answer = context.Request.Query["api-version"].Count == 0
                    ? Error(400, "ApiVersionUnspecified", "api-version")
                    : Answer(server, context.Request.Path.Value, body, context.Request.Headers["Checksum"].ToString());
            }
            context.Response.StatusCode = answer.Status;
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(answer.Body.ToJsonString());
        }

        private (int, JsonObject) Answer(string server, string path, string body, string checksum)
        {
            var expected = Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(body + _gameKey)));
            if (checksum != expected)
                return Error(401, "InvalidChecksum", "Checksum");
            var message = JsonNode.Parse(body, _options).AsObject();
            if (Text(message["GameId"]) != _gameId)
                return Error(401, "UnknownGame", "GameId");

            switch (server + path)
            {
                case "voucher/Admin/Voucher/CreateBatch":
                    return CreateBatch(message);
                case "voucher/Claim/Submit":
                    return Claim(message);
                case "voucher/History/Get":
                    return History(message);
                case "news/News/GetAll":
                    return News(message);
                case "currency/Currency/GetAll":
                    var balances = Store("currency/Admin/Currency/").Where(b => Text(b["PlayerId"]) == Text(message["PlayerID"]));
                    return Ok(new JsonObject { ["CurrencyList"] = new JsonArray(balances.Select(Balance).ToArray()) });
                case "currency/Currency/GetByAlias":
                    var balance = FindBalance(message);
                    return balance == null ? Error(404, "NotFound", "Alias") : Ok(Balance(balance));
                case "currency/Currency/AddFund":
                    return ChangeFund(message, (bool)message["IsPremium"], (long)message["Value"]);
                case "currency/Currency/Spend":
                    return ChangeFund(message, (bool)message["IsPremium"], -(long)message["Value"]);
                case "currency/Transaction/GetHistoryByTime":
                    return TransactionHistory(message, list => list.Where(t => InRange(t["TransactionDate"], message)));
                case "currency/Transaction/GetHistoryByEntry":
                    return TransactionHistory(message, list => list.TakeLast((int)message["NLastTransaction"]));
                case "topup/Dashboard/Summary":
                    return Summary(message);
                case "iap/Purchase/Google":
                    return Purchase(Text(message["PurchaseData"]));
                case "iap/Purchase/Apple":
                    return Purchase(Text(message["ReceiptData"]));
            }

            var cut = path.LastIndexOf('/') + 1;
            var prefix = server + path.Substring(0, cut);
            var operation = path.Substring(cut);
            if (_adminPrefixes.Contains(prefix) && _adminOperations.Contains(operation))
                return Admin(Store(prefix), operation, message);
            return Error(404, "NotFound", path);
        }

        /// <summary>
        /// The generic admin routes that BaseAdmin posts to, over one store.
        /// </summary>
        private (int, JsonObject) Admin(List<JsonObject> store, string operation, JsonObject message)
        {
            if (operation == "create")
                return Ok(new JsonObject { ["Id"] = Create(store, message["Data"].AsObject())["ID"].DeepClone(), ["Status"] = true });

            if (operation == "get" || operation == "getby")
            {
                var search = Text(message["Search"]);
                var searchField = Text(message["SearchByField"]);
                var where = message["WhereFields"]?.AsObject();
                IEnumerable<JsonObject> found = operation == "get"
                    ? store.Where(r => search == null || searchField == null
                        || (Text(r[searchField])?.Contains(search, StringComparison.OrdinalIgnoreCase) ?? false))
                    : store.Where(r => where.All(w => !IsSet(w.Value) || w.Value.ToJsonString() == r[w.Key]?.ToJsonString()));
                var orderBy = Text(message["OrderByField"]);
                if (orderBy != null)
                {
                    var comparer = Comparer<JsonNode>.Create(Compare);
                    found = Text(message["OrderAs"]) == "desc"
                        ? found.OrderByDescending(r => r[orderBy], comparer)
                        : found.OrderBy(r => r[orderBy], comparer);
                }
                var all = found.ToList();
                var page = all.Skip((int)message["Offset"]).Take((int)message["Limit"]).Select(r => r.DeepClone());
                return Ok(new JsonObject { ["Total"] = all.Count, ["Data"] = new JsonArray(page.ToArray()) });
            }

            var id = Text(message["Data"]["ID"]);
            var record = store.FirstOrDefault(r => Text(r["ID"]) == id);
            if (record == null)
                return Error(404, "NotFound", "ID");
            if (operation == "getone")
                return Ok(new JsonObject { ["Data"] = record.DeepClone() });
            if (operation == "update")
            {
                var updated = (JsonObject)message["Data"].DeepClone();
                updated["CreateDate"] = record["CreateDate"]?.DeepClone();
                updated["UpdateDate"] = Now();
                store[store.IndexOf(record)] = updated;
            }
            else
            {
                store.Remove(record);
            }
            return Ok(new JsonObject { ["Id"] = record["ID"].DeepClone(), ["Status"] = true });
        }

        private (int, JsonObject) CreateBatch(JsonObject message)
        {
            var created = new JsonArray();
            foreach (var line in message["VoucherBatch"].AsArray())
            {
                var voucher = Pick(line.AsObject(), "Name", "Code", "RedeemLimit", "Data");
                voucher["GameID"] = _gameId;
                voucher["StartDt"] = message["StartDt"].DeepClone();
                voucher["ExpiredDt"] = message["ExpiredDt"].DeepClone();
                var record = Create(Store("voucher/Admin/Voucher/"), voucher);
                var answer = Pick(record, "Name", "Code", "RedeemLimit", "Data", "StartDt", "ExpiredDt");
                answer["VoucherId"] = record["ID"].DeepClone();
                answer["GameId"] = _gameId;
                created.Add(answer);
            }
            return Ok(new JsonObject { ["CreatedVouchers"] = created });
        }

        private (int, JsonObject) Claim(JsonObject message)
        {
            var voucher = Store("voucher/Admin/Voucher/").FirstOrDefault(v => Text(v["Code"]) == Text(message["VoucherCode"]));
            if (voucher == null)
                return Error(404, "NotFound", "VoucherCode");
            var claims = Store("voucher/Admin/PlayerClaim/");
            if (claims.Count(c => Text(c["VoucherId"]) == Text(voucher["ID"])) >= Number(voucher["RedeemLimit"]))
                return Error(400, "RedeemLimitReached", "VoucherCode");
            Create(claims, new JsonObject(_options)
            {
                ["PlayerId"] = Text(message["PlayerID"]),
                ["VoucherId"] = voucher["ID"].DeepClone(),
                ["ClaimedDt"] = Now()
            });
            return Ok(new JsonObject { ["VoucherData"] = voucher["Data"]?.DeepClone() });
        }

        private (int, JsonObject) History(JsonObject message)
        {
            var vouchers = Store("voucher/Admin/Voucher/");
            var histories = new JsonArray();
            foreach (var claim in Store("voucher/Admin/PlayerClaim/").Where(c => Text(c["PlayerId"]) == Text(message["PlayerID"])))
            {
                var voucher = vouchers.FirstOrDefault(v => Text(v["ID"]) == Text(claim["VoucherId"]));
                if (voucher == null)
                    continue;
                var history = Pick(voucher, "Name", "Code", "Type", "Data");
                history["ClaimedDt"] = claim["ClaimedDt"]?.DeepClone();
                histories.Add(history);
            }
            return Ok(new JsonObject { ["Histories"] = histories });
        }

        private (int, JsonObject) News(JsonObject message)
        {
            var contents = Store("news/Admin/News/Content/");
            var newsList = new JsonArray();
            foreach (var entry in Store("news/Admin/News/"))
            {
                var content = contents.FirstOrDefault(c => Text(c["NewsId"]) == Text(entry["ID"])
                    && Text(c["LanguageCode"]) == Text(message["LanguageCode"]));
                if (content == null)
                    continue;
                var news = Pick(entry, "IsPinned", "IsFeatured", "Label", "StartDate", "EndDate");
                news["NewsContent"] = content.DeepClone();
                newsList.Add(news);
            }
            return Ok(new JsonObject { ["NewsList"] = newsList });
        }

        /// <summary>
        /// Adds delta to the premium or standard value of the player's alias, creating the balance
        /// on the first fund, and keeps the change as a transaction.
        /// </summary>
        private (int, JsonObject) ChangeFund(JsonObject message, bool isPremium, long delta)
        {
            var balance = FindBalance(message);
            if (balance == null && delta < 0)
                return Error(404, "NotFound", "Alias");
            balance ??= Create(Store("currency/Admin/Currency/"), new JsonObject(_options)
            {
                ["PlayerId"] = Text(message["PlayerID"]),
                ["Alias"] = Text(message["Alias"]),
                ["PremiumValue"] = 0,
                ["StandardValue"] = 0
            });
            var field = isPremium ? "PremiumValue" : "StandardValue";
            var value = (long)Number(balance[field]) + delta;
            if (value < 0)
                return Error(400, "InsufficientFunds", "Value");
            balance[field] = value;
            balance["UpdateDate"] = Now();
            Create(Store("currency/Transaction/"), new JsonObject(_options)
            {
                ["UserCurrencyId"] = balance["ID"].DeepClone(),
                ["RegularTransactionValue"] = isPremium ? 0 : delta,
                ["PremiumTransactionValue"] = isPremium ? delta : 0,
                ["TransactionDate"] = Now()
            });
            return Ok(Balance(balance));
        }

        private (int, JsonObject) TransactionHistory(JsonObject message, Func<IEnumerable<JsonObject>, IEnumerable<JsonObject>> select)
        {
            var balance = FindBalance(message);
            if (balance == null)
                return Error(404, "NotFound", "Alias");
            var transactions = Store("currency/Transaction/").Where(t => Text(t["UserCurrencyId"]) == Text(balance["ID"]));
            return Ok(new JsonObject { ["TransactionList"] = new JsonArray(select(transactions).Select(t => t.DeepClone()).ToArray()) });
        }

        private (int, JsonObject) Summary(JsonObject message)
        {
            var items = Store("topup/Admin/GameItem/");
            var partnerId = Text(message["PartnerId"]);
            var transactions = Store("topup/Admin/Transaction/")
                .Where(t => Text(t["GameId"]) == _gameId && (partnerId == null || Text(t["PartnerId"]) == partnerId)
                    && InRange(t["CreateDate"], message))
                .ToList();
            var successful = transactions.Where(t => Text(t["Status"]) == "1").ToList();
            var revenue = successful.Sum(t => Number(items.FirstOrDefault(i => Text(i["ItemId"]) == Text(t["ItemId"]))?["Price"]));
            return Ok(new JsonObject
            {
                ["Transaction"] = new JsonObject { ["Total"] = transactions.Count, ["TotalSuccess"] = successful.Count },
                ["Revenue"] = new JsonObject
                {
                    ["Total"] = revenue,
                    ["Average"] = successful.Count == 0 ? 0 : revenue / successful.Count
                }
            });
        }

        private static (int, JsonObject) Purchase(string receipt)
        {
            lock (_paidReceipts)
            {
                return _paidReceipts.TryGetValue(receipt ?? "", out var transactionId)
                    ? Ok(new JsonObject { ["IsValid"] = true, ["TransactionId"] = transactionId })
                    : Ok(new JsonObject { ["IsValid"] = false });
            }
        }

        private JsonObject FindBalance(JsonObject message)
        {
            return Store("currency/Admin/Currency/").FirstOrDefault(b => Text(b["PlayerId"]) == Text(message["PlayerID"])
                && Text(b["Alias"]) == Text(message["Alias"]));
        }

        private static JsonObject Balance(JsonObject balance)
        {
            return Pick(balance, "Alias", "StandardValue", "PremiumValue");
        }

        private List<JsonObject> Store(string name)
        {
            if (!_stores.TryGetValue(name, out var store))
                _stores[name] = store = new List<JsonObject>();
            return store;
        }

        /// <summary>
        /// Keeps a copy of data with a new ID, CreateDate and UpdateDate.
        /// </summary>
        private JsonObject Create(List<JsonObject> store, JsonObject data)
        {
            var record = (JsonObject)data.DeepClone();
            record["ID"] = ++_lastId;
            record["CreateDate"] = Now();
            record["UpdateDate"] = record["CreateDate"].DeepClone();
            store.Add(record);
            return record;
        }

        /// <summary>
        /// A copy of the named fields that the record has.
        /// </summary>
        private static JsonObject Pick(JsonObject record, params string[] fields)
        {
            var picked = new JsonObject(_options);
            foreach (var field in fields.Where(f => record[f] != null))
                picked[field] = record[field].DeepClone();
            return picked;
        }

        /// <summary>
        /// What getby filters on: a field that is not null, 0, false or 0001-01-01.
        /// </summary>
        private static bool IsSet(JsonNode value)
        {
            switch (value?.GetValueKind())
            {
                case null:
                case JsonValueKind.Null:
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Number:
                    return Number(value) != 0;
                case JsonValueKind.String:
                    return !Text(value).StartsWith("0001-01-01");
                default:
                    return true;
            }
        }

        private static int Compare(JsonNode a, JsonNode b)
        {
            return a?.GetValueKind() == JsonValueKind.Number && b?.GetValueKind() == JsonValueKind.Number
                ? Number(a).CompareTo(Number(b))
                : string.CompareOrdinal(Text(a), Text(b));
        }

        private static bool InRange(JsonNode date, JsonObject message)
        {
            return Date(date) >= Date(message["StartDate"]) && Date(date) <= Date(message["EndDate"]);
        }

        private static string Text(JsonNode node)
        {
            return node?.ToString();
        }

        private static double Number(JsonNode node)
        {
            return node == null ? 0 : double.Parse(node.ToJsonString(), CultureInfo.InvariantCulture);
        }

        private static DateTime Date(JsonNode node)
        {
            return DateTime.Parse(Text(node), CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("o");
        }

        private static (int, JsonObject) Ok(JsonObject body)
        {
            return (200, body);
        }

        /// <summary>
        /// An answer whose body has the shape of Models/Base/Error.cs.
        /// </summary>
        private static (int, JsonObject) Error(int status, string code, string target)
        {
            return (status, new JsonObject { ["Code"] = code, ["Target"] = target });
        }
    }
}
