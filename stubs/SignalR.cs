// Stand-in for ASP.NET SignalR 1.x (Microsoft.AspNet.SignalR), which no registry here serves:
// Hub with Clients.All, and MapHubs, which serves ~/signalr/hubs, calls hub methods outside the
// request (no HttpContext.Current, as under SignalR) and hands each page, by plain polling, the
// messages broadcast since its last request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace Microsoft.AspNet.SignalR
{
    /// <summary>
    /// Hubs are served by routing every call through one handler: calls on Clients.All are queued
    /// in a shared static list, hub methods posted by the browser are invoked on a new instance,
    /// and each poll returns the queued entries past the index it sends.
    /// </summary>
    public class Hub
    {
        public Hub()
        {
            // Clients is set here at construction, so a hub made with new still broadcasts; under
            // SignalR, Clients stays unset until the hub pipeline sets it.
            Clients = new HubClients(GetType().Name);
        }

        public HubClients Clients { get; private set; }
    }

    // Clients.All: each method called on it is broadcast, with its arguments, to every page of the hub.
    public class HubClients : DynamicObject
    {
        private readonly string hub;

        public HubClients(string hub)
        {
            this.hub = hub;
        }

        public dynamic All
        {
            get
            {
                return this;
            }
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            HubHandler.Broadcast(hub, binder.Name, args);
            result = null;
            return true;
        }
    }

    public class HubHandler : IRouteHandler, IHttpHandler
    {
        private const string Script = @"(function ($) {
    var url = 'URL', since, hubs = {};
    function poll() {
        return $.getJSON(url + 'poll', { since: since }, function (r) {
            since = r.since;
            $.each(r.messages, function (i, m) {
                var client = hubs[m.hub].client;
                if (client[m.method]) client[m.method].apply(client, m.args);
            });
        }).always(function () { setTimeout(poll, 500); });
    }
    function invoke(hub, method, args) {
        return $.ajax({ url: url + 'send', type: 'POST', contentType: 'application/json',
            data: JSON.stringify({ hub: hub, method: method, args: [].slice.call(args) }) });
    }
    $.connection = { hub: { start: poll } };
";
        private static readonly List<object> messages = new List<object>();
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private static readonly Type[] hubs = typeof(Hub).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Hub))).ToArray();

        public static void Broadcast(string hub, string method, object[] args)
        {
            lock (messages)
            {
                messages.Add(new { hub, method, args });
            }
        }

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public void ProcessRequest(HttpContext context)
        {
            var response = context.Response;
            switch (Path.GetFileName(context.Request.Path))
            {
                case "hubs":
                    response.ContentType = "application/javascript";
                    response.Write(Script.Replace("URL", VirtualPathUtility.ToAbsolute("~/signalr/")));
                    foreach (var hub in hubs)
                    {
                        var methods = hub.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                            .Select(m => CamelCase(m.Name) + ": function () { return invoke('" + hub.Name + "', '" + m.Name + "', arguments); }");
                        response.Write("    $.connection." + CamelCase(hub.Name) + " = hubs." + hub.Name
                            + " = { client: {}, server: { " + string.Join(", ", methods) + " } };\n");
                    }
                    response.Write("})(jQuery);\n");
                    break;

                case "send":
                    try
                    {
                        var call = json.Deserialize<Dictionary<string, object>>(new StreamReader(context.Request.InputStream).ReadToEnd());
                        var args = (IList)call["args"];
                        var type = hubs.First(t => t.Name == (string)call["hub"]);
                        var method = type.GetMethod((string)call["method"]);
                        // The method's return value is dropped and the response stays empty,
                        // unlike SignalR, which hands a return value back to the caller's promise.
                        Task.Run(() => method.Invoke(Activator.CreateInstance(type), method.GetParameters()
                            .Select(p => json.ConvertToType(args[p.Position], p.ParameterType)).ToArray())).GetAwaiter().GetResult();
                    }
                    catch (Exception ex)
                    {
                        response.StatusCode = 500;
                        response.Write(ex.GetBaseException().Message);
                    }
                    break;

                case "poll":
                    response.ContentType = "application/json";
                    lock (messages)
                    {
                        int since;
                        if (!int.TryParse(context.Request.QueryString["since"], out since))
                        {
                            since = messages.Count;
                        }
                        response.Write(json.Serialize(new { since = messages.Count, messages = messages.Skip(since).ToList() }));
                    }
                    break;

                default:
                    response.StatusCode = 404;
                    break;
            }
        }

        private static string CamelCase(string name)
        {
            return char.ToLowerInvariant(name[0]) + name.Substring(1);
        }
    }
}

namespace System.Web.Routing
{
    public static class HubRouteExtensions
    {
        public static void MapHubs(this RouteCollection routes)
        {
            routes.Add(new Route("signalr/{action}", new Microsoft.AspNet.SignalR.HubHandler()));
        }
    }
}
