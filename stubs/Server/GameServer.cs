// Game server stand-in (the game's own server is not rebuilt): listens on 127.0.0.1, keeps users in memory.
// Each endpoint is one method marked [Endpoint("name")] (see IntroEndpoints.cs); the routes are found by that mark.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

// Marks a GameServer method as the answer to API_ADDR + name.
[AttributeUsage(AttributeTargets.Method)]
public class EndpointAttribute : Attribute
{
	public readonly string name;
	public EndpointAttribute(string name) { this.name = name; }
}

// The fields of one call: the query and the url-encoded form together; a missing field reads "".
public class Request
{
	public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
	public string this[string key] { get { string v; return fields.TryGetValue(key, out v) && v != null ? v : ""; } }
	public bool Has(string key) { return fields.ContainsKey(key); }
}

public partial class GameServer : IDisposable
{
	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	readonly Dictionary<string, Func<Request, Dictionary<string, object>>> routes = new Dictionary<string, Func<Request, Dictionary<string, object>>>();
	readonly object stateLock = new object();
	WebApplication app;

	public Catalog catalog;
	public int Port { get; private set; }
	public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
	// One line per call when set (the program sets it to the console).
	public TextWriter Log;

	// Starts on 127.0.0.1:port (0 = a free port) with catalog.json next to this assembly unless a path is given.
	public static GameServer Start(int port, string catalogPath = null)
	{
		GameServer server = new GameServer();
		server.catalog = Catalog.Load(catalogPath ?? Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "catalog.json"));
		foreach (MethodInfo m in typeof(GameServer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			EndpointAttribute e = m.GetCustomAttribute<EndpointAttribute>();
			if (e != null) server.routes[e.name] = (Func<Request, Dictionary<string, object>>)m.CreateDelegate(typeof(Func<Request, Dictionary<string, object>>), server);
		}

		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.ClearProviders();
		builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
		server.app = builder.Build();
		server.app.Map("/{name}", (Func<HttpContext, string, Task>)server.Handle);
		server.app.StartAsync().GetAwaiter().GetResult();
		server.Port = new Uri(server.app.Urls.First()).Port;
		return server;
	}

	public IEnumerable<string> Endpoints { get { return routes.Keys; } }
	// Cancelled when the server is asked to stop (Ctrl+C or SIGTERM reach it through the host).
	public CancellationToken Stopping { get { return app.Lifetime.ApplicationStopping; } }

	async Task Handle(HttpContext context, string name)
	{
		Func<Request, Dictionary<string, object>> endpoint;
		if (!routes.TryGetValue(name, out endpoint))
		{
			context.Response.StatusCode = 404;
			Log?.WriteLine(context.Request.Method + " " + name + " -> 404");
			return;
		}
		Request request = new Request();
		foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> q in context.Request.Query) request.fields[q.Key] = q.Value.ToString();
		if (context.Request.HasFormContentType)
		{
			IFormCollection form = await context.Request.ReadFormAsync();
			foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> f in form) request.fields[f.Key] = f.Value.ToString();
		}
		Dictionary<string, object> answer;
		lock (stateLock) answer = endpoint(request);
		string text = JsonSerializer.Serialize(answer, jsonOptions);
		Log?.WriteLine(context.Request.Method + " " + name + " " + string.Join("&", request.fields.Select(f => f.Key + "=" + (f.Key == "pw" ? "***" : f.Value))) + " -> " + ErrorCode(answer));
		context.Response.ContentType = "application/json; charset=utf-8";
		await context.Response.WriteAsync(text);
	}

	static string ErrorCode(Dictionary<string, object> answer)
	{
		object error;
		return answer.TryGetValue("error", out error) && error is Dictionary<string, object> e ? (string)e["error_code"] : "";
	}

	// {"error": {"error_code": code}}, the frame of every answer; more keys go in beside or inside it.
	public static Dictionary<string, object> Answer(string code)
	{
		return new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "error_code", code } } } };
	}

	public void Stop()
	{
		if (app == null) return;
		app.StopAsync().GetAwaiter().GetResult();
		((IDisposable)app).Dispose();
		app = null;
	}

	public void Dispose() { Stop(); }
}
