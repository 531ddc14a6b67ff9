// Stands in for the GMP fiscal device service that ServiceOkcSend (GmpSampleSim) talks to on
// 127.0.0.1:3838: one ExternalDataGet JSON request per connection, one JSON reply (UTF-8, the
// client's Encoding.Default on Mono/Linux), then the connection is closed.
// Start: dotnet OkcDevice.dll [taxRateFile]   (writes the device's department/tax list there if given)
// IslemTipi: 1 REQUEST, 2 IPTAL, 3 IPTAL_SINGLE (resend), 6 FINALIZE, 12 status check.
// Scenario, chosen by the kuruş part of each card payment (bankBkmId != 0) in the REQUEST:
//   ,99  card declined (51 YETERSIZ BAKIYE); a resend is approved
//   ,98  card declined (05 RED) on every resend too; staff must cancel
//   ,97  the customer cancels at the device: the whole sale comes back as cancelled (type 5)
//   else approved. Cash (bankBkmId 0) is always approved. All approved -> type 0, then FINALIZE.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

const int REQUEST = 1, IPTAL = 2, IPTAL_SINGLE = 3, FINALIZE = 6, STATUS = 12;
var gate = new object();
Sale sale = null;
int receiptNo = 0;

if (args.Length > 0)
{
    File.WriteAllText(args[0], "[{\"id\":1,\"departmentName\":\"KDV %0\",\"departmentIndex\":1,\"taxRate\":0},"
        + "{\"id\":2,\"departmentName\":\"KDV %1\",\"departmentIndex\":2,\"taxRate\":1},"
        + "{\"id\":3,\"departmentName\":\"KDV %10\",\"departmentIndex\":3,\"taxRate\":10},"
        + "{\"id\":4,\"departmentName\":\"KDV %20\",\"departmentIndex\":4,\"taxRate\":20}]");
    Console.WriteLine("vergi dosyası: " + Path.GetFullPath(args[0]));
}
var listener = new TcpListener(IPAddress.Loopback, 3838);
listener.Start();
Console.WriteLine("OkcDevice 127.0.0.1:3838 dinliyor");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using (client)
    {
        var stream = client.GetStream();
        var buf = new MemoryStream();
        var chunk = new byte[8192];
        JsonObject req = null;
        using var timeout = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(10));
        try
        {
            // No length prefix or newline: read until the bytes form one whole JSON object.
            while (req == null)
            {
                int n = await stream.ReadAsync(chunk, timeout.Token);
                if (n == 0) break;
                buf.Write(chunk, 0, n);
                try { req = JsonNode.Parse(buf.ToArray()) as JsonObject; } catch (JsonException) { }
            }
        }
        catch (OperationCanceledException) { }
        JsonObject reply;
        lock (gate) reply = req == null ? new JsonObject { ["RedCode"] = 1, ["IslemTipi"] = STATUS } : Handle(req);
        var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
        Console.WriteLine($"<- {(req == null ? "(okunamadı)" : Int(req, "IslemTipi").ToString())}  -> {reply.ToJsonString()}");
        await stream.WriteAsync(bytes);   // one write, kept under the client's 4096-byte buffer
    }
}

JsonObject Handle(JsonObject req)
{
    switch ((int)Int(req, "IslemTipi"))
    {
        case REQUEST:
            sale = new Sale { Requests = (req["paymentRequest"] as JsonArray ?? new JsonArray()).Select(p => new Pay { Bank = Int(p, "bankBkmId"), Amount = Int(p, "payAmount") }).ToArray() };
            sale.Cancelled = sale.Requests.Any(p => p.Bank != 0 && p.Amount % 100 == 97);
            if (!sale.Cancelled) foreach (var p in sale.Requests) Charge(p);
            return State(null);
        case IPTAL_SINGLE:
            var r = (req["paymentRequest"] as JsonArray)?.FirstOrDefault();
            var pay = sale?.Requests.Where(p => p.Bank == Int(r, "bankBkmId") && p.Amount == Int(r, "payAmount")).OrderBy(p => p.Code == "").FirstOrDefault();
            if (sale == null || sale.Cancelled || pay == null) return State(null);
            if (pay.Code != "") { pay.Tries++; Charge(pay); }
            return State(pay);
        case IPTAL:
            // Staff cancel the sale: every approved payment is refunded.
            if (sale != null) { Void(); sale.Cancelled = true; }
            return new JsonObject { ["RedCode"] = 0, ["IslemTipi"] = 5 };
        case FINALIZE:
            if (sale == null || sale.Cancelled || sale.Requests.Any(p => p.Code != "")) return State(null);
            receiptNo++;
            Console.WriteLine($"   FİŞ {receiptNo}: {sale.Requests.Sum(p => p.Amount) / 100m:N2} TL, {sale.Requests.Length} ödeme");
            sale = null;
            return new JsonObject { ["RedCode"] = 0, ["IslemTipi"] = FINALIZE };
        default:
            return State(null);
    }
}

// Approves or declines one card payment by its kuruş (see the header).
void Charge(Pay p)
{
    int k = (int)(p.Amount % 100);
    if (p.Bank != 0 && k == 99 && p.Tries == 0) (p.Code, p.Msg) = ("51", "YETERSIZ BAKIYE");
    else if (p.Bank != 0 && k == 98) (p.Code, p.Msg) = ("05", "RED");
    else (p.Code, p.Msg) = ("", "");
}

void Void()
{
    foreach (var p in sale.Requests.Where(p => p.Code == "" && !p.Voided))
    {
        p.Voided = true;
        Console.WriteLine($"   iade: banka {p.Bank} {p.Amount / 100m:N2}");
    }
}

// The sale as the client reads it: 0 all approved, 4 some declined (with Payment rows),
// 5 cancelled, 12 no sale. "only" answers a resend with just that payment.
JsonObject State(Pay only)
{
    if (sale == null) return new JsonObject { ["RedCode"] = 1, ["IslemTipi"] = STATUS };
    if (sale.Cancelled) return new JsonObject { ["RedCode"] = 0, ["IslemTipi"] = 5 };
    var open = sale.Requests.Where(p => p.Code != "").ToList();
    var reqs = new JsonArray(sale.Requests.Select(p => (JsonNode)new JsonObject { ["bankBkmId"] = p.Bank, ["payAmount"] = p.Amount }).ToArray());
    if (open.Count == 0 && only == null)
        return new JsonObject { ["paymentRequest"] = reqs, ["Payment"] = null, ["IslemTipi"] = 0, ["RedCode"] = 0, ["AlinamayanOdemeToplami"] = 0 };
    var rows = (only != null ? new[] { only } : sale.Requests).Select(p => (JsonNode)new JsonObject
    {
        ["payAmount"] = p.Amount,
        ["stBankPayment"] = new JsonObject { ["stPaymentErrMessage"] = new JsonObject { ["ErrorCode"] = p.Code, ["ErrorMsg"] = p.Msg } },
    }).ToArray();
    return new JsonObject
    {
        ["paymentRequest"] = reqs, ["Payment"] = new JsonArray(rows),
        ["IslemTipi"] = open.Count == 0 ? 0 : 4, ["RedCode"] = open.Count == 0 ? 0 : 1,
        ["AlinamayanOdemeToplami"] = open.Sum(p => p.Amount),
    };
}

static long Int(JsonNode n, string key) => n is JsonObject o && o[key] is JsonValue v && v.TryGetValue(out long x) ? x : 0;

class Pay { public long Bank, Amount; public int Tries; public string Code, Msg; public bool Voided; }
class Sale { public Pay[] Requests; public bool Cancelled; }
