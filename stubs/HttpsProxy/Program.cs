// Stand-in for the two HTTPS services the programs post to, which cannot be had on these machines:
// the TPro3 web service (002, 005 through 004) and the payments gateway (003). It is an HTTPS
// proxy on 127.0.0.1: a program reaches it with HTTPS_PROXY=http://127.0.0.1:<port> and trusts its
// test certificate authority with SSL_CERT_FILE=<the CA's PEM>. It answers CONNECT for any host,
// ends TLS with a certificate it signs for that host, and serves the request by its path:
// /xml is the TPro3 stand-in (TPro3StandIn), /cgi-bin/postAuth.pl and /cgi-bin/posttest.pl the
// gateway stand-in (Gateway); anything else is 404.
//
//   dotnet HttpsProxy.dll --port 8443 --ca <pem file to write> --data <TPro3 data folder>
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace HttpsProxy
{
    static class Program
    {
        static X509Certificate2 authority;
        static readonly ConcurrentDictionary<string, X509Certificate2> certificates = new ConcurrentDictionary<string, X509Certificate2>();
        static TPro3StandIn tpro3;

        static void Main(string[] args)
        {
            int port = 8443;
            string caFile = "proxy-ca.pem", data = "tpro3data";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--ca") caFile = args[i + 1];
                else if (args[i] == "--data") data = args[i + 1];
            }
            authority = CreateAuthority();
            File.WriteAllText(caFile, authority.ExportCertificatePem());
            tpro3 = new TPro3StandIn(Path.GetFullPath(data));
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"HTTPS proxy stand-in listening on 127.0.0.1:{port}, CA in {Path.GetFullPath(caFile)}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                _ = Task.Run(() => Serve(client));
            }
        }

        static X509Certificate2 CreateAuthority()
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=Contoso stand-in test CA", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        }

        static X509Certificate2 CertificateFor(string host) => certificates.GetOrAdd(host, h =>
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + h, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            if (IPAddress.TryParse(h, out var address)) names.AddIpAddress(address); else names.AddDnsName(h);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(authority, true, false));
            using var signed = request.Create(authority, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30), RandomNumberGenerator.GetBytes(16));
            using var withKey = signed.CopyWithPrivateKey(key);
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pfx), null);
        });

        static async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var network = client.GetStream();
                    var (line, _) = await ReadHead(network);
                    var parts = line.Split(' ');
                    if (parts.Length < 2 || parts[0] != "CONNECT")
                    {
                        await network.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 405 Method Not Allowed\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                        return;
                    }
                    string host = parts[1].Substring(0, parts[1].LastIndexOf(':'));
                    await network.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                    using var tls = new SslStream(network);
                    await tls.AuthenticateAsServerAsync(new SslServerAuthenticationOptions { ServerCertificate = CertificateFor(host) });

                    var (requestLine, headers) = await ReadHead(tls);
                    if (headers.TryGetValue("Expect", out var expect) && expect.Contains("100-continue", StringComparison.OrdinalIgnoreCase))
                    {
                        await tls.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    }
                    var body = new byte[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
                    await tls.ReadExactlyAsync(body);
                    string path = requestLine.Split(' ')[1];
                    string text = Encoding.UTF8.GetString(body);

                    string status = "200 OK", type = "text/plain; charset=utf-8", reply;
                    if (path == "/xml") { reply = tpro3.Handle(text); type = "text/xml; charset=utf-8"; }
                    else if (path == "/cgi-bin/postAuth.pl" || path == "/cgi-bin/posttest.pl") { reply = Gateway.Handle(host, path, text); }
                    else { status = "404 Not Found"; reply = "Not found: " + path; }

                    var bytes = Encoding.UTF8.GetBytes(reply);
                    await tls.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: {type}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
                    await tls.WriteAsync(bytes);
                    await tls.FlushAsync();
                }
                catch (Exception e) when (e is IOException || e is System.Security.Authentication.AuthenticationException || e is SocketException)
                {
                    Console.Error.WriteLine("connection ended: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Reads an HTTP request line and its headers, up to the blank line.
        /// </summary>
        static async Task<(string, Dictionary<string, string>)> ReadHead(Stream stream)
        {
            var head = new List<byte>();
            var one = new byte[1];
            while (!(head.Count >= 4 && head[^4] == '\r' && head[^3] == '\n' && head[^2] == '\r' && head[^1] == '\n'))
            {
                if (await stream.ReadAsync(one) == 0) throw new IOException("connection closed before the request ended");
                head.Add(one[0]);
            }
            var lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var header in lines.Skip(1))
            {
                int colon = header.IndexOf(':');
                if (colon > 0) headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }
            return (lines[0], headers);
        }
    }

    /// <summary>
    /// Payments gateway stand-in: the gateway's own answers are not known here, so it answers, as
    /// plain text, which address was posted to and the name=value pairs it decoded from the form
    /// post, one a line. A form of one empty piece (nothing posted) gives no line.
    /// </summary>
    static class Gateway
    {
        public static string Handle(string host, string path, string form)
        {
            var reply = new StringBuilder();
            reply.Append("posted to https://").Append(host).Append(path)
                 .Append(path.EndsWith("posttest.pl") ? " (test)" : " (live)").Append('\n');
            // Every '&'-separated piece is a line, so an empty piece (a trailing '&') shows as an empty line.
            foreach (var pair in form.Length == 0 ? Array.Empty<string>() : form.Split('&'))
            {
                int equals = pair.IndexOf('=');
                reply.Append(equals < 0 ? WebUtility.UrlDecode(pair)
                    : WebUtility.UrlDecode(pair.Substring(0, equals)) + "=" + WebUtility.UrlDecode(pair.Substring(equals + 1))).Append('\n');
            }
            return reply.ToString();
        }
    }
}
