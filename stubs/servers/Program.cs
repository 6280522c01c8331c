// supportServers: stands in for the two servers of the program's maker that the code names and
// that do not exist here:
//   - the update web server http://updates.example/ (UpdateDialog.cs and the update check in
//     MainForm.Help.cs): "version.php" answers the FileList of all files in the update folder,
//     "pub/CDC2009/<file>" the files themselves (UpdateServer.cs);
//   - the support mail server mail.support-desk.example (ExceptionDialog.cs, the bug report in
//     MainForm.Help.cs): an SMTP server that keeps every mail it receives (MailServer.cs).
// Both listen on 127.0.0.1; runs here map the two host names to 127.0.0.1 in /etc/hosts.
//
// Usage: supportServers.exe [--web FOLDER] [--mail FOLDER]
//   --web FOLDER   serve the files in FOLDER as the update server (port 80)
//   --mail FOLDER  receive mails into FOLDER, one .eml file each (port 25)
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TELDAFEN.CarDiagnosticCenter.SupportServers
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string webFolder = null;
            string mailFolder = null;
            int webPort = 80;
            int mailPort = 25;

            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (value == null)
                {
                    return Usage("missing value after " + args[i]);
                }
                switch (args[i])
                {
                    case "--web":
                        webFolder = value;
                        break;
                    case "--mail":
                        mailFolder = value;
                        break;
                    default:
                        return Usage("unknown argument: " + args[i]);
                }
                i++;
            }
            if (webFolder == null && mailFolder == null)
            {
                return Usage("nothing to serve");
            }

            try
            {
                if (webFolder != null)
                {
                    Serve(new TcpListener(IPAddress.Loopback, webPort), new UpdateServer(webFolder).Handle);
                    Console.WriteLine("supportServers: update server on 127.0.0.1:{0} serves {1}", webPort, webFolder);
                }
                if (mailFolder != null)
                {
                    Serve(new TcpListener(IPAddress.Loopback, mailPort), new MailServer(mailFolder).Handle);
                    Console.WriteLine("supportServers: mail server on 127.0.0.1:{0} keeps mails in {1}", mailPort, mailFolder);
                }
            }
            catch (SocketException ex)
            {
                Console.WriteLine("supportServers: cannot listen: " + ex.Message);
                return 1;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Starts listening and answers every connection on a thread of its own.</summary>
        private static void Serve(TcpListener listener, Action<TcpClient> handle)
        {
            listener.Start();
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        using (client)
                        {
                            try
                            {
                                handle(client);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("supportServers: connection ended: " + ex.Message);
                            }
                        }
                    });
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        private static int Usage(string error)
        {
            Console.WriteLine("supportServers: " + error);
            Console.WriteLine("usage: supportServers.exe [--web FOLDER] [--mail FOLDER]");
            return 2;
        }
    }
}
