// Game server stand-in: a plain HTTP server on 127.0.0.1 that answers the game's REST client.
// Usage: GameServer [port] (0 or none: a free port). Prints "listening on http://127.0.0.1:PORT/" first.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using GameServer;

int port = args.Length > 0 ? int.Parse(args[0]) : 0;
if (port == 0)
{
    var probe = new TcpListener(IPAddress.Loopback, 0);
    probe.Start();
    port = ((IPEndPoint)probe.LocalEndpoint).Port;
    probe.Stop();
}
var game = new Game(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "Catalogue")));
var gate = new object();
var prefix = $"http://127.0.0.1:{port}/";
var listener = new HttpListener();
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine("listening on " + prefix);
Console.Out.Flush();

// Each route: method, path pattern (named groups), handler. Calls under /v1/users/{userId} need the
// user's current session in the X-Session-Id header (and X-User-Id, if sent, must be that user).
var routes = new List<(string method, Regex path, Func<Call, object> handle)>();
void Route(string method, string pattern, Func<Call, object> handle) =>
    routes.Add((method, new Regex("^" + Regex.Replace(pattern, @"\{(\w+)\}", "(?<$1>[^/]+)") + "/?$"), handle));

Route("POST", "/v1/version", c =>
{
    var b = c.Body();
    return game.VerifyVersion(c.Str(b, "clientVersion") ?? c.Header("X-Client-Version"), c.Str(b, "platform") ?? c.Header("X-Client-Platform"));
});
Route("POST", "/v1/login", c =>
{
    var cred = c.Body().TryGetProperty("userCredentials", out var u) && u.ValueKind == JsonValueKind.Object ? u : default;
    return game.Login(c.Header("X-Configuration-Version"), c.Str(cred, "userId"), c.Str(cred, "token"));
});
Route("POST", "/v1/social-links", c => { var b = c.Body(); return game.SocialLink(c.Str(b, "socialId"), c.Str(b, "socialProvider")); });
Route("PUT", "/v1/users/{userId}/profile", c =>
{
    var b = c.Body();
    return game.UpdateProfile(c.Player(), c.Str(b, "username"), c.Int(b, "age"), c.Str(b, "gender"));
});
Route("GET", "/v1/users/{userId}/collection", c => game.GetCollection(c.Player()));
Route("PUT", "/v1/users/{userId}/deck", c =>
{
    var p = c.Player();
    var b = c.Body();
    var slots = b.TryGetProperty("updateCardSlotRequests", out var list) && list.ValueKind == JsonValueKind.Array
        ? list.EnumerateArray().Select(s => (c.Int(s, "position"), c.Str(s, "cardCode"))).ToList() : null;
    return game.UpdateDeck(p, slots);
});
Route("POST", "/v1/users/{userId}/cards/{cardCode}/level-up", c => game.LevelUp(c.Player(), c.Group("cardCode")));
Route("GET", "/v1/players/{playerId}/questions", c =>
    game.GetQuestions(c.Group("playerId"), c.Query("language") ?? "en", int.TryParse(c.Query("level"), out var l) ? l : 1));
Route("POST", "/v1/users/{userId}/matches", c => { var p = c.Player(); var b = c.Body(); return game.StartMatch(p, c.Str(b, "language") ?? "en", c.Int(b, "level")); });
Route("POST", "/v1/users/{userId}/matches/end", c => { var p = c.Player(); var b = c.Body(); return game.EndMatch(p, c.Str(b, "matchId"), c.Str(b, "matchResult")); });
Route("POST", "/v1/users/{userId}/coins/spend", c => { var p = c.Player(); return game.ModifyCoins(p, c.Int(c.Body(), "coins"), true); });
Route("POST", "/v1/users/{userId}/coins/earn", c => { var p = c.Player(); return game.ModifyCoins(p, c.Int(c.Body(), "coins"), false); });
Route("POST", "/v1/users/{userId}/energy/purchase", c => game.PurchaseEnergy(c.Player()));
Route("GET", "/v1/users/{userId}/products", c => { c.Player(); return game.GetProducts(); });
Route("POST", "/v1/users/{userId}/purchases/iap", c => { c.Player(); var b = c.Body(); return game.BuyIapProduct(c.Str(b, "productId"), c.Str(b, "transactionId")); });
Route("POST", "/v1/users/{userId}/purchases/coins", c => { var p = c.Player(); return game.BuyProduct(p, c.Str(c.Body(), "productCode")); });

while (listener.IsListening)
{
    var ctx = await listener.GetContextAsync();
    _ = Task.Run(() => Handle(ctx));
}

void Handle(HttpListenerContext ctx)
{
    // HttpListener has already answered 411 to a POST/PUT without Content-Length: leave the state alone.
    if (ctx.Request.HttpMethod is "POST" or "PUT" && ctx.Request.Headers["Content-Length"] == null && ctx.Request.Headers["Transfer-Encoding"] == null)
    {
        Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url!.PathAndQuery} -> 411");
        return;
    }
    int status = 200;
    object answer;
    try
    {
        var path = ctx.Request.Url!.AbsolutePath;
        var hits = routes.Select(r => (r, m: r.path.Match(path))).Where(x => x.m.Success).ToList();
        if (hits.Count == 0) throw new HttpError(404, "no route " + path);
        var hit = hits.FirstOrDefault(x => x.r.method == ctx.Request.HttpMethod);
        if (hit.m == null) throw new HttpError(405, ctx.Request.HttpMethod + " not allowed on " + path);
        var call = new Call(ctx.Request, hit.m, game);
        lock (gate) answer = hit.r.handle(call);
    }
    catch (HttpError e) { status = e.Status; answer = new { error = e.Message }; }
    catch (JsonException e) { status = 400; answer = new { error = "bad JSON: " + e.Message }; }
    catch (Exception e) { status = 500; answer = new { error = e.Message }; }
    var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer, Catalogue.Json));
    Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url!.PathAndQuery} -> {status}");
    try
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }
    catch (Exception e) { Console.WriteLine("write failed: " + e.Message); }
}

/// <summary>One request: its path groups, query, headers and JSON body.</summary>
class Call(HttpListenerRequest request, Match match, Game game)
{
    JsonElement? _body;

    public string Group(string name) => Uri.UnescapeDataString(match.Groups[name].Value);
    public string Query(string name) => request.QueryString[name];
    public string Header(string name) => request.Headers[name];

    public JsonElement Body()
    {
        if (_body == null)
        {
            using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
            var text = reader.ReadToEnd();
            _body = string.IsNullOrWhiteSpace(text) ? JsonDocument.Parse("{}").RootElement : JsonDocument.Parse(text).RootElement;
            if (_body.Value.ValueKind != JsonValueKind.Object) throw new HttpError(400, "the body must be a JSON object");
        }
        return _body.Value;
    }

    public string Str(JsonElement o, string name) =>
        o.ValueKind == JsonValueKind.Object && o.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

    public int Int(JsonElement o, string name) =>
        o.ValueKind == JsonValueKind.Object && o.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var n)
            ? n : throw new HttpError(400, name + " must be an integer");

    /// <summary>The path's user, when the headers name the same user and their current session.</summary>
    public Player Player() =>
        Header("X-User-Id") is { } user && user != Group("userId") ? throw new HttpError(401, "X-User-Id is not the user of the path")
            : game.Authenticate(Group("userId"), Header("X-Session-Id"));
}
