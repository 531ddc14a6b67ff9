// Stands in for the partner web API that PartnerTools' WebApiClient calls (owner sign-up and login,
// cities, districts, sellers, status tags, partner user login, licences) and, in TsmHub.cs, for the
// TSM SignalR hub. Listens on 127.0.0.1 only.
// Start: dotnet PartnerApi.dll <port> [dataDir]   (owners.json and sellers.json live in dataDir)
// Licence validation always refuses (403 + {"message": ...}); this server issues no licences.
// Errors are 4xx with a JSON body {"message": "..."}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PartnerApi;

int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
Directory.CreateDirectory(dataDir);
var owners = new JsonFile<Owner>(Path.Combine(dataDir, "owners.json"), null);
var sellers = new JsonFile<Seller>(Path.Combine(dataDir, "sellers.json"),
    new List<Seller> { new() { Id = 1, Name = "MERKEZ BAYİ" }, new() { Id = 2, Name = "ANKARA BAYİ" } });
var tokens = new HashSet<string>();

var builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping);
builder.Services.AddSignalR();
var app = builder.Build();
app.Urls.Add($"http://127.0.0.1:{port}");

var cities = new[] { (1, "ADANA"), (6, "ANKARA"), (34, "İSTANBUL"), (35, "İZMİR") };
var districts = new Dictionary<int, string[]>
{
    [1] = new[] { "CEYHAN", "ÇUKUROVA", "SEYHAN", "YÜREĞİR" },
    [6] = new[] { "ÇANKAYA", "KEÇİÖREN", "MAMAK", "YENİMAHALLE" },
    [34] = new[] { "BEŞİKTAŞ", "FATİH", "KADIKÖY", "ÜSKÜDAR" },
    [35] = new[] { "BORNOVA", "BUCA", "KARŞIYAKA", "KONAK" },
};
IResult Fail(int status, string message) => Results.Json(new Dictionary<string, string> { ["message"] = message }, statusCode: status);
bool TokenOk(string token) { lock (tokens) return token != null && tokens.Contains(token); }
object OwnerView(Owner o) => new { o.Id, o.Name, o.Phone, o.Email, o.SellerId, Branchs = o.Branchs, SelectBranch = o.Branchs[0] };

app.MapGet("/", () => "ok"); // the program's connectivity probe (InternetCheckAddress)
var api = app.MapGroup("/api");

