// Stands in for the TSM SignalR hub that relays fiscal registers' requests to the program's
// TsmService. Hub at /ClientAppHub: AddClientList(ids), IsAlive(), ClientDataResponce(okcId, text).
// HTTP hook: POST /tsm/{registerId}/{GetOrderList|GetSingleOrder|SaleResponce} with a body
// (the order id for GetSingleOrder, the receipt JSON for SaleResponce) calls that method on the
// client that registered the id, and returns the ClientDataResponce text (waits up to 15 s).
// GET /tsm lists the registered ids and when each connection last called IsAlive.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;

namespace PartnerApi
{
    public class TsmHub : Hub
    {
        static readonly ConcurrentDictionary<string, string> registers = new();       // register id -> connection id
        static readonly ConcurrentDictionary<string, DateTime> lastAlive = new();     // connection id -> time
        static readonly ConcurrentDictionary<string, TaskCompletionSource<string>> waiting = new();

        public void AddClientList(List<string> ids)
        {
            foreach (var id in ids ?? new List<string>()) registers[id] = Context.ConnectionId;
            lastAlive[Context.ConnectionId] = DateTime.Now;
            Console.WriteLine($"[hub] {Context.ConnectionId} kayıt: {string.Join(", ", ids ?? new List<string>())}");
        }

        public void IsAlive() => lastAlive[Context.ConnectionId] = DateTime.Now;

        public void ClientDataResponce(string okcId, string data)
        {
            Console.WriteLine($"[hub] {okcId} yanıt: {data}");
            if (okcId != null && waiting.TryRemove(okcId, out var w)) w.TrySetResult(data);
        }

        public override Task OnDisconnectedAsync(Exception exception)
        {
            foreach (var r in registers.Where(r => r.Value == Context.ConnectionId).ToList()) registers.TryRemove(r);
            lastAlive.TryRemove(Context.ConnectionId, out _);
            return base.OnDisconnectedAsync(exception);
        }

        public static void Map(WebApplication app)
        {
            app.MapHub<TsmHub>("/ClientAppHub");
            app.MapGet("/tsm", () => registers.Select(r => new { registerId = r.Key, connection = r.Value,
                lastAlive = lastAlive.TryGetValue(r.Value, out var t) ? t : (DateTime?)null }));
            app.MapPost("/tsm/{registerId}/{method}", async (string registerId, string method, HttpRequest req, IHubContext<TsmHub> hub) =>
            {
                string body = (await new StreamReader(req.Body).ReadToEndAsync()).Trim();
                method = new[] { "GetOrderList", "GetSingleOrder", "SaleResponce" }.FirstOrDefault(m => m.Equals(method, StringComparison.OrdinalIgnoreCase));
                if (method == null) return Results.NotFound("Bilinmeyen metot: GetOrderList, GetSingleOrder veya SaleResponce.");
                if (!registers.TryGetValue(registerId, out var conn)) return Results.NotFound($"{registerId} bağlı değil.");
                var client = hub.Clients.Client(conn);
                if (method == "SaleResponce")
                {
                    // The client books the sale and sends nothing back.
                    await client.SendAsync(method, registerId, body);
                    return Results.Accepted(null, "gönderildi");
                }
                var w = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                if (!waiting.TryAdd(registerId, w)) return Results.Conflict($"{registerId} için bekleyen bir istek var.");
                try
                {
                    if (method == "GetOrderList") await client.SendAsync(method, registerId);
                    else await client.SendAsync(method, registerId, body);
                    if (await Task.WhenAny(w.Task, Task.Delay(15000)) != w.Task) return Results.StatusCode(504);
                    return Results.Text(w.Task.Result ?? "", "text/plain; charset=utf-8");
                }
                finally { waiting.TryRemove(new KeyValuePair<string, TaskCompletionSource<string>>(registerId, w)); }
            });
        }
    }
}
