/*
 * Checks that clsEmail mails a notice with two attached files. It does this by running an SMTP
 * conversation against a listener on loopback port 587 in a background thread. The test makes a
 * throwaway self-signed certificate with openssl, packs it into a PFX file and hands it to Recibe,
 * which upgrades the connection to TLS when the client asks for STARTTLS. The session user and
 * password are set on secion before sending. Once the thread ends, the text Recibe collected after
 * DATA is checked for the subject and both file names.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class CorreoTests : DbTest
    {
        /// <summary>
        /// A small SMTP listener on 127.0.0.1:587 with STARTTLS and AUTH LOGIN, as the mail server
        /// clsEmail talks to: it keeps what the client sends after DATA.
        /// </summary>
        static string Recibe(X509Certificate2 certificado, TcpListener escucha)
        {
            // Serves exactly one client: the first accepted connection is the whole conversation,
            // and the listener is never asked again.
            using (TcpClient c = escucha.AcceptTcpClient())
            {
                Stream s = c.GetStream();
                var r = new StreamReader(s, Encoding.ASCII);
                var w = new StreamWriter(s, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                w.WriteLine("220 localhost ESMTP");
                var datos = new StringBuilder();
                // Reads one command per line until the client closes the stream or sends QUIT, and
                // answers each with the reply code the client waits for next.
                for (string l; (l = r.ReadLine()) != null;)
                {
                    string cmd = l.ToUpperInvariant();
                    // EHLO offers STARTTLS on the plain stream and offers AUTH only once the
                    // stream is an SslStream, so the client must upgrade before it can log in.
                    if (cmd.StartsWith("EHLO")) w.WriteLine(s is SslStream ? "250-localhost\r\n250 AUTH LOGIN PLAIN" : "250-localhost\r\n250 STARTTLS");
                    else if (cmd == "STARTTLS")
                    {
                        w.WriteLine("220 listo");
                        // After the 220 reply the same socket stream is wrapped in TLS. The reader
                        // and writer are rebuilt on the encrypted stream because the old ones
                        // still point at the plain stream.
                        var ssl = new SslStream(s);
                        ssl.AuthenticateAsServer(certificado);
                        s = ssl;
                        r = new StreamReader(s, Encoding.ASCII);
                        w = new StreamWriter(s, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    }
                    else if (cmd.StartsWith("AUTH LOGIN")) { w.WriteLine("334 VXNlcm5hbWU6"); r.ReadLine(); w.WriteLine("334 UGFzc3dvcmQ6"); r.ReadLine(); w.WriteLine("235 ok"); }
                    else if (cmd.StartsWith("AUTH PLAIN")) w.WriteLine("235 ok");
                    else if (cmd == "DATA")
                    {
                        w.WriteLine("354 adelante");
                        // Keeps message lines until the lone dot that ends DATA; the dot itself is
                        // not stored, and lines are kept exactly as sent.
                        for (string d; (d = r.ReadLine()) != null && d != ".";) datos.AppendLine(d);
                        w.WriteLine("250 recibido");
                    }
                    else if (cmd == "QUIT") { w.WriteLine("221 adios"); break; }
                    else w.WriteLine("250 ok");
                }
                // A client that quits without ever sending DATA yields an empty string, not null.
                return datos.ToString();
            }
        }

        [Fact]
        public void A_notice_is_mailed_with_its_two_attachments()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -keyout k.pem -out c.pem") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            // Packs that key and certificate into c.pfx under the password clave, which the
            // X509Certificate2 constructor below must repeat to open it.
            Process.Start(new ProcessStartInfo("openssl", "pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -out c.pfx -inkey k.pem -in c.pem -passout pass:clave") { WorkingDirectory = dir, UseShellExecute = false }).WaitForExit();
            var certificado = new X509Certificate2(Path.Combine(dir, "c.pfx"), "clave");
            // The attachments only need to exist as files; their content is plain text under .jpg
            // names.
            File.WriteAllText(Path.Combine(dir, "rostro.jpg"), "rostro");
            File.WriteAllText(Path.Combine(dir, "placa.jpg"), "placa");

            var escucha = new TcpListener(IPAddress.Loopback, 587);
            escucha.Start();
            string recibido = null;
            // The listener runs on its own thread because envia blocks until each server reply
            // arrives. The collected text comes back through the captured variable.
            var hilo = new Thread(() => recibido = Recibe(certificado, escucha));
            hilo.Start();
            // The test trusts its own listener's certificate.
            ServicePointManager.ServerCertificateValidationCallback = (a, b, c, d) => true;
            secion.emu = "caseta.norte";
            secion.empw = "secreta";
            new clsEmail().envia("residente@correo.mx", "Visita", "Llego su visita", Path.Combine(dir, "rostro.jpg"), Path.Combine(dir, "placa.jpg"));
            // Waits at most ten seconds; if the conversation stalls, recibido is still null and
            // the first assertion fails.
            hilo.Join(10000);
            // Stopping the listener frees port 587 for any later test that opens it.
            escucha.Stop();
            ServicePointManager.ServerCertificateValidationCallback = null;
            Assert.NotNull(recibido);
            Assert.Contains("Subject: Visita", recibido);
            Assert.Contains("rostro.jpg", recibido);
            Assert.Contains("placa.jpg", recibido);
        }
    }
}
