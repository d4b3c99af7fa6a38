/*
 * Stand-in for the game's ad server: listens on 127.0.0.1 at the port given as its argument and
 * answers each GET with the file of its folder named by the path's last segment (DownEvent, the
 * advert list; icon.png and pic4.png, blank placeholders), 404 otherwise. The request line may
 * hold a whole URL, as it does when the game reaches this server as its HTTP proxy.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("ad server on 127.0.0.1:" + args[0]);
        while (true)
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var request = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                var parts = request.Split(' ');
                var target = parts.Length > 1 ? parts[1].Split('?')[0] : "";
                var file = Path.Combine(AppContext.BaseDirectory, target.Substring(target.LastIndexOf('/') + 1));
                bool found = parts[0] == "GET" && target.Length > 0 && File.Exists(file);
                var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                var head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                stream.Write(body);
                Console.WriteLine(request + " -> " + (found ? "200" : "404"));
            }
        }
    }
}
