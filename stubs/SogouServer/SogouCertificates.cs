// Stand-in for Sogou's servers, written for TelteTor: the certificate of its HTTPS side.
//
// The program's https requests (https://auth.p4p.sogou.com) go through the proxy front (SogouProxy.cs) as
// CONNECT + TLS, and the product checks the server certificate as it always does. So the stand-in shows a
// certificate for Sogou's hosts signed by a CA of its own that Mono trusts. certs.sh (beside this assembly;
// start.sh runs it too) makes both with openssl, once per folder, and trusts the CA with
// `cert-sync --user ca.crt`. Ensure runs it for a folder (tests) and loads the host certificate.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace TelteTor.Stubs.Sogou
{
    public static class SogouCertificates
    {
        /// <summary>The password certs.sh gives host.pfx.</summary>
        public const string PfxPassword = "teltetor";
        public const string PfxFileName = "host.pfx";
        public const string CaFileName = "ca.crt";
        public const string ScriptFileName = "certs.sh";

        /// <summary>
        /// Makes the CA and host certificate in <paramref name="dir"/> when they are missing (openssl), trusts
        /// the CA for Mono (cert-sync --user) and returns the host certificate with its key.
        /// Needs bash, openssl and cert-sync (mono-devel) on the PATH.
        /// </summary>
        public static X509Certificate2 Ensure(string dir)
        {
            if (string.IsNullOrEmpty(dir))
                throw new ArgumentNullException("dir");
            dir = Path.GetFullPath(dir);
            string script = ScriptPath();
            var psi = new ProcessStartInfo("bash", "\"" + script + "\" \"" + dir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(ScriptFileName + " " + dir + " failed (" + p.ExitCode + "): " + output.Trim());
            }
            return Load(Path.Combine(dir, PfxFileName));
        }

        /// <summary>Loads a host certificate made by certs.sh (PKCS#12 with <see cref="PfxPassword"/>).</summary>
        public static X509Certificate2 Load(string pfxPath)
        {
            if (!File.Exists(pfxPath))
                throw new FileNotFoundException("host certificate not found: " + Path.GetFullPath(pfxPath), pfxPath);
            var cert = new X509Certificate2(pfxPath, PfxPassword, X509KeyStorageFlags.Exportable);
            if (!cert.HasPrivateKey)
                throw new InvalidDataException(pfxPath + " holds no private key");
            return cert;
        }

        /// <summary>certs.sh beside this assembly (or beside the application).</summary>
        public static string ScriptPath()
        {
            string dir = Path.GetDirectoryName(typeof(SogouCertificates).Assembly.Location);
            string file = Path.Combine(dir ?? ".", ScriptFileName);
            if (!File.Exists(file))
            {
                string other = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ScriptFileName);
                if (File.Exists(other))
                    return other;
            }
            return file;
        }
    }
}
