// Stand-in for the event backend: a REST server on 127.0.0.1 answering the app's api/ calls from seed.json and keeping what is posted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Backend
{
    /// <summary>
    /// Holds the data of seed.json in memory. GETs answer with the entity shapes of the shared
    /// layer; POSTs change the data and record an Update row per change for the event concerned.
    /// </summary>
    public class BackendServer
    {
        static readonly JsonNodeOptions Options = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        /// <summary>A blank (white) 480x480 PNG, the picture behind every seed picture URL (big enough for the app to crop).</summary>
        static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAeAAAAHgAQAAAABVr4M4AAAAbklEQVR42u3LIQEAAAACIP+f1hFW6KSHyLIsy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy7Isy28eb1IWEZ6DIRUAAAAASUVORK5CYII=");
        static readonly string[] Profile = { "Title", "FirstName", "LastName", "Company", "Description", "URL_Facebook", "URL_Xing", "URL_LinkedIn", "URL_Twitter", "ShowPicture" };

        readonly JsonObject data;
        readonly string host;
        readonly List<(JsonObject Row, DateTime Created, string User)> updates = new List<(JsonObject, DateTime, string)>();
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        /// <summary>Evaluation results and interactive answers as posted.</summary>
        public JsonArray EvaluationResults { get; } = new JsonArray();
        public JsonArray InteractiveAnswers { get; } = new JsonArray();

        BackendServer(string seedFile, string host)
        {
            this.host = host;
            data = JsonNode.Parse(File.ReadAllText(seedFile).Replace("{host}", host), Options).AsObject();
        }

        public static void Main(string[] args)
        {
            var port = int.Parse(new ConfigurationBuilder().AddCommandLine(args).AddEnvironmentVariables("FENLARIX_BACKEND_").Build()["port"] ?? "5080");
            var app = Start(port, out _);
            Console.WriteLine("Backend stand-in listening on http://127.0.0.1:" + port + "/");
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts a server on 127.0.0.1:port with a fresh copy of the seed data; the chat service keeps its data in
        /// <paramref name="pubSubFile"/> (default: pubsub.json beside seed.json).
        /// </summary>
        public static WebApplication Start(int port, out BackendServer server, string pubSubFile = null)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            var s = server = new BackendServer(Path.Combine(AppContext.BaseDirectory, "seed.json"), "127.0.0.1:" + port);
            // The app builds its URLs as BackendURL + "/api/", so paths arrive with a double slash.
            app.Use((c, next) => { c.Request.Path = new PathString(Regex.Replace(c.Request.Path.Value, "/{2,}", "/")); return next(); });
            app.UseRouting();
            app.MapGet("/", () => "OK");
            app.MapPubSub(pubSubFile ?? Path.Combine(AppContext.BaseDirectory, "pubsub.json"));
            app.MapGet("/files/{name}", (string name) => { lock (s.data) return Results.File(s.files.GetValueOrDefault(name) ?? BlankPng, "image/png"); });

            // The forgot-password page the app links to, reduced to its result: the form sets a new password for an e-mail.
            app.MapPost("/frontend/Account/ResetPassword", async (HttpContext c) =>
            {
                var form = await c.Request.ReadFormAsync();
                lock (s.data)
                {
                    var account = s.data["AppUser"].AsArray().FirstOrDefault(a => string.Equals((string)a["Email"], form["Email"], StringComparison.OrdinalIgnoreCase));
                    if (account == null || string.IsNullOrEmpty(form["Password"]))
                        return Results.NotFound();
                    account["Password"] = (string)form["Password"];
                    return Results.Ok();
                }
            });

            var api = app.MapGroup("/api").AddEndpointFilter(async (c, next) => s.Account(c.HttpContext) == null ? Results.Unauthorized() : await next(c));
            api.MapGet("/event", () => s.Answer(s.data["event"]));
            api.MapGet("/AppTheme", () => s.Answer(s.data["AppTheme"]));
            api.MapGet("/AppUser", (HttpContext c) =>
            {
                var user = s.Account(c).DeepClone().AsObject();
                user.Remove("Password");
                return s.Answer(user);
            });
            api.MapGet("/{e:guid}/Update", (HttpContext c, string e, string date) =>
            {
                var after = date == null ? DateTime.MinValue : DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                var user = (string)s.Account(c)["Email"];
                lock (s.data)
                    return s.Answer(new JsonArray(s.updates.Where(u => (string)u.Row["EventId"] == e && u.Created > after && (u.User == null || u.User == user)).Select(u => u.Row.DeepClone()).ToArray()));
            });
            api.MapGet("/{e:guid}/{resource}", (HttpContext c, string e, string resource, string id, string secretKey) =>
            {
                lock (s.data)
                {
                    var ev = s.Event(e);
                    if (ev == null || (bool?)ev["AccessAllowed"] != true)
                        return ev == null ? Results.NotFound() : Results.StatusCode(403);
                    var answer = s.data[e]?[resource];
                    if (answer is JsonArray list && (id != null || secretKey != null))
                    {
                        var one = list.FirstOrDefault(x => Same(x["id"], id) || secretKey != null && (string)x["SecretKey"] == secretKey);
                        if (one != null || secretKey != null)
                            return s.Answer(one);
                    }
                    if (answer != null && resource.Equals("Session", StringComparison.OrdinalIgnoreCase))
                        return s.Answer(s.Sessions((JsonArray)answer, (string)s.Account(c)["Email"]));
                    return answer == null ? Results.NotFound() : s.Answer(answer);
                }
            });

            api.MapPost("/Register", async (HttpContext c) =>
            {
                var user = await Body(c);
                lock (s.data)
                {
                    var accounts = s.data["AppUser"].AsArray();
                    if (string.IsNullOrEmpty((string)user["Email"]) || string.IsNullOrEmpty((string)user["Password"]))
                        return Results.BadRequest();
                    if (accounts.Any(a => string.Equals((string)a["Email"], (string)user["Email"], StringComparison.OrdinalIgnoreCase)))
                        return Results.Conflict();
                    if (user["id"] == null || (Guid)user["id"] == Guid.Empty)
                        user["id"] = Guid.NewGuid().ToString();
                    user.Remove("CipheredPassword");
                    user["CreationDate"] = DateTime.UtcNow.ToString("o");
                    accounts.Add(user);
                    return Results.Ok();
                }
            });
            api.MapPost("/AppUser", async (HttpContext c) =>
            {
                JsonObject body;
                IFormFile picture = null;
                byte[] bytes = null;
                if (c.Request.HasFormContentType)
                {
                    var form = await c.Request.ReadFormAsync();
                    body = JsonNode.Parse((string)form["input"], Options).AsObject();
                    picture = form.Files["pictureFile"];
                    if (picture != null)
                    {
                        var stream = new MemoryStream();
                        await picture.CopyToAsync(stream);
                        bytes = stream.ToArray();
                    }
                }
                else
                    body = await Body(c);
                lock (s.data)
                {
                    var user = s.Account(c);
                    foreach (var key in Profile)
                        if (body.ContainsKey(key))
                            user[key] = body[key]?.DeepClone();
                    if (bytes != null)
                    {
                        var name = user["id"] + "-" + s.files.Count + Path.GetExtension(picture.FileName);
                        s.files[name] = bytes;
                        user["Picture"] = "http://" + s.host + "/files/" + name;
                    }
                    // The user appears as a participant wherever a participant has the user's id.
                    foreach (var ev in s.data["event"].AsArray())
                        foreach (var person in s.data[(string)ev["id"]]?["participant"]?.AsArray() ?? new JsonArray())
                            if (Same(person["id"], (string)user["id"]))
                            {
                                foreach (var key in Profile.Append("Picture"))
                                    person[key] = user[key]?.DeepClone();
                                person["FullName"] = (string)user["FirstName"] + " " + (string)user["LastName"];
                                person["LastUpdated"] = DateTime.UtcNow.ToString("o");
                                s.Change("Participant", (string)person["id"], (string)ev["id"], 2, null);
                            }
                    return Results.Ok();
                }
            });
            api.MapPost("/Evaluation", async (HttpContext c) =>
            {
                var result = await Body(c);
                lock (s.data)
                    s.EvaluationResults.Add(result);
                return Results.Ok();
            });
            api.MapPost("/Interactive", async (HttpContext c) =>
            {
                var answer = await Body(c);
                lock (s.data)
                    s.InteractiveAnswers.Add(answer);
                return Results.Ok();
            });
            api.MapPost("/{e:guid}/Session", async (HttpContext c, string e) =>
            {
                var session = await Body(c);
                lock (s.data)
                {
                    var stored = s.data[e]?["Session"]?.AsArray().FirstOrDefault(x => Same(x["id"], (string)session["id"]));
                    if (stored == null)
                        return Results.NotFound();
                    var user = (string)s.Account(c)["Email"];
                    var mine = s.data["MySession"]?[user]?.AsObject();
                    if (mine == null)
                        (s.data["MySession"] ??= new JsonObject(Options))[user] = mine = new JsonObject(Options);
                    mine[(string)stored["id"]] = new JsonObject { ["IsInMyAgenda"] = session["IsInMyAgenda"]?.DeepClone(), ["MyAgendaTimestamp"] = session["MyAgendaTimestamp"]?.DeepClone() };
                    s.Change("MySession", (string)stored["id"], e, 2, user);
                    return Results.Ok();
                }
            });
            api.MapPost("/{e:guid}/participant", async (HttpContext c, string e) =>
            {
                var person = await Body(c);
                lock (s.data)
                {
                    var list = s.data[e]?["participant"]?.AsArray();
                    if (list == null)
                        return Results.NotFound();
                    var stored = list.FirstOrDefault(x => Same(x["id"], (string)person["id"]));
                    if (stored != null)
                        list.Remove(stored);
                    list.Add(person);
                    s.Change("Participant", (string)person["id"], e, stored == null ? 1 : 2, null);
                    return Results.Ok();
                }
            });
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        /// <summary>
        /// The account named in the Basic authorization header, or null when it is missing or the
        /// password does not match.
        /// </summary>
        JsonObject Account(HttpContext c)
        {
            var header = (string)c.Request.Headers.Authorization;
            if (header == null || !header.StartsWith("Basic "))
                return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
            lock (data)
                return (JsonObject)data["AppUser"].AsArray().FirstOrDefault(a => pair.Length == 2 && string.Equals((string)a["Email"], pair[0], StringComparison.OrdinalIgnoreCase) && (string)a["Password"] == pair[1]);
        }

        JsonNode Event(string id)
        {
            lock (data)
                return data["event"].AsArray().FirstOrDefault(x => Same(x["id"], id));
        }

        /// <summary>
        /// The event's sessions with the user's own agenda marks.
        /// </summary>
        JsonArray Sessions(JsonArray sessions, string user)
        {
            lock (data)
            {
                var copy = sessions.DeepClone().AsArray();
                foreach (var session in copy)
                {
                    var mark = data["MySession"]?[user]?[(string)session["id"]];
                    if (mark != null)
                    {
                        session["IsInMyAgenda"] = mark["IsInMyAgenda"]?.DeepClone();
                        session["MyAgendaTimestamp"] = mark["MyAgendaTimestamp"]?.DeepClone();
                    }
                }
                return copy;
            }
        }

        /// <summary>
        /// Records an Update row (CRUD: 1 create, 2 update, 4 delete); a row with a user is shown
        /// to that user only.
        /// </summary>
        void Change(string entity, string entityId, string eventId, int crud, string user)
        {
            var now = DateTime.UtcNow;
            var row = new JsonObject { ["id"] = Guid.NewGuid().ToString(), ["Enitiy"] = entity, ["EnitiyId"] = entityId, ["EventId"] = eventId, ["CRUD"] = crud, ["Created"] = now.ToString("o") };
            updates.Add((row, now, user));
        }

        IResult Answer(JsonNode node)
        {
            lock (data)
                return Results.Text(node?.ToJsonString() ?? "null", "application/json");
        }

        static bool Same(JsonNode id, string other)
        {
            return other != null && string.Equals((string)id, other, StringComparison.OrdinalIgnoreCase);
        }

        static async Task<JsonObject> Body(HttpContext c)
        {
            return JsonNode.Parse(await new StreamReader(c.Request.Body).ReadToEndAsync(), Options).AsObject();
        }
    }
}
