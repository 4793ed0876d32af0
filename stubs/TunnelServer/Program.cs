// Stand-in for the remote end of DaldeRex's tunnel, which can't be had: an OAuth-style token
// endpoint and a WebSocket relay, on 127.0.0.1 only.
//   dotnet TunnelServer.dll --port 9000 --client-id ID --client-secret SECRET --target-host 127.0.0.1 --target-port 5432
// POST /oauth/token with client_id and client_secret in the form body answers a JSON token, or a
// bare 401.
// /tunnel accepts a WebSocket only with "Authorization: Bearer <that token>"; each binary message
// it receives is written to its TCP connection to the target, and what the target answers is sent
// back as one binary message. When the target closes its connection, the WebSocket is closed too.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Net.WebSockets;

var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2)
    options[args[i].TrimStart('-')] = args[i + 1];
string port = options["port"], clientId = options["client-id"], clientSecret = options["client-secret"];
string targetHost = options["target-host"];
int targetPort = int.Parse(options["target-port"]);
var tokens = new ConcurrentDictionary<string, bool>();

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
var app = builder.Build();
app.Urls.Add("http://127.0.0.1:" + port);
app.UseWebSockets();

app.MapPost("/oauth/token", async (HttpContext context) =>
{
    var form = await context.Request.ReadFormAsync();
    if (form["client_id"] != clientId || form["client_secret"] != clientSecret)
        return Results.Unauthorized();
    string token = Guid.NewGuid().ToString("N");
    tokens[token] = true;
    return Results.Json(new { access_token = token, token_type = "bearer", expires_in = "3600", scope = "tunnel", jti = Guid.NewGuid().ToString() });
});

app.Map("/tunnel", async (HttpContext context) =>
{
    string authorization = context.Request.Headers.Authorization.ToString();
    if (!context.WebSockets.IsWebSocketRequest || !authorization.StartsWith("Bearer ")
        || !tokens.ContainsKey(authorization.Substring("Bearer ".Length)))
    {
        context.Response.StatusCode = 401;
        return;
    }
    using WebSocket socket = await context.WebSockets.AcceptWebSocketAsync();
    TcpClient target = null;
    var buffer = new byte[65536];
    try
    {
        while (socket.State == WebSocketState.Open)
        {
            var message = new MemoryStream();
            WebSocketReceiveResult received;
            do
            {
                received = await socket.ReceiveAsync(buffer, CancellationToken.None);
                message.Write(buffer, 0, received.Count);
            }
            while (!received.EndOfMessage && received.MessageType != WebSocketMessageType.Close);
            if (received.MessageType == WebSocketMessageType.Close)
            {
                await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                break;
            }
            if (target == null)
            {
                target = new TcpClient();
                await target.ConnectAsync(targetHost, targetPort);
            }
            NetworkStream stream = target.GetStream();
            await stream.WriteAsync(message.ToArray());
            var answer = new MemoryStream();
            int count = await stream.ReadAsync(buffer);
            answer.Write(buffer, 0, count);
            while (count > 0 && stream.DataAvailable)
            {
                count = await stream.ReadAsync(buffer);
                answer.Write(buffer, 0, count);
            }
            if (answer.Length > 0)
                await socket.SendAsync(answer.ToArray(), WebSocketMessageType.Binary, true, CancellationToken.None);
            if (count == 0)
            {
                await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                break;
            }
        }
    }
    catch (Exception ex) when (ex is WebSocketException || ex is IOException || ex is SocketException)
    {
    }
    target?.Dispose();
});

app.Run();
