// Stand-in for the course's web API, which cannot be had.
// Listens on 127.0.0.1 only, reads the form fields, files and the token header of each request, records
// them in Store.Received and hands them to the routes (Rotas.cs) or to the media placeholders (Midia.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace StubServer
{
    public partial class ApiServer : IDisposable
    {
        public Store Store { get; private set; }
        public int Port { get; private set; }
        private WebApplication app;

        public static ApiServer Start(int port = 3337)
        {
            ApiServer server = new ApiServer();
            server.Port = port;
            server.Store = Store.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));

            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.Services.AddSingleton<IHostLifetime, SemConsole>(); // Ctrl+C fica com o processo, nao com o servidor
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
            server.app = builder.Build();
            server.app.Run(server.Atender);
            server.app.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        public void Dispose()
        {
            if (app == null)
                return;
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
            app = null;
        }

        class SemConsole : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) { return Task.CompletedTask; }
            public Task StopAsync(CancellationToken cancellationToken) { return Task.CompletedTask; }
        }

        class Resposta
        {
            public int status;
            public string tipo;
            public byte[] corpo;
        }

        async Task Atender(HttpContext ctx)
        {
            Received pedido = new Received();
            pedido.Method = ctx.Request.Method;
            pedido.Path = ctx.Request.Path.Value ?? "/";
            pedido.Token = ctx.Request.Headers.ContainsKey("token") ? ctx.Request.Headers["token"].ToString() : null;
            if (ctx.Request.HasFormContentType)
            {
                IFormCollection form = await ctx.Request.ReadFormAsync();
                foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> campo in form)
                    pedido.Form[campo.Key] = campo.Value.ToString();
                foreach (IFormFile arquivo in form.Files)
                {
                    MemoryStream ms = new MemoryStream();
                    await arquivo.CopyToAsync(ms);
                    pedido.Files[arquivo.Name] = ms.ToArray();
                }
            }

            Resposta resposta;
            lock (Store)
            {
                try
                {
                    resposta = Rotear(pedido);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is KeyNotFoundException)
                {
                    resposta = Json(400, new { status = 400, message = "Pedido invalido: " + e.Message });
                }
                pedido.Status = resposta.status;
                Store.Received.Add(pedido);
            }

            ctx.Response.StatusCode = resposta.status;
            ctx.Response.ContentType = resposta.tipo;
            ctx.Response.ContentLength = resposta.corpo.Length;
            await ctx.Response.Body.WriteAsync(resposta.corpo, 0, resposta.corpo.Length);
        }

        // "GET api/classes/getStepClass/{}/{}/{}": compara metodo e segmentos; {} captura um segmento
        static bool E(Received pedido, string metodos, string molde, out string[] args)
        {
            args = null;
            if (Array.IndexOf(metodos.Split('|'), pedido.Method.ToUpperInvariant()) < 0)
                return false;
            string[] partes = pedido.Path.Trim('/').Split('/');
            string[] moldes = molde.Split('/');
            if (partes.Length != moldes.Length)
                return false;
            List<string> capturas = new List<string>();
            for (int i = 0; i < partes.Length; i++)
            {
                if (moldes[i] == "{}")
                    capturas.Add(partes[i]);
                else if (!string.Equals(moldes[i], partes[i], StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            args = capturas.ToArray();
            return true;
        }

        static Resposta Json(int status, object corpo)
        {
            Resposta r = new Resposta();
            r.status = status;
            r.tipo = "application/json; charset=utf-8";
            r.corpo = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(corpo, Formatting.None));
            return r;
        }

        static Resposta NaoAchou(string oque)
        {
            return Json(404, new { status = 404, message = "Nao encontrado: " + oque });
        }
    }
}
