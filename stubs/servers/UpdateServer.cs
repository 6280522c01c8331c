// Part of supportServers, the stand-in for the maker's servers: the update web server
// http://updates.example/. It answers GET and HEAD for
//   /version.php          the FileList that UpdateDialog parses: one <FileList>name</FileList>
//                         element per file of the update folder (subfolders as "dir/name");
//   /pub/CDC2009/<name>   that file, with its time of last change as Last-Modified.
// The list is computed from the folder on every request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Text;

namespace TELDAFEN.CarDiagnosticCenter.SupportServers
{
    internal sealed class UpdateServer
    {
        private const string FilePrefix = "/pub/CDC2009/";
        private readonly string root;

        public UpdateServer(string folder)
        {
            root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        /// <summary>Answers one HTTP request and closes the connection.</summary>
        public void Handle(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
            string line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                // The headers are not needed.
            }
            if (request.Length < 2 || (request[0] != "GET" && request[0] != "HEAD"))
            {
                Answer(stream, "405 Method Not Allowed", "text/plain", Encoding.ASCII.GetBytes("GET or HEAD only\n"), null, false);
                return;
            }
            string path = Uri.UnescapeDataString(request[1].Split('?')[0]);
            bool head = request[0] == "HEAD";
            Console.WriteLine("supportServers: {0} {1}", request[0], path);

            if (path == "/version.php")
            {
                StringBuilder list = new StringBuilder();
                foreach (string name in ListFiles())
                {
                    list.AppendFormat("<FileList>{0}</FileList>\n", SecurityElement.Escape(name));
                }
                Answer(stream, "200 OK", "text/xml", Encoding.UTF8.GetBytes(list.ToString()), null, head);
                return;
            }
            if (path.StartsWith(FilePrefix, StringComparison.Ordinal))
            {
                string file = Path.GetFullPath(Path.Combine(root, path.Substring(FilePrefix.Length)));
                if (file.StartsWith(root, StringComparison.Ordinal) && File.Exists(file))
                {
                    Answer(stream, "200 OK", "application/octet-stream", File.ReadAllBytes(file), File.GetLastWriteTimeUtc(file), head);
                    return;
                }
            }
            Answer(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found\n"), null, head);
        }

        /// <summary>The files of the update folder, as paths relative to it with '/' between folders.</summary>
        private List<string> ListFiles()
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                names.Add(file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'));
            }
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        private static void Answer(Stream stream, string status, string type, byte[] body, DateTime? lastModified, bool head)
        {
            StringBuilder header = new StringBuilder();
            header.Append("HTTP/1.1 ").Append(status).Append("\r\n");
            header.Append("Content-Type: ").Append(type).Append("\r\n");
            header.Append("Content-Length: ").Append(body.Length).Append("\r\n");
            if (lastModified.HasValue)
            {
                header.Append("Last-Modified: ").Append(lastModified.Value.ToString("R", CultureInfo.InvariantCulture)).Append("\r\n");
            }
            header.Append("Connection: close\r\n\r\n");
            byte[] bytes = Encoding.ASCII.GetBytes(header.ToString());
            stream.Write(bytes, 0, bytes.Length);
            if (!head)
            {
                stream.Write(body, 0, body.Length);
            }
            stream.Flush();
        }
    }
}
