// Stand-in for the service's servers (file, comment, payment APIs and file storage), for tests and the example.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Galrevio.Wunderlist.Data.Payment.Dto;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Stubs.WunderServer
{
    /// <summary>
    /// Files: metadata in _files, bytes at {server}/storage/{fileId} (no token, like signed
    /// addresses), chunked uploads in numbered parts joined on confirmation. Comments: _comments in
    /// order, ids "c" + zero-padded number so they sort by age. Both record change sets
    /// (subject_type "Attachment" or "Message", container "tasks") with ids from one counter, and
    /// publish them through realtime (Realtime.cs).
    /// Payment: a product list and checkout pages that take no payment; no account becomes pro.
    /// </summary>
    internal sealed partial class WunderApi
    {
        private static readonly Product[] Products =
        {
            new Product { ProductId = "pro.monthly", Name = "Pro (monthly)", Package = "monthly", Value = "4.99", Memberships = 1 },
            new Product { ProductId = "pro.yearly", Name = "Pro (yearly)", Package = "yearly", Value = "49.99", Memberships = 1 },
            new Product { ProductId = "business.monthly", Name = "Business (monthly, 5 members)", Package = "monthly", Value = "24.95", Memberships = 5 }
        };

        private readonly Dictionary<string, Product> _checkouts = new Dictionary<string, Product>();
        private readonly Dictionary<string, JObject> _files = new Dictionary<string, JObject>();
        private readonly Dictionary<string, byte[]> _blobs = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, SortedDictionary<int, byte[]>> _parts = new Dictionary<string, SortedDictionary<int, byte[]>>();
        private readonly List<JObject> _comments = new List<JObject>();
        private readonly Dictionary<string, long> _readUpTo = new Dictionary<string, long>();
        private readonly List<JObject> _changes = new List<JObject>();

        private bool TaskVisible(string taskId, JObject me)
        {
            JObject task;
            return taskId != null && _items.TryGetValue(taskId, out task) && Str(task["type"]).EndsWith("task") && CanSee(task, me);
        }

        private void Change(string verb, string subjectType, JObject subject, string taskId)
        {
            var change = new JObject
            {
                ["id"] = (_changes.Count + 1).ToString(), ["verb"] = verb, ["subject_id"] = subject["id"], ["subject_type"] = subjectType,
                ["container_id"] = taskId, ["container_type"] = "tasks", ["data"] = Out(subject)
            };
            _changes.Add(change);
            Publish(change, taskId);
        }

        private Reply Changes(string subjectType, JObject p, JObject me)
        {
            long last;
            long.TryParse(Str(p["last_id"]), out last);
            return Ok(Out(_changes.Skip((int)Math.Min(Math.Max(0, last), _changes.Count)).Where(c => Str(c["subject_type"]) == subjectType && TaskVisible(Str(c["container_id"]), me))));
        }

        private Reply WithLastChange(Reply reply, string subjectType)
        {
            var last = _changes.LastOrDefault(c => Str(c["subject_type"]) == subjectType);
            reply.Headers["X-6W-Last-Change-ID"] = last == null ? "0" : Str(last["id"]);
            return reply;
        }

        // Files API (under /files-api).
        private Reply Files(JObject me, string method, string[] seg, JObject p, string baseUrl)
        {
            var path = string.Join("/", seg);
            if (path == "change_sets" && method == "GET")
                return Changes("Attachment", p, me);
            if (path == "files" && method == "GET")
                return WithLastChange(Ok(Out(_files.Values.Where(f => !IsDeleted(f) && TaskVisible(Str(f["resource_id"]), me)))), "Attachment");
            JObject file;
            if (seg.Length == 4 && seg[0] == "files" && seg[2] == "parts" && method == "GET")
                return PartSignature(seg[1], seg[3], p, baseUrl);
            if (seg.Length == 2 && seg[0] == "files")
            {
                if (!_files.TryGetValue(seg[1], out file) || IsDeleted(file) || !TaskVisible(Str(file["resource_id"]), me))
                    return NotFound();
                if (method == "DELETE")
                {
                    file["deleted_at"] = Now;
                    _blobs.Remove(seg[1]);
                    Change("delete", "Attachment", file, Str(file["resource_id"]));
                }
                return method == "GET" || method == "DELETE" ? Ok(Out(file)) : NotFound();
            }
            if (seg.Length < 3 || seg[0] != "tasks" || seg[2] != "files" || !TaskVisible(seg[1], me))
                return NotFound();
            var taskId = seg[1];
            if (seg.Length == 3 && method == "GET")
                return Ok(Out(_files.Values.Where(f => !IsDeleted(f) && Str(f["resource_id"]) == taskId)));
            if (seg.Length == 3 && method == "POST")
            {
                var id = "f" + (++_next);
                var chunked = p["chunked"] != null && (bool)p["chunked"];
                var expires = DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                file = new JObject
                {
                    ["id"] = id, ["type"] = "file", ["created_at"] = Now, ["created_by_id"] = me["id"], ["local_identifier"] = p["local_identifier"],
                    ["file"] = new JObject { ["name"] = p["file_name"], ["type"] = p["content_type"], ["size"] = p["file_size"] },
                    ["previews"] = new JArray(), ["read"] = new JObject { ["url"] = baseUrl + "/storage/" + id, ["expires"] = expires },
                    ["resource_id"] = taskId, ["state"] = 1,
                    ["write"] = new JObject
                    {
                        ["url"] = chunked ? null : baseUrl + "/storage/" + id, ["expires"] = expires, ["header"] = null,
                        ["upload_id"] = chunked ? Guid.NewGuid().ToString("N") : null
                    }
                };
                _files[id] = file;
                Change("create", "Attachment", file, taskId);
                return Ok(Out(file), 201);
            }
            // Confirmation {"state":2[,upload_id,etags]}: chunked uploads are joined in part order,
            // once the etags are those storage gave the parts.
            if (seg.Length != 4 || method != "PUT" || !_files.TryGetValue(seg[3], out file) || IsDeleted(file) || Str(file["resource_id"]) != taskId)
                return NotFound();
            SortedDictionary<int, byte[]> parts;
            if (p["upload_id"] != null && _parts.TryGetValue(Id(file), out parts))
            {
                if (!(p["etags"] ?? new JArray()).Select(Str).SequenceEqual(parts.Values.Select(ETag)))
                    return Error(400, "api_error_bad_request");
                _blobs[Id(file)] = parts.Values.SelectMany(x => x).ToArray();
                _parts.Remove(Id(file));
            }
            if (!_blobs.ContainsKey(Id(file)))
                return Error(400, "api_error_bad_request");
            file["state"] = p["state"];
            file["file"]["size"] = _blobs[Id(file)].Length;
            Change("update", "Attachment", file, taskId);
            return Ok(Out(file));
        }

        /// <summary>
        /// GET /files-api/files/{id}/parts/{n}?upload_id= : where and how to PUT part n.
        /// </summary>
        private Reply PartSignature(string fileId, string number, JObject p, string baseUrl)
        {
            JObject file;
            if (!_files.TryGetValue(fileId, out file) || Str(file.SelectToken("write.upload_id")) != Str(p["upload_id"]))
                return NotFound();
            // The authorization value is fixed text plus the part number, and Storage never checks
            // it, whereas an S3 signature is an HMAC computed from the request and a secret key.
            return Ok(new JObject
            {
                ["date"] = Now.ToString("R"), ["authorization"] = "AWS stand-in:" + number,
                ["url"] = string.Format("{0}/storage/{1}?part={2}", baseUrl, fileId, int.Parse(number))
            });
        }

        private static string ETag(byte[] part) => "\"" + Convert.ToHexString(MD5.HashData(part)) + "\"";

        /// <summary>
        /// PUT stores the bytes (or part n, answering its etag); GET returns them, from N on for "Range: bytes=N-".
        /// </summary>
        private Reply Storage(string method, string[] seg, HttpRequest request, byte[] raw)
        {
            JObject file;
            // Storage checks no expiry, so the read and write addresses keep working after their
            // expires time, unlike presigned S3 addresses, which are refused once expired.
            if (seg.Length != 2 || !_files.TryGetValue(seg[1], out file) || IsDeleted(file))
                return NotFound();
            string part = request.Query["part"];
            if (method == "PUT")
            {
                if (part == null)
                {
                    _blobs[seg[1]] = raw;
                }
                else
                {
                    if (!_parts.ContainsKey(seg[1]))
                    {
                        _parts[seg[1]] = new SortedDictionary<int, byte[]>();
                    }
                    // Parts of any size are kept and later joined, whereas S3 refuses to complete
                    // a multipart upload whose parts other than the last are smaller than 5 MiB.
                    _parts[seg[1]][int.Parse(part)] = raw;
                    return new Reply(200) { Headers = { ["ETag"] = ETag(raw) } };
                }
                return new Reply(200);
            }
            byte[] data;
            if (method != "GET" || !_blobs.TryGetValue(seg[1], out data))
                return NotFound();
            string range = request.Headers.Range;
            // Only the start of the range is read, so bytes=N-M still returns everything from N to
            // the end, whereas an HTTP range request returns bytes N through M; for a 10-byte
            // blob, bytes=4-6 gives 206 with bytes 4 to 9 and Content-Range bytes 4-9/10.
            int from = range != null && range.StartsWith("bytes=") ? int.Parse(range.Substring(6).Split('-')[0]) : 0;
            if (from >= data.Length && from > 0)
                return new Reply(416) { Headers = { ["Content-Range"] = "bytes */" + data.Length } };
            // The content type comes from the file record created by the POST, not from the
            // Content-Type header of the storage PUT, which S3 would store with the object and
            // return on GET.
            var reply = new Reply(from == 0 ? 200 : 206) { Bytes = data.Skip(from).ToArray(), ContentType = Str(file.SelectToken("file.type")) ?? "application/octet-stream" };
            if (from > 0)
            {
                reply.Headers["Content-Range"] = string.Format("bytes {0}-{1}/{2}", from, data.Length - 1, data.Length);
            }
            return reply;
        }

        // Comment API (under /chatter).
        private Reply Chatter(JObject me, string method, string[] seg, JObject p)
        {
            switch (method + " " + string.Join("/", seg))
            {
                case "GET change_sets":
                    return Changes("Message", p, me);
                case "GET messages/recent":
                    return Ok(Out(_comments.Where(c => TaskVisible(Str(c["channel_id"]), me)).Reverse().Take(50)));
                case "GET messages/overview":
                    var listId = Str(p["list_id"]);
                    var overview = _comments.GroupBy(c => Str(c["channel_id"]))
                        .Where(g => TaskVisible(g.Key, me) && !IsDeleted(_items[g.Key]) && (listId == null || Str(Root(_items[g.Key])["list_id"]) == listId))
                        .Select(g => new JObject
                        {
                            ["channel_type"] = "tasks", ["channel_id"] = g.Key,
                            ["unread_count"] = g.Count(c => (long)c["_seq"] > ReadUpTo(me, g.Key) && Str(c.SelectToken("author.id")) != Id(me))
                        });
                    return WithLastChange(Ok(new JArray(overview)), "Message");
            }
            var task = seg.Length >= 3 && seg[0] == "tasks" ? Visible(seg[1], me) : null;
            if (task == null || !Str(task["type"]).EndsWith("task"))
                return NotFound();
            var taskId = Id(task);
            switch (method + " " + string.Join("/", seg.Skip(2)))
            {
                case "POST messages":
                    return Ok(Out(Comment(me, taskId, p)), 201);
                case "POST messages/batch":
                    return Ok(new JArray(((JArray)p["messages"]).Select(m => new JObject { ["status"] = 201, ["body"] = Out(Comment(me, taskId, (JObject)m)) })));
                case "GET messages":
                    // Newest first, 25 a page; before_id pages back to older ones.
                    var before = Str(p["before_id"]);
                    return Ok(Out(_comments.Where(c => Str(c["channel_id"]) == taskId && (string.IsNullOrEmpty(before) || string.CompareOrdinal(Id(c), before) < 0)).Reverse().Take(25)));
                case "PUT read":
                    _readUpTo[Id(me) + "/" + taskId] = _comments.Count;
                    return new Reply(200);
            }
            return NotFound();
        }

        private long ReadUpTo(JObject me, string taskId) => _readUpTo.TryGetValue(Id(me) + "/" + taskId, out var seq) ? seq : 0;

        private JObject Comment(JObject me, string taskId, JObject p)
        {
            var seq = _comments.Count + 1;
            var comment = new JObject
            {
                ["id"] = "c" + seq.ToString("D10"), ["type"] = "message", ["channel_id"] = taskId, ["channel_type"] = "tasks",
                ["text"] = p["text"], ["created_at"] = Now, ["updated_at"] = Now, ["local_identifier"] = p["local_identifier"],
                ["local_created_at"] = p["local_created_at"] ?? Now,
                ["author"] = new JObject { ["id"] = me["id"], ["name"] = me["name"], ["avatar"] = me["avatar"] }, ["_seq"] = seq
            };
            _comments.Add(comment);
            Change("create", "Message", comment, taskId);
            return comment;
        }

        // Payment (scheme, host and port of PaymentServer).
        private Reply Payment(string method, string[] seg, JObject p)
        {
            var path = method + " " + string.Join("/", seg);
            if (path == "GET products/adyen")
                return Ok(JArray.FromObject(Products));
            if (path == "POST adyen/generate_url")
            {
                var product = Products.FirstOrDefault(x => x.ProductId == Str(p["product"]));
                if (product == null)
                    return NotFound();
                var uuid = Guid.NewGuid().ToString("N");
                _checkouts[uuid] = product;
                return Ok(new JObject { ["uuid"] = uuid });
            }
            if (path == "PUT adyen/cancel")
                return Ok(new JObject { ["success"] = true });
            Product checkout;
            if (method == "GET" && seg.Length == 2 && seg[0] == "adyen" && _checkouts.TryGetValue(seg[1], out checkout))
            {
                var page = "<!DOCTYPE html><html><body><h1>" + WebUtility.HtmlEncode(checkout.Name) + " " + WebUtility.HtmlEncode(checkout.Value)
                    + "</h1><p>This stand-in server takes no payments; the account stays unpaid.</p></body></html>";
                return new Reply(200) { Bytes = Encoding.UTF8.GetBytes(page), ContentType = "text/html; charset=utf-8" };
            }
            return NotFound();
        }
    }
}
