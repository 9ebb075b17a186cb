// Stand-in for the video host that VideoController asks for a video's files, which cannot be had.
// GET {route}/videos/{id} (a step's publish id) answers as the host would, {"files":[{"link":...}]},
// with the link of the video's file: a placeholder served by Midia.cs. The bearer token is not checked.
using System.Linq;

namespace StubServer
{
    public partial class ApiServer
    {
        Resposta HostDeVideo(Received q)
        {
            string[] a;
            if (!E(q, "GET", "videos/{}", out a))
                return null;
            if (!Store.Videos.Any(v => v.publishid == "/videos/" + a[0]))
                return NaoAchou("Video " + a[0]);
            return Json(200, new { files = new[] { new { link = "http://localhost:" + Port + "/videos/files/" + a[0] + ".mp4" } } });
        }
    }
}
