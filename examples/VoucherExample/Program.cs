// Example: the part of a game that creates a small voucher batch, claims one code for a player
// and reads that player's claim history, all through one Gemstone.
using Renvetra.Gems;
using Renvetra.Gems.Messages.Voucher;
using Renvetra.Gems.Responses.Base;

// Creates a two-code voucher batch that is valid for thirty days, claims the first created code
// for one player, and then prints that player's claim history. All three calls go through one
// Development Gemstone built from the game id and key given as arguments. The program exits with 2
// when the arguments are not exactly two, and with 1 at the first step whose response is null or
// has an Error.
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: VoucherExample <gameId> <gameKey>");
    return 2;
}

var gems = new Gemstone(args[0], args[1], "1.0", Gemstone.Environment.Development);
const string player = "player-1";

var batch = await gems.VoucherAdmin.CreteVoucherBatchAsync(new List<VoucherBatchMessage>
{
    new VoucherBatchMessage { Name = "Welcome", Code = "WELCOME-100", RedeemLimit = 1, Data = "{\"gems\":100}" },
    new VoucherBatchMessage { Name = "Launch", Code = "LAUNCH-50", RedeemLimit = 10, Data = "{\"gems\":50}" }
}, DateTime.UtcNow, DateTime.UtcNow.AddDays(30));
if (Failed("create batch", batch))
    return 1;
foreach (var voucher in batch.CreatedVouchers)
    Console.WriteLine($"created voucher {voucher.VoucherId}: {voucher.Code} (redeem limit {voucher.RedeemLimit})");

// The code claimed is the one the server sent back for the first entry of CreatedVouchers.
var claim = await gems.VoucherService.SubmitVoucherAsync(batch.CreatedVouchers[0].Code, player);
if (Failed("claim", claim))
    return 1;
Console.WriteLine($"{player} claimed {batch.CreatedVouchers[0].Code}: {claim.VoucherData}");

var history = await gems.VoucherService.GetHistoryAsync(player);
if (Failed("history", history))
    return 1;
Console.WriteLine($"history of {player}:");
foreach (var entry in history.Histories)
    Console.WriteLine($"  {entry.ClaimedDt:u} {entry.Name} {entry.Code} {entry.Data}");
return 0;

// Returns false only when a response arrived and its Error is null. Otherwise it prints the step
// name, with the Error's Code and Target when there is one, and returns true.
static bool Failed(string step, BasicResponse response)
{
    if (response != null && response.Error == null)
        return false;
    Console.WriteLine(response == null
        ? $"{step}: no answer from the server"
        : $"{step}: error {response.Error.Code} ({response.Error.Target})");
    return true;
}
