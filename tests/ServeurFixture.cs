/*
 * Starts the ApiServer.dll process on a free loopback port, points Configuration.Default.BasePath
 * at it, and blocks until the server answers. Dispose kills the process and waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IO.Swagger.Api;
using IO.Swagger.Client;

namespace AppComptable.Tests
{
    /// <summary>
    /// Démarre le serveur de remplacement (stubs/ApiServer) sur 127.0.0.1, y pointe le client
    /// comme le fait App.config, et l'arrête à la fin.
    /// </summary>
    public class ServeurFixture : IDisposable
    {
        private readonly Process serveur;

        public ServeurFixture()
        {
            // Port 0 lets the OS choose a free port; the listener is stopped right away so the
            // server can bind that port itself.
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            string adresse = "http://127.0.0.1:" + ((IPEndPoint)ecoute.LocalEndpoint).Port + "/";
            ecoute.Stop();

            ProcessStartInfo demarrage = new ProcessStartInfo("dotnet");
            demarrage.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ApiServer.dll"));
            demarrage.ArgumentList.Add("--urls");
            demarrage.ArgumentList.Add(adresse);
            demarrage.Environment["Logging__LogLevel__Default"] = "Warning";
            serveur = Process.Start(demarrage);

            Configuration.Default.BasePath = adresse;
            // Polls the player list: up to 100 failures are retried 200 ms apart, about 20 s in
            // all; the 101st failure, or any failure after the process has exited, lets the
            // WebException escape and fails the fixture.
            for (int essai = 0; ; essai++)
            {
                try
                {
                    new JoueursApi().GetJoueursCollection();
                    return;
                }
                catch (WebException) when (essai < 100 && !serveur.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            serveur.Kill();
            serveur.WaitForExit();
        }
    }
}
