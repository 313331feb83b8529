// Stands in for the EvdaLor backend: the web server. It listens on 127.0.0.1, hands each POST to
// /api/ to the project's own ServerApi.Processor over TJSONProtocol (so the wire form is the app's
// own) and serves the placeholder images under /images/public/ and /images/private/.
// Start it with BackendServer.Start(port) (port 0 takes a free one); each instance has its own store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EvdaLor.API;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvdaLor.Server
{
    public sealed class BackendServer : IDisposable
    {
        public const int DefaultPort = 5180;

        private readonly object gate = new object();
        private readonly WebApplication app;
        private readonly BackendApi api;
        private readonly ServerApi.Processor processor;

        /// <summary>The in-memory data. Read it through Read, which holds the server's lock.</summary>
        public Store Store { get; }
        public int Port { get; }
        /// <summary>http://127.0.0.1:port/</summary>
        public string BaseUrl { get; }
        /// <summary>The address the app's client posts to (Config.ApiPath): http://127.0.0.1:port/api/</summary>
        public string ApiUrl => BaseUrl + "api/";
        public string PublicImagesBaseUrl => BaseUrl + "images/public/";
        public string PrivateImagesBaseUrl => BaseUrl + "images/private/";

        /// <summary>Starts a server on 127.0.0.1 at the port (0: a free one), seeded from catalog.json
        /// beside the program or the catalogue file given. Dispose stops it.</summary>
        public static BackendServer Start(int port = 0, string catalogPath = null) => new BackendServer(port, catalogPath);

        private BackendServer(int port, string catalogPath)
        {
            Store = new Store(Catalog.Load(catalogPath ?? DefaultCatalogPath()));
            api = new BackendApi(Store);
            processor = new ServerApi.Processor(api);

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(BackendServer).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory,
                Args = Array.Empty<string>(),
            });
            builder.Logging.ClearProviders();
            // No console lifetime: started inside a test, the server must not take over Ctrl+C or
            // wait on process exit. Program handles the signals itself.
            builder.Services.AddSingleton<IHostLifetime, EmbeddedLifetime>();
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port));
            app = builder.Build();
            app.MapPost("/api/{**rest}", ServeApiAsync);
            app.MapGet("/images/{**path}", ServeImage);
            app.StartAsync().GetAwaiter().GetResult();

            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
            BaseUrl = $"http://127.0.0.1:{Port}/";
            api.PublicImagesBaseUrl = PublicImagesBaseUrl;
            api.PrivateImagesBaseUrl = PrivateImagesBaseUrl;
        }

        private static string DefaultCatalogPath()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "catalog.json");
            if (File.Exists(path))
                return path;
            return Path.Combine(Path.GetDirectoryName(typeof(BackendServer).Assembly.Location) ?? "", "catalog.json");
        }

        /// <summary>Reads (or changes) the store under the server's lock, e.g. the mailed recovery codes.</summary>
        public T Read<T>(Func<Store, T> read)
        {
            lock (gate)
                return read(Store);
        }

        /// <summary>The mails sent so far (password recovery codes), newest last.</summary>
        public IReadOnlyList<MailRecord> Mails => Read(store => store.Outbox.ToList());

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }

        private sealed class EmbeddedLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        }

        #region /api/

        private async Task ServeApiAsync(HttpContext context)
        {
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                await context.Request.Body.CopyToAsync(buffer);
                body = buffer.ToArray();
            }
            var reply = Serve(body, context.Request.Headers["X-BC-ACCESS-TOKEN"].ToString());
            if (reply == null)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }
            context.Response.ContentType = "application/x-thrift";
            await context.Response.Body.WriteAsync(reply, 0, reply.Length);
        }

        /// <summary>One Thrift call: the request message in, the reply message out (null if it can't be read).</summary>
        public byte[] Serve(byte[] request, string accessHeader)
        {
            lock (gate)
            {
                api.HeaderSession = string.IsNullOrEmpty(accessHeader) ? null : accessHeader;
                try
                {
                    var output = new TMemoryBuffer();
                    return processor.Process(new TJSONProtocol(new TMemoryBuffer(request)), new TJSONProtocol(output)) ? output.GetBuffer() : null;
                }
                catch (Exception ex)
                {
                    // Whatever the Processor lets through (a bad request, or a fault here) goes back as
                    // Thrift's application exception, so the client fails instead of waiting.
                    Console.Error.WriteLine($"[api] {ex.GetType().Name}: {ex.Message}");
                    return ErrorReply(request, ex);
                }
                finally
                {
                    api.HeaderSession = null;
                }
            }
        }

        private static byte[] ErrorReply(byte[] request, Exception ex)
        {
            TMessage call;
            try
            {
                call = new TJSONProtocol(new TMemoryBuffer(request)).ReadMessageBegin();
            }
            catch (Exception)
            {
                return null;
            }
            var output = new TMemoryBuffer();
            var protocol = new TJSONProtocol(output);
            var type = ex is TProtocolException ? TApplicationException.ExceptionType.ProtocolError : TApplicationException.ExceptionType.InternalError;
            protocol.WriteMessageBegin(new TMessage(call.Name, TMessageType.Exception, call.SeqID));
            new TApplicationException(type, ex.Message).Write(protocol);
            protocol.WriteMessageEnd();
            protocol.Transport.Flush();
            return output.GetBuffer();
        }

        #endregion

        #region /images/

        private static readonly Regex avatarPath = new Regex(@"^avatars/(\d+)/(original|small)\.png$");
        private static readonly Regex pagePath = new Regex(@"^singles/(\d+)/pages/(\d+)\.png$");

        /// <summary>Public images need nothing; a comic page needs the X-BC-ACCESS-TOKEN header of a
        /// user (access token or session id) who owns the single.</summary>
        private IResult ServeImage(HttpContext context, string path)
        {
            path = path ?? "";
            var access = context.Request.Headers["X-BC-ACCESS-TOKEN"].ToString();
            lock (gate)
            {
                if (path.StartsWith("public/"))
                    return PublicImage(path.Substring("public/".Length));
                if (path.StartsWith("private/"))
                    return PrivateImage(path.Substring("private/".Length), access);
                return Results.NotFound();
            }
        }

        private IResult PublicImage(string path)
        {
            var avatar = avatarPath.Match(path);
            if (avatar.Success)
            {
                if (!Store.Users.TryGetValue(int.Parse(avatar.Groups[1].Value), out var user) || (user.Avatar == null && !user.SocialAvatar))
                    return Results.NotFound();
                return user.Avatar != null ? Results.Bytes(user.Avatar, ContentType(user.Avatar)) : Placeholder(path);
            }
            return Store.PublicImages.Contains(path) ? Placeholder(path) : Results.NotFound();
        }

        private IResult PrivateImage(string path, string access)
        {
            var page = pagePath.Match(path);
            if (!page.Success || !Store.Singles.TryGetValue(int.Parse(page.Groups[1].Value), out var single))
                return Results.NotFound();
            var number = int.Parse(page.Groups[2].Value);
            if (number < 1 || number > single.Pages.Count)
                return Results.NotFound();
            var user = UserOf(access);
            if (user == null || !Store.Owns(user, single.Id))
                return Results.StatusCode(StatusCodes.Status403Forbidden);
            return Placeholder(path);
        }

        private UserRecord UserOf(string access)
        {
            if (string.IsNullOrEmpty(access))
                return null;
            int? userId = null;
            if (Store.Tokens.TryGetValue(access, out var token) && token.Revoked == Revocation.None)
                userId = token.UserId;
            else if (Store.Sessions.TryGetValue(access, out var session) && session.UserId.HasValue
                     && (session.Token == null || (Store.Tokens.TryGetValue(session.Token, out var sessionToken) && sessionToken.Revoked == Revocation.None)))
                userId = session.UserId;
            return userId.HasValue ? Store.Users[userId.Value] : null;
        }

        private static IResult Placeholder(string path)
        {
            var (width, height) = Png.SizeFor(path);
            return Results.Bytes(Png.Blank(width, height), "image/png");
        }

        private static string ContentType(byte[] image) =>
            image[0] == 0x89 ? "image/png" : image[0] == 0xFF ? "image/jpeg" : image[0] == (byte)'G' ? "image/gif" : "application/octet-stream";

        #endregion
    }
}
