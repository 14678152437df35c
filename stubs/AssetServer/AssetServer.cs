// Stand-in for the game's asset server (http://assets.example/assetdata/): the list of FOLDER/<platform>/ at DownLoad.php?platform=<platform>, and its files at <platform>/<file>.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public sealed class AssetServer : IDisposable
{
    const string ROOT = "/assetdata/";
    const string LIST = ROOT + "DownLoad.php";
    readonly TcpListener mListener;
    readonly string mFolder;

    public int Port { get; }
    public TextWriter Log; // each request's answer is written here when set

    // Serves iFolder on 127.0.0.1:iPort (0 picks a free port) until disposed.
    public static AssetServer Start(int iPort, string iFolder) { return new AssetServer(iPort, iFolder); }

    AssetServer(int iPort, string iFolder)
    {
        mFolder = Path.GetFullPath(iFolder);
        mListener = new TcpListener(IPAddress.Loopback, iPort);
        mListener.Start();
        Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
        Task.Run(Accept);
    }

    public void Dispose() { mListener.Stop(); }

    async Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = await mListener.AcceptTcpClientAsync(); }
            catch (Exception) { return; } // stopped
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient iClient)
    {
        using (iClient)
            try
            {
                NetworkStream stream = iClient.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { } // the headers
                byte[] body = Encoding.UTF8.GetBytes("not found");
                string type = "text/plain";
                int status = request.Length != 3 ? 400 : request[0] != "GET" ? 405 : Answer(request[1], ref body, ref type);
                if (status != 200) body = Encoding.UTF8.GetBytes(Reason(status));
                Log?.WriteLine(status + " " + string.Join(" ", request));
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + Reason(status) + "\r\nContent-Type: " + type
                    + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
            catch (IOException) { }
    }

    // The request target is origin-form (/assetdata/...) or, through a proxy setting, absolute-form (http://assets.example/assetdata/...).
    int Answer(string iTarget, ref byte[] oBody, ref string oType)
    {
        Uri uri;
        if (!iTarget.StartsWith("/")) iTarget = Uri.TryCreate(iTarget, UriKind.Absolute, out uri) ? uri.PathAndQuery : "";
        string[] pathAndQuery = iTarget.Split(new[] { '?' }, 2);
        string path = Uri.UnescapeDataString(pathAndQuery[0]);
        if (path == LIST)
        {
            string platform = (pathAndQuery.Length > 1 ? pathAndQuery[1] : "").Split('&')
                .Where(p => p.StartsWith("platform=")).Select(p => Uri.UnescapeDataString(p.Substring(9))).FirstOrDefault();
            string dir = PlatformFolder(platform);
            if (dir == null) return 404;
            string[] files = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            oBody = JsonSerializer.SerializeToUtf8Bytes(new { version = platform + "_" + Version(dir, files), files });
            oType = "application/json";
            return 200;
        }
        string[] parts = path.StartsWith(ROOT) ? path.Substring(ROOT.Length).Split('/') : new string[0];
        string folder = parts.Length == 2 ? PlatformFolder(parts[0]) : null;
        if (folder == null || !IsName(parts[1]) || !File.Exists(Path.Combine(folder, parts[1]))) return 404;
        oBody = File.ReadAllBytes(Path.Combine(folder, parts[1]));
        oType = parts[1].EndsWith(".png") ? "image/png" : "application/octet-stream";
        return 200;
    }

    string PlatformFolder(string iPlatform)
    {
        return IsName(iPlatform) && Directory.Exists(Path.Combine(mFolder, iPlatform)) ? Path.Combine(mFolder, iPlatform) : null;
    }

    static bool IsName(string iName) { return !string.IsNullOrEmpty(iName) && iName != "." && iName != ".." && Path.GetFileName(iName) == iName; }

    // The version names the set: a hash of the files' names and contents.
    static string Version(string iDir, string[] iFiles)
    {
        using (var sha = SHA256.Create())
        {
            foreach (string f in iFiles)
            {
                byte[] name = Encoding.UTF8.GetBytes(f + "\0"), data = File.ReadAllBytes(Path.Combine(iDir, f));
                sha.TransformBlock(name, 0, name.Length, null, 0);
                sha.TransformBlock(data, 0, data.Length, null, 0);
            }
            sha.TransformFinalBlock(new byte[0], 0, 0);
            return Convert.ToHexString(sha.Hash, 0, 4).ToLowerInvariant();
        }
    }

    static string Reason(int iStatus) { return iStatus == 200 ? "OK" : iStatus == 400 ? "Bad Request" : iStatus == 405 ? "Method Not Allowed" : "Not Found"; }

#if ASSET_SERVER_MAIN
    // dotnet run --project stubs/AssetServer -- PORT [FOLDER]   (FOLDER defaults to the files/ shipped beside it)
    static int Main(string[] iArgs)
    {
        int port;
        if (iArgs.Length < 1 || !int.TryParse(iArgs[0], out port)) { Console.Error.WriteLine("usage: AssetServer PORT [FOLDER]"); return 2; }
        string folder = iArgs.Length > 1 ? iArgs[1] : Path.Combine(AppContext.BaseDirectory, "files");
        using (AssetServer server = Start(port, folder))
        {
            server.Log = Console.Out;
            Console.WriteLine("serving " + server.mFolder + " on 127.0.0.1:" + server.Port + "; run the game with http_proxy=http://127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
        return 0;
    }
#endif
}
