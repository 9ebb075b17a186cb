// Stand-in for the course's web API, which cannot be had.
// The media the app downloads (images, game resources, audio, video) are blank placeholders:
// a 1x1 PNG, a 1x1 JPEG, a short tone as WAV (also for a dialogue's line audio), or a few zero bytes,
// by the file's extension.
using System;
using System.IO;

namespace StubServer
{
    public partial class ApiServer
    {
        static readonly string[] pastasDeMidia = { "images", "videos", "zoeGamesResources", "ixnenoGamesResources", "dorreDorResources" };

        public static readonly byte[] PngVazio = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGP4//8/AwAI/AL+p5qgoAAAAABJRU5ErkJggg==");

        public static readonly byte[] JpgVazio = Convert.FromBase64String(
            "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEB" +
            "AQEBAQEBAQEBAQEBAQEBAQH/wAALCAABAAEBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAACv/EABQQAQAAAAAAAAAAAAAAAAAA" +
            "AAD/2gAIAQEAAD8Afw//2Q==");

        // WAV de 16 bits, mono, 8 kHz: um tom de 440 Hz com a duracao pedida
        public static byte[] Tom(float segundos)
        {
            int amostras = (int)(8000 * segundos);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write("RIFF".ToCharArray()); w.Write(36 + amostras * 2); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(amostras * 2);
            for (int i = 0; i < amostras; i++)
                w.Write((short)(Math.Sin(2 * Math.PI * 440 * i / 8000.0) * 8000));
            w.Flush();
            return ms.ToArray();
        }

        static Resposta Midia(Received q)
        {
            string[] partes = q.Path.Trim('/').Split('/');
            if (q.Method != "GET" || partes.Length < 2 || partes[partes.Length - 1] == "")
                return null;
            if (Array.FindIndex(pastasDeMidia, p => string.Equals(p, partes[0], StringComparison.OrdinalIgnoreCase)) < 0)
                return null;

            Resposta r = new Resposta();
            r.status = 200;
            switch (Path.GetExtension(q.Path).ToLowerInvariant())
            {
                case ".png": r.tipo = "image/png"; r.corpo = PngVazio; break;
                case ".jpg":
                case ".jpeg": r.tipo = "image/jpeg"; r.corpo = JpgVazio; break;
                case ".mp3": r.tipo = "audio/mpeg"; r.corpo = partes[1] == "audios" ? Tom(1f) : new byte[8]; break; // as falas de um dialogo viram AudioClip
                case ".wav": r.tipo = "audio/wav"; r.corpo = Tom(0.5f); break;
                case ".mp4":
                case ".m4v": r.tipo = "video/mp4"; r.corpo = new byte[8]; break;
                default: r.tipo = "application/octet-stream"; r.corpo = new byte[8]; break;
            }
            return r;
        }
    }
}
