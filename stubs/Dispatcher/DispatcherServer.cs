// Stand-in for the dispatcher server ("Drehscheibe") that Cas.AppSync reaches through CASLib.Network.DispatcherClient.
// The real server can't be had here. This one serves the client's HTTP/JSON calls on a loopback URL and keeps
// pairings, device passwords, initial pairing devices and the receivers' queues in memory.
// Usage: mono Dispatcher.exe http://127.0.0.1:8790/dispatcher-webapp/
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CASLib.Network;
using Newtonsoft.Json;

namespace Dispatcher
{
    public class DispatcherServer
    {
        private class PairingState
        {
            public Pairing Pairing;
            public bool InitiatorHadPassword;
            public PairingStatus Status = new PairingStatus();
        }

        private class QueuedContent
        {
            public DataQueueElement Element;
            public string Channel;
            public string Content;
        }

        private class Refused : Exception
        {
            public readonly HttpStatusCode Status;
            public Refused(HttpStatusCode status, string text) : base(text) { Status = status; }
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _basePath;
        private readonly object _state = new object();
        private readonly Random _random = new Random();
        private readonly Dictionary<int, PairingState> _pairings = new Dictionary<int, PairingState>();
        private readonly Dictionary<Guid, string> _passwords = new Dictionary<Guid, string>();
        private readonly Dictionary<string, Guid> _initialDevices = new Dictionary<string, Guid>();
        private readonly List<QueuedContent> _queue = new List<QueuedContent>();

        public DispatcherServer(string url)
        {
            url = url.TrimEnd('/') + "/";
            _basePath = new Uri(url).AbsolutePath;
            _listener.Prefixes.Add(url);
        }

