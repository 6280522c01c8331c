// Part of supportServers, the stand-in for the maker's servers: the support mail server
// mail.support-desk.example. A plain SMTP server (RFC 5321, no TLS, no authentication) that
// accepts every mail and writes it, with its envelope, to a .eml file in the mail folder and a
// line about it to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TELDAFEN.CarDiagnosticCenter.SupportServers
{
    /// <summary>
    /// Runs one SMTP session per Handle call. MAIL sets the sender and clears the recipients. RCPT
    /// adds recipients, but only after MAIL. DATA reads lines up to a lone dot and removes the
    /// doubled leading dots. Keep then writes the envelope and text to a .eml file named by local
    /// time and a counter, and the envelope is cleared. If the client goes before that dot, nothing
    /// is saved. The counter is shared by all sessions and raised with Interlocked, so concurrent
    /// sessions get distinct numbers.
    /// </summary>
    internal sealed class MailServer
    {
        private const string HostName = "mail.support-desk.example";
        private readonly string folder;
        private int count;

        public MailServer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>Runs one SMTP session until QUIT or until the client goes.</summary>
        public void Handle(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
            writer.NewLine = "\r\n";
            writer.AutoFlush = true;

            string from = null;
            List<string> to = new List<string>();
            writer.WriteLine("220 " + HostName + " ESMTP stand-in ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-" + HostName);
                        writer.WriteLine("250 8BITMIME");
                        break;
                    case "HELO":
                        writer.WriteLine("250 " + HostName);
                        break;
                    case "MAIL":
                        from = Address(line);
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "RCPT":
                        if (from == null)
                        {
                            writer.WriteLine("503 MAIL first");
                            break;
                        }
                        to.Add(Address(line));
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        if (to.Count == 0)
                        {
                            writer.WriteLine("503 RCPT first");
                            break;
                        }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            // A leading dot of a text line was doubled by the sender.
                            data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        }
                        if (line == null)
                        {
                            return;
                        }
                        string file = Keep(from, to, data.ToString());
                        writer.WriteLine("250 OK kept as " + Path.GetFileName(file));
                        from = null;
                        to.Clear();
                        break;
                    case "RSET":
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 " + HostName + " closing");
                        return;
                    default:
                        writer.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }

        /// <summary>The address between the angle brackets of "MAIL FROM:&lt;a&gt;" or "RCPT TO:&lt;a&gt;".</summary>
        private static string Address(string line)
        {
            int start = line.IndexOf('<');
            int end = line.IndexOf('>', start + 1);
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        private string Keep(string from, List<string> to, string data)
        {
            string name = string.Format("{0:yyyyMMdd-HHmmss}-{1}.eml", DateTime.Now, Interlocked.Increment(ref count));
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, "X-Envelope-From: " + from + "\r\nX-Envelope-To: " + string.Join(", ", to) + "\r\n" + data);
            Console.WriteLine("supportServers: mail from {0} to {1} kept as {2}", from, string.Join(", ", to), file);
            return file;
        }
    }
}
