// Stand-in for the servers that GetData calls and that can't be had here: the SIT and prod getEntity
// gateways and the stop-call host, served over TLS on port 443 (setup maps their names to this machine),
// and the downstream endpoints of Web.config's underlying_url, served over plain http on port 8081.
// getEntity answers the entity stored in entities/<number>.json. Every POST is recorded with its host,
// path and body, and GET /received on port 8081 lists what was recorded.
using System.Security.Cryptography.X509Certificates;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.ListenAnyIP(443, listen => listen.UseHttps(X509Certificate2.CreateFromPemFile("certs/stub.crt", "certs/stub.key")));
    kestrel.ListenAnyIP(8081);
});
var app = builder.Build();
var received = new List<object>();

app.MapGet("/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity", (string? proposalNumber, string? policyNumber) =>
{
    string file = Path.Combine("entities", (proposalNumber ?? policyNumber) + ".json");
    string entity = File.Exists(file)
        ? File.ReadAllText(file)
        : "{\"entityDetail\":null,\"response\":{\"responseCode\":\"1\",\"responseMessage\":\"No entity found\"}}";
    return Results.Text(entity, "application/json");
});

app.MapPost("/{**path}", async (HttpRequest request) =>
{
    string body = await new StreamReader(request.Body).ReadToEndAsync();
    lock (received)
    {
        received.Add(new { host = request.Host.Host, path = request.Path.Value, body });
    }
    return Results.Json(new { status = "received" });
});

app.MapGet("/received", () =>
{
    lock (received)
    {
        return Results.Json(received.ToArray());
    }
});

app.Run();