api.MapPost("/Customer/AddCustomer", async (HttpRequest req) =>
{
    JsonObject body;
    try { body = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject; }
    catch (JsonException) { body = null; }
    if (body == null) return Fail(400, "Geçersiz istek.");
    string email = Str(body, "email")?.Trim(), password = Str(body, "password"), name = Str(body, "name");
    if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password) || string.IsNullOrWhiteSpace(name))
        return Fail(400, "Ad, e-posta ve şifre zorunludur.");
    // The address may come inside the branch or on the owner itself.
    var adr = (body["selectBranch"]?["address"] ?? body["branchs"]?[0]?["address"] ?? body["address"] ?? body) as JsonObject;
    string city = Str(adr, "cityName"), district = Str(adr, "districtName");
    if (string.IsNullOrEmpty(city) && int.TryParse(Str(adr, "cityId"), out int cid))
        city = cities.FirstOrDefault(c => c.Item1 == cid).Item2;
    if (string.IsNullOrEmpty(district) && int.TryParse(Str(adr, "districtId"), out int did) && districts.TryGetValue(did / 100, out var ds) && did % 100 - 1 < ds.Length && did % 100 > 0)
        district = ds[did % 100 - 1];
    return owners.Update(list =>
    {
        if (list.Any(o => string.Equals(o.Email, email, StringComparison.OrdinalIgnoreCase)))
            return Fail(409, "Bu e-posta adresi ile kayıtlı bir kullanıcı var.");
        var salt = RandomNumberGenerator.GetBytes(16);
        var owner = new Owner
        {
            Id = list.Select(o => o.Id).DefaultIfEmpty().Max() + 1,
            Name = name, Phone = Str(body, "phone"), Email = email,
            SellerId = int.TryParse(Str(body, "sellerId"), out int sid) ? sid : 0,
            Salt = Convert.ToBase64String(salt), Hash = Owner.HashOf(password, salt),
        };
        owner.Branchs.Add(new Branch
        {
            Id = list.SelectMany(o => o.Branchs).Select(b => b.Id).DefaultIfEmpty().Max() + 1,
            Name = name,
            Address = new Address { AddressDetail = Str(adr, "addressDetail"), CityName = city, DistrictName = district },
        });
        list.Add(owner);
        return Results.Json(OwnerView(owner));
    });
});
api.MapGet("/Customer/LoginCustomer", (string email, string password) =>
{
    var owner = owners.Read().FirstOrDefault(o => string.Equals(o.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
    return owner != null && owner.Check(password) ? Results.Json(OwnerView(owner)) : Fail(401, "E-posta veya şifre hatalı.");
});
api.MapGet("/City/GetCities", () => cities.Select(c => new { id = c.Item1, name = c.Item2 }));
api.MapGet("/District/GetDistrictByCityId", (int cityId) =>
    (districts.TryGetValue(cityId, out var ds) ? ds : Array.Empty<string>()).Select((d, i) => new { id = cityId * 100 + i + 1, name = d, cityId }));

api.MapGet("/Seller/GetSeller", (int? sellerId) => sellers.Read().Where(s => (sellerId ?? 0) == 0 || s.Id == sellerId));
api.MapPost("/Seller/SetSeller", (string token, Seller seller) =>
{
    if (!TokenOk(token)) return Fail(401, "Oturum geçersiz.");
    if (string.IsNullOrWhiteSpace(seller?.Name)) return Fail(400, "Bayi adı zorunludur.");
    return sellers.Update(list =>
    {
        var old = list.FirstOrDefault(s => s.Id == seller.Id && seller.Id > 0);
        if (old != null) old.Name = seller.Name;
        else list.Add(new Seller { Id = list.Select(s => s.Id).DefaultIfEmpty().Max() + 1, Name = seller.Name });
        return Results.Ok();
    });
});
api.MapGet("/StatusTag/GetStatus", () => new[] { new { id = 1, name = "AKTİF" }, new { id = 2, name = "DEMO" }, new { id = 3, name = "PASİF" } });
// Partner user login: the owner's e-mail and password; the token is a JSON string.
api.MapGet("/User/UserLogin", (string email, string password) =>
{
    var owner = owners.Read().FirstOrDefault(o => string.Equals(o.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
    if (owner == null || !owner.Check(password)) return Fail(401, "E-posta veya şifre hatalı.");
    string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
    lock (tokens) tokens.Add(token);
    return Results.Json(token);
});

api.MapGet("/License/ValidateLicense", (string licenseKey, string machineSerialNumber, int? customerId) =>
    Fail(403, Guid.TryParse(licenseKey, out _) && licenseKey.Length == 36 ? "Bu lisans anahtarı kayıtlı değil." : "Lisans anahtarı geçersiz."));
api.MapPost("/License/SetLicense", (string token) => TokenOk(token) ? Fail(403, "Bu sunucu lisans tanımlamaz.") : Fail(401, "Oturum geçersiz."));
api.MapGet("/License/GetBranchLicenses", (string token, int customerId, int branchId) =>
    TokenOk(token) ? Results.Json(Array.Empty<object>()) : Fail(401, "Oturum geçersiz."));
api.MapDelete("/License/DeleteLicense", (string token, int licenseId) =>
    TokenOk(token) ? Fail(404, "Lisans bulunamadı.") : Fail(401, "Oturum geçersiz."));

TsmHub.Map(app);
Console.WriteLine($"PartnerApi: http://127.0.0.1:{port}/api/ , hub /ClientAppHub, data {Path.GetFullPath(dataDir)}");
app.Run();

static string Str(JsonObject o, string key) => o != null && o.TryGetPropertyValue(key, out var v) && v is JsonValue jv ? jv.ToString() : null;

namespace PartnerApi
{
    public class Address { public string AddressDetail { get; set; } public string CityName { get; set; } public string DistrictName { get; set; } }
    public class Branch
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Address Address { get; set; }
        public List<object> Licenses { get; set; } = new();
    }
    public class Seller { public int Id { get; set; } public string Name { get; set; } }
    public class Owner
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public int SellerId { get; set; }
        public string Salt { get; set; }
        public string Hash { get; set; }
        public List<Branch> Branchs { get; set; } = new();
        public static string HashOf(string password, byte[] salt) =>
            Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, 100000, HashAlgorithmName.SHA256, 32));
        public bool Check(string password) => Hash == HashOf(password, Convert.FromBase64String(Salt));
    }

    // A list kept in one JSON file; every change is written back under a lock.
    public class JsonFile<T>
    {
        readonly string path;
        readonly object gate = new();
        static readonly JsonSerializerOptions opts = new() { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public JsonFile(string path, List<T> seed)
        {
            this.path = path;
            if (!File.Exists(path)) File.WriteAllText(path, JsonSerializer.Serialize(seed ?? new List<T>(), opts));
        }
        public List<T> Read() { lock (gate) return JsonSerializer.Deserialize<List<T>>(File.ReadAllText(path)) ?? new List<T>(); }
        public R Update<R>(Func<List<T>, R> change)
        {
            lock (gate)
            {
                var list = Read();
                var r = change(list);
                File.WriteAllText(path, JsonSerializer.Serialize(list, opts));
                return r;
            }
        }
    }
}
