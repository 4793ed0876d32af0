using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DaldeRex;
using Xunit;

namespace DaldeRex.Tests
{
    public class TunnelTests : ProgramTest
    {
        private readonly int serverPort = FreePort(), localPort = FreePort();
        private readonly TcpListener target = new TcpListener(IPAddress.Loopback, 0);
        private readonly Process server;
        private int endedSessions;

        public TunnelTests()
        {
            // The target answers each read with "echo:" and what it read, and closes on "bye", as
            // PostgreSQL does on Terminate. It counts the sessions that ended.
            target.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient peer = target.AcceptTcpClient();
                        new Thread(() =>
                        {
                            var buffer = new byte[4096];
                            NetworkStream stream = peer.GetStream();
                            int count;
                            string text;
                            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0 && (text = Encoding.ASCII.GetString(buffer, 0, count)) != "bye")
                            {
                                byte[] answer = Encoding.ASCII.GetBytes("echo:" + text);
                                stream.Write(answer, 0, answer.Length);
                            }
                            peer.Close();
                            Interlocked.Increment(ref endedSessions);
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();

            // The stand-in of stubs/TunnelServer, built beside this project in the same configuration.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            string configuration = Path.GetFileName(Path.GetDirectoryName(bin));
            string dll = Path.GetFullPath(Path.Combine(bin, "../../../../../stubs/TunnelServer/bin", configuration, "net10.0/TunnelServer.dll"));
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + serverPort + " --client-id user --client-secret secret"
                + " --target-host 127.0.0.1 --target-port " + ((IPEndPoint)target.LocalEndpoint).Port) { UseShellExecute = false });
            Assert.True(Pump(() => { try { new TcpClient("127.0.0.1", serverPort).Close(); return true; } catch (SocketException) { return false; } }));
        }

        public override void Dispose()
        {
            if (!server.HasExited) server.Kill();
            target.Stop();
            base.Dispose();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private MainForm MainWithSettings(string password)
        {
            var main = new MainForm();
            main.tunnelConfig.proxyUrl.Text = "";
            main.tunnelConfig.tokenUrl.Text = "http://127.0.0.1:" + serverPort;
            main.tunnelConfig.userName.Text = "user";
            main.tunnelConfig.password.Text = password;
            main.tunnelConfig.webSocketUrl.Text = "ws://127.0.0.1:" + serverPort + "/tunnel";
            main.tunnelConfig.localPort.Text = localPort.ToString();
            return main;
        }

        private static bool[] Menus(MainForm main)
        {
            return new[] { "lauchTunnelMenuItem", "lauchTunnelTaskBar", "stopTunnelMenuItem", "stopTunnelTaskbar" }
                .Select(name => Field<ToolStripMenuItem>(main, name).Enabled).ToArray();
        }

        private static string Say(NetworkStream stream, string message)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(message);
            stream.Write(bytes, 0, bytes.Length);
            var buffer = new byte[100];
            stream.ReadTimeout = 10000;
            return Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
        }

        [Fact]
        public void LocalClientTalksToTheTargetThroughTheTunnelUntilStop()
        {
            using (var main = MainWithSettings("secret"))
            using (var dialogs = new Dialogs())
            {
                Click(main, "lauchTunnel_Click");
                Assert.Contains(AppText.Jb, dialogs.Texts);
                Assert.Equal(new[] { false, false, true, true }, Menus(main));
                Assert.Equal(ResourceValues.Started, main.notifyIcon1.Text);

                using (var client = new TcpClient("127.0.0.1", localPort))
                {
                    foreach (string message in new[] { "hello", "second message" })
                        Assert.Equal("echo:" + message, Say(client.GetStream(), message));
                }

                Click(main, "stopTunnel_Click");
                Assert.Equal(new[] { true, true, false, false }, Menus(main));
                Assert.Equal(ResourceValues.NoStarted, main.notifyIcon1.Text);
                var again = new TcpListener(IPAddress.Loopback, localPort);
                again.Start();
                again.Stop();
            }
        }

        [Fact]
        public void SessionClosedByTheTargetEndsItsClientAndTheNextClientIsServed()
        {
            using (var main = MainWithSettings("secret"))
            using (new Dialogs())
            {
                Click(main, "lauchTunnel_Click");
                using (var first = new TcpClient("127.0.0.1", localPort))
                {
                    Assert.Equal("echo:hello", Say(first.GetStream(), "hello"));
                    Assert.Equal("", Say(first.GetStream(), "bye"));
                }
                using (var second = new TcpClient("127.0.0.1", localPort))
                    Assert.Equal("echo:again", Say(second.GetStream(), "again"));
                Click(main, "stopTunnel_Click");
            }
        }

        [Fact]
        public void ClientThatClosesFirstEndsItsSessionAndTheNextClientIsServed()
        {
            using (var main = MainWithSettings("secret"))
            using (new Dialogs())
            {
                Click(main, "lauchTunnel_Click");
                using (var first = new TcpClient("127.0.0.1", localPort))
                    Assert.Equal("echo:hello", Say(first.GetStream(), "hello"));
                Assert.True(Pump(() => endedSessions == 1), Log);
                using (var second = new TcpClient("127.0.0.1", localPort))
                    Assert.Equal("echo:again", Say(second.GetStream(), "again"));
                Click(main, "stopTunnel_Click");
            }
        }

        [Fact]
        public void TokenFromTheTokenUrlKeepsItsLifetime()
        {
            var client = new TunnelClient("", "user", "secret", "http://127.0.0.1:" + serverPort, "", localPort);
            var token = (TokenResponse)typeof(TunnelClient).GetMethod("GetToken", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, null);
            Assert.Equal("3600", token.expires_in);
        }

        [Fact]
        public void FailedSendsAreLoggedWhenTheServerGoesAway()
        {
            using (var main = MainWithSettings("secret"))
            using (new Dialogs())
            {
                Click(main, "lauchTunnel_Click");
                server.Kill();
                server.WaitForExit();
                // The first send finds the socket closed; a later one fails its three reconnections.
                Assert.True(Pump(() =>
                {
                    using (var client = new TcpClient("127.0.0.1", localPort))
                        client.GetStream().Write(new byte[] { 1, 2, 3 }, 0, 3);
                    Thread.Sleep(500);
                    return Log.Contains(AppText.tc);
                }), Log);
                Click(main, "stopTunnel_Click");
            }
        }

        [Fact]
        public void RefusedTokenLeavesTheTunnelStopped()
        {
            using (var main = MainWithSettings("wrong password"))
            using (var dialogs = new Dialogs())
            {
                Click(main, "lauchTunnel_Click");
                Pump(() => false, 2);
                Assert.DoesNotContain(AppText.Jb, dialogs.Texts);
                Assert.NotEmpty(dialogs.Texts);
                Assert.Equal(new[] { true, true, false, false }, Menus(main));
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", localPort));
            }
            Assert.Contains("Error", Log.Substring(Log.IndexOf('\n')));
        }
    }
}
