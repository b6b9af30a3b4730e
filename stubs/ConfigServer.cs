// Stands in for the game's config server, which can't be had here: serves the JSON file it holds,
// config.json, at /game/config.php over HTTP on this machine's loopback address.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public class ConfigServer
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly string json = new StreamReader(typeof(ConfigServer).Assembly.GetManifestResourceStream("config.json")).ReadToEnd();

        /// <summary>
        /// Starts serving on a free port.
        /// </summary>
        public ConfigServer()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public string url => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/game/config.php";

        async Task Serve()
        {
            while (true)
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                using NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                bool found = request.Length > 1 && request[1] == "/game/config.php";
                byte[] body = Encoding.UTF8.GetBytes(found ? json : "not found");
                string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                    + "\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
                await stream.WriteAsync(body);
            }
        }
    }
}
