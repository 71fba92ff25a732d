// Stand-in for the PubNub service: publish/subscribe over HTTP long-poll under /pubsub/, with channel groups, history, presence and push registrations, kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace Backend
{
    /// <summary>
    /// The service behind stubs/PubNub. Every message gets a timetoken (100-ns ticks since 1970, strictly increasing);
    /// messages, channel groups and push registrations are written to one JSON file after each change, so history
    /// survives a restart. Presence (which UUID listens on which channels) lives in memory only.
    /// </summary>
    public static class PubSub
    {
        /// <summary>How long a subscribe waits for a message before it answers with none.</summary>
        const int PollSeconds = 20;

        /// <summary>
        /// Maps the service's endpoints under /pubsub/, keeping its data in <paramref name="file"/>.
        /// </summary>
        public static void MapPubSub(this WebApplication app, string file)
        {
            var state = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject { ["messages"] = new JsonArray(), ["groups"] = new JsonObject(), ["push"] = new JsonObject() };
            JsonArray messages = state["messages"].AsArray();
            JsonObject groups = state["groups"].AsObject(), push = state["push"].AsObject();
            var present = new Dictionary<string, HashSet<string>>();
            var changed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            long last = messages.Count == 0 ? 0 : (long)messages[messages.Count - 1]["t"];
            long Next() => last = Math.Max(last + 1, (DateTime.UtcNow - DateTime.UnixEpoch).Ticks);
            void Save() => File.WriteAllText(file, state.ToJsonString());
            IResult Json(JsonNode node) => Results.Text(node.ToJsonString(), "application/json");
            string[] Split(string names) => (names ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
            JsonArray Channels(JsonNode group) => group?.AsArray() ?? new JsonArray();

            app.MapGet("/pubsub/time", () => { lock (state) return Json(new JsonArray(Next())); });

            app.MapPost("/pubsub/publish/{channel}", async (HttpContext c, string channel, string uuid) =>
            {
                var message = JsonNode.Parse(await new StreamReader(c.Request.Body).ReadToEndAsync());
                lock (state)
                {
                    var t = Next();
                    messages.Add(new JsonObject { ["t"] = t, ["c"] = channel, ["u"] = uuid, ["d"] = message });
                    // The push gateway: devices registered on the channel get the payload for their type in their outbox.
                    foreach (var device in push.Select(p => p.Value).Where(d => Channels(d["channels"]).Any(x => (string)x == channel)))
                        if (message is JsonObject body && body["pn_" + ((string)device["type"]).ToLowerInvariant()] is JsonNode payload)
                            device["sent"].AsArray().Add(payload.DeepClone());
                    Save();
                    changed.TrySetResult();
                    changed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                    return Json(new JsonArray(1, "Sent", t.ToString()));
                }
            });

            // Answers {"t": timetoken, "m": [{"t", "c": channel, "g": group or null, "d": message}]} with the messages after
            // tt on the channels and the groups' channels, waiting up to PollSeconds for one; tt 0 only fetches the current time.
            app.MapGet("/pubsub/subscribe", async (HttpContext c, string channel, string group, long tt, string uuid) =>
            {
                using var stop = CancellationTokenSource.CreateLinkedTokenSource(c.RequestAborted, app.Lifetime.ApplicationStopping);
                stop.CancelAfter(TimeSpan.FromSeconds(PollSeconds));
                while (true)
                {
                    Task wake;
                    lock (state)
                    {
                        if (uuid != null)
                            present[uuid] = Split(channel).Concat(Split(group)).ToHashSet();
                        if (tt == 0)
                            return Json(new JsonObject { ["t"] = Next(), ["m"] = new JsonArray() });
                        var direct = Split(channel);
                        var owner = Split(group).SelectMany(g => Channels(groups[g]).Select(x => ((string)x, g))).GroupBy(x => x.Item1).ToDictionary(x => x.Key, x => x.First().g);
                        var found = messages.Where(m => (long)m["t"] > tt && (direct.Contains((string)m["c"]) || owner.ContainsKey((string)m["c"]))).ToList();
                        if (found.Count > 0 || stop.IsCancellationRequested)
                            return Json(new JsonObject
                            {
                                ["t"] = found.Count > 0 ? (long)found[found.Count - 1]["t"] : tt,
                                ["m"] = new JsonArray(found.Select(m => (JsonNode)new JsonObject { ["t"] = m["t"].DeepClone(), ["c"] = m["c"].DeepClone(), ["g"] = direct.Contains((string)m["c"]) ? null : owner[(string)m["c"]], ["d"] = m["d"]?.DeepClone() }).ToArray())
                            });
                        wake = changed.Task;
                    }
                    await Task.WhenAny(wake, Task.Delay(Timeout.Infinite, stop.Token));
                }
            });

            app.MapGet("/pubsub/leave", (string channel, string group, string uuid) =>
            {
                lock (state)
                    if (uuid != null && present.TryGetValue(uuid, out var names))
                        names.ExceptWith(Split(channel).Concat(Split(group)));
                return Json(new JsonArray(1, "Left"));
            });

            app.MapGet("/pubsub/presence/{channel}", (string channel) =>
            {
                lock (state)
                    return Json(new JsonArray(present.Where(p => p.Value.Contains(channel)).Select(p => (JsonNode)p.Key).ToArray()));
            });

            // Answers [messages[], first timetoken, last timetoken] for at most 100 messages after start: the oldest ones
            // when reverse is set, else the newest.
            app.MapGet("/pubsub/history/{channel}", (string channel, long start, bool reverse) =>
            {
                lock (state)
                {
                    var after = messages.Where(m => (string)m["c"] == channel && (long)m["t"] > start).ToList();
                    var page = reverse ? after.Take(100).ToList() : after.Skip(Math.Max(0, after.Count - 100)).ToList();
                    return Json(new JsonArray(new JsonArray(page.Select(m => m["d"]?.DeepClone()).ToArray()), page.Count == 0 ? 0 : (long)page[0]["t"], page.Count == 0 ? 0 : (long)page[page.Count - 1]["t"]));
                }
            });

            app.MapPost("/pubsub/groups/{group}", (string group, string add) =>
            {
                lock (state)
                {
                    var channels = (groups[group] ??= new JsonArray()).AsArray();
                    foreach (var name in Split(add).Where(n => !channels.Any(x => (string)x == n)))
                        channels.Add(name);
                    Save();
                    return Json(new JsonObject { ["status"] = 200, ["message"] = "OK" });
                }
            });

            app.MapPost("/pubsub/push/{token}", (string token, string type, string add) =>
            {
                lock (state)
                {
                    var device = push[token] as JsonObject;
                    if (device == null || (string)device["type"] != type)
                        push[token] = device = new JsonObject { ["type"] = type, ["channels"] = new JsonArray(), ["sent"] = new JsonArray() };
                    foreach (var name in Split(add).Where(n => !Channels(device["channels"]).Any(x => (string)x == n)))
                        device["channels"].AsArray().Add(name);
                    Save();
                    return Json(new JsonArray(1, "Modified Channels"));
                }
            });

            app.MapDelete("/pubsub/push/{token}", (string token) =>
            {
                lock (state)
                {
                    push.Remove(token);
                    Save();
                    return Json(new JsonArray(1, "Removed Device"));
                }
            });

            app.MapGet("/pubsub/push/{token}", (string token) =>
            {
                lock (state)
                    return push[token] == null ? Results.NotFound() : Json(push[token].DeepClone());
            });
        }
    }
}