        public static void Main(string[] args)
        {
            var server = new DispatcherServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8790/dispatcher-webapp/");
            server.Start();
            Console.WriteLine("Dispatcher stand-in listening; Ctrl+C ends it.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                // A thread per request: a body that never comes (its upload aborted) holds up no other request.
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            string answer;
            try
            {
                var request = context.Request;
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                string[] path = request.Url.AbsolutePath.Substring(_basePath.Length).Trim('/').Split('/')
                    .Select(Uri.UnescapeDataString).ToArray();
                object result;
                lock (_state)
                    result = path[0] == "pairing" ? PairingCall(request, path, body) : ContentCall(request, path, body);
                answer = result == null ? "" : JsonConvert.SerializeObject(result);
            }
            catch (Refused e)
            {
                response.StatusCode = (int)e.Status;
                answer = JsonConvert.SerializeObject(e.Message);
            }
            catch (Exception e)
            {
                response.StatusCode = (int)HttpStatusCode.BadRequest;
                answer = JsonConvert.SerializeObject(e.Message);
            }
            byte[] data = Encoding.UTF8.GetBytes(answer);
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        #region Pairing (the pairing credentials are not checked)
        private object PairingCall(HttpListenerRequest request, string[] path, string body)
        {
            string channel = request.Headers["X-Channel"] ?? "";
            if (path.Length == 2 && path[1] == "device")
            {
                string key = channel + "\n" + request.QueryString["companyId"];
                if (request.HttpMethod == "PUT")
                {
                    _initialDevices[key] = JsonConvert.DeserializeObject<Guid>(body);
                    return null;
                }
                Guid device;
                return _initialDevices.TryGetValue(key, out device) ? device : Guid.Empty;
            }
            if (path.Length == 2 && path[1] == "tan" && request.HttpMethod == "POST")
                return RequestTan(JsonConvert.DeserializeObject<Guid>(body));

            PairingState state;
            int tan;
            if (path.Length != 3 || !int.TryParse(path[1], out tan) || !_pairings.TryGetValue(tan, out state))
                throw new Refused(HttpStatusCode.NotFound, "Unknown TAN.");
            bool asInitiator = bool.Parse(request.QueryString["asInitiator"] ?? "false");
            switch (path[2])
            {
                case "request":
                    if (asInitiator)
                        state.Status.PairedByInitiator = true;
                    else
                    {
                        state.Status.PairedByInitiand = true;
                        _passwords[state.Pairing.InitiandId] = state.Pairing.Password;
                    }
                    return new Pairing
                    {
                        InitiatorId = state.Pairing.InitiatorId,
                        InitiandId = state.Pairing.InitiandId,
                        Password = asInitiator && state.InitiatorHadPassword ? null : state.Pairing.Password
                    };
                case "commit":
                    if (asInitiator) state.Status.CommittedByInitiator = true;
                    else state.Status.CommittedByInitiand = true;
                    return null;
                case "status":
                    return state.Status;
            }
            throw new Refused(HttpStatusCode.NotFound, "Unknown pairing call.");
        }

        private int RequestTan(Guid initiatorId)
        {
            if (initiatorId == Guid.Empty)
                initiatorId = Guid.NewGuid();
            var state = new PairingState { InitiatorHadPassword = _passwords.ContainsKey(initiatorId) };
            if (!state.InitiatorHadPassword)
                _passwords[initiatorId] = NewPassword();
            state.Pairing = new Pairing { InitiatorId = initiatorId, InitiandId = Guid.NewGuid(), Password = _passwords[initiatorId] };

            int tan;
            do tan = _random.Next(100000, 1000000); while (_pairings.ContainsKey(tan));
            _pairings[tan] = state;
            return tan;
        }

        private string NewPassword()
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            var password = new StringBuilder();
            for (int i = 0; i < 16; i++)
                password.Append(chars[_random.Next(chars.Length)]);
            return password.ToString();
        }
        #endregion

        #region Content (only for a paired device with its password)
        private object ContentCall(HttpListenerRequest request, string[] path, string body)
        {
            if (path[0] != "content")
                throw new Refused(HttpStatusCode.NotFound, "Unknown call.");
            Guid sender = Authenticate(request.Headers["Authorization"]);
            string channel = request.Headers["X-Channel"] ?? "";
            Guid receiver = Guid.Parse(request.Headers["X-Receiver"]);
            var mine = _queue.Where(q => q.Element.ReceiverId == receiver && q.Channel == channel);

            if (path.Length == 1)
                return mine.Select(q => q.Element).ToList();
            if (path.Length == 2 && request.HttpMethod == "POST")
            {
                string content = JsonConvert.DeserializeObject<string>(body);
                _queue.Add(new QueuedContent
                {
                    Channel = channel,
                    Content = content,
                    Element = new DataQueueElement
                    {
                        SenderId = sender,
                        ReceiverId = receiver,
                        ChecksumMD5 = Md5(content),
                        ContentId = path[1],
                        Identifier = Guid.NewGuid().ToString(),
                        Created = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds
                    }
                });
                return null;
            }

            var element = path.Length >= 3 ? mine.FirstOrDefault(q => q.Element.ContentId == path[1] && q.Element.ChecksumMD5 == path[2]) : null;
            if (element == null)
                throw new Refused(HttpStatusCode.NotFound, "Unknown element.");
            if (path.Length == 3)
                return element.Content;
            if (path.Length == 4 && path[3] == "status")
            {
                if (JsonConvert.DeserializeObject<ContentStatus>(body) == ContentStatus.DOWNLOADED)
                    _queue.Remove(element);
                return null;
            }
            throw new Refused(HttpStatusCode.NotFound, "Unknown call.");
        }

        private Guid Authenticate(string authorization)
        {
            if (authorization != null && authorization.StartsWith("Basic "))
            {
                string[] user = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
                Guid id;
                string password;
                if (Guid.TryParse(user[0], out id) && _passwords.TryGetValue(id, out password) && password == user[1])
                    return id;
            }
            throw new Refused(HttpStatusCode.Unauthorized, "Not a paired device or wrong password.");
        }

        private static string Md5(string content)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(content)).Select(b => b.ToString("x2")));
        }
        #endregion
    }
}
