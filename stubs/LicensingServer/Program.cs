// Stand-in for the vendor's licence server (see README.md). It always refuses: every call to
// ActivationClient.svc gets a SOAP 1.1 fault, so no call of it grants a licence or signs a key.
// GET /Download/{name} serves the files of the folder that LICENSING_DOWNLOADS names.
// Settings: LICENSING_CERTIFICATE (a PKCS#12 file for https://localhost:8443) and LICENSING_DOWNLOADS.
using System.Security;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(kestrel => kestrel.ListenLocalhost(8443, listen => listen.UseHttps(Environment.GetEnvironmentVariable("LICENSING_CERTIFICATE")!, "")));
var app = builder.Build();

app.MapPost("/ActivationClient.svc", (HttpRequest request) =>
{
    var action = request.Headers["SOAPAction"].ToString().Trim('"');
    var operation = action[(action.LastIndexOf('/') + 1)..];
    var fault = $"""
        <s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><s:Fault>
        <faultcode>s:Client</faultcode>
        <faultstring xml:lang="en">{SecurityElement.Escape(operation)} refused: this licence server stand-in grants no licence and signs no key.</faultstring>
        </s:Fault></s:Body></s:Envelope>
        """;
    return Results.Content(fault, "text/xml; charset=utf-8", statusCode: StatusCodes.Status500InternalServerError);
});

app.MapGet("/Download/{name}", (string name) =>
{
    var path = Path.GetFullPath(Path.Combine(Environment.GetEnvironmentVariable("LICENSING_DOWNLOADS") ?? ".", Path.GetFileName(name)));
    return File.Exists(path) ? Results.File(path, "application/octet-stream") : Results.NotFound();
});

app.Run();
