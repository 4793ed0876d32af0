using System;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using RestSharp;

namespace DaldeRex {
    /// <summary>
    /// Relays bytes between one local TCP client and an authenticated WebSocket. Each read from the
    /// client is sent as one binary message, then one reply message is read back and written to the
    /// client.
    /// </summary>
    internal class TunnelClient {
        public string ProxyUrl { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string TokenUrl { get; set; }

        public string WebSocketUrl { get; set; }

        public int LocalPort { get; set; }

        public int BufferMaxSize { get; set; }

        public bool Launched { get; set; }

        public TunnelClient()
        {
            this.LocalPort = AppText.Fb;
            this.BufferMaxSize = AppText.Gb;
            // The receive buffer is sized once, so changing BufferMaxSize after construction does
            // not resize it.
            this.receiveSegment = new ArraySegment<byte>(new byte[this.BufferMaxSize]);
            this.Launched = false;
        }

        private byte[] receivedData = null;

        private ClientWebSocket webSocket = null;

        private TcpListener listener = null;

        private TcpClient client = null;

        private ArraySegment<byte> receiveSegment;

        public TunnelClient(string proxyUrl, string clientId, string clientSecret, string tokenUrl, string webSocketUrl, int localPort)
        {
            this.ProxyUrl = proxyUrl;
            this.ClientId = clientId;
            this.ClientSecret = clientSecret;
            this.TokenUrl = tokenUrl;
            this.WebSocketUrl = webSocketUrl;
            this.LocalPort = localPort;
            this.BufferMaxSize = AppText.Hb;
            this.receiveSegment = new ArraySegment<byte>(new byte[this.BufferMaxSize]);
            this.Launched = false;
        }

        /// <summary>
        /// Opens the WebSocket first and starts listening only when it is Open, so no local client
        /// is accepted without a live tunnel.
        /// </summary>
        public void LaunchTunnel()
        {
            try
            {
                // OpenWebSocket is async void and returns at its first await, before webSocket may
                // even be assigned. The null and state checks below rely on the state observed at
                // that moment.
                this.ConnectAndWait(false);
                while (this.webSocket != null && this.webSocket.State == WebSocketState.Connecting)
                {
                }

                // Null here means the token request or socket setup failed before the socket was
                // created.
                if (this.webSocket == null)
                {
                    throw new Exception(AppText.Ib);
                }

                if (this.webSocket.State == WebSocketState.Open)
                {
                    // Binds to loopback only, so only processes on this machine can reach the
                    // tunnel.
                    this.listener = new TcpListener(IPAddress.Loopback, this.LocalPort);
                    this.listener.Start();
                    this.listener.BeginAcceptTcpClient(new AsyncCallback(this.OnClientAccepted), null);
                    // Launched must be true before a client arrives, because OnClientAccepted
                    // ignores connections while it is false.
                    this.Launched = true;
                    MessageBox.Show(AppText.Jb);
                    MainForm.WriteLog(AppText.Kb, MainForm.LogLevel.Information);
                }
                else
                {
                    throw new Exception(AppText.Lb + this.webSocket.State);
                }
            }
            catch (Exception ex)
            {
                MainForm.WriteLog(ex.Message, MainForm.LogLevel.Error);
                MessageBox.Show(ex.Message, AppText.Mb, MessageBoxButtons.OK, (MessageBoxIcon)AppText.Nb);
            }
        }

        /// <summary>
        /// Blocks the calling thread while the socket reports Connecting. It returns as soon as the
        /// state changes, whether to Open or to a failure state.
        /// </summary>
        private void ConnectAndWait(bool silentMode)
        {
            this.OpenWebSocket(silentMode);
            while (this.webSocket != null && this.webSocket.State == WebSocketState.Connecting)
            {
                Thread.Sleep(AppText.Ob);
            }
        }

        /// <summary>
        /// Any failure is logged and swallowed. The caller detects it only through a null socket or
        /// a non-Open state.
        /// </summary>
        private async void OpenWebSocket(bool silentMode)
        {
            try
            {
                TokenResponse token = this.GetToken();
                if (token == null)
                {
                    throw new Exception(AppText.rs);
                }

                // Silent mode is used for reconnects from SendBuffer, which run off the UI thread,
                // so no dialogs are shown there.
                if (!silentMode)
                {
                    MessageBox.Show(AppText.rt + token.access_token);
                }

                MainForm.WriteLog(AppText.ru, MainForm.LogLevel.Information);
                AuthenticationHeaderValue authorization = new AuthenticationHeaderValue(AppText.rv, token.access_token);
                // A new socket replaces the old one on every call. Readers pick up the replacement
                // on their next access.
                this.webSocket = new ClientWebSocket();
                if (!this.ProxyUrl.Equals(AppText.rw))
                {
                    Uri proxyUri = new Uri(this.ProxyUrl);
                    WebProxy proxy = new WebProxy(proxyUri);
                    this.webSocket.Options.Proxy = proxy;
                }

                Uri webSocketUri = new Uri(AppText.rx + this.WebSocketUrl + AppText.ry);
                // The bearer token travels as a request header on the upgrade handshake, so a
                // fresh token is fetched for each reconnect.
                this.webSocket.Options.SetRequestHeader(AppText.rz, authorization.ToString());
                await this.webSocket.ConnectAsync(webSocketUri, CancellationToken.None);
            }
            catch (Exception ex)
            {
                MainForm.WriteLog(ex.Message, MainForm.LogLevel.Error);
                if (!silentMode)
                {
                    MessageBox.Show(ex.Message, AppText.sh, MessageBoxButtons.OK, (MessageBoxIcon)AppText.si);
                }
            }
        }

        /// <summary>
        /// Assumes LaunchTunnel ran; webSocket and listener are null otherwise. Abort, not
        /// CloseAsync, so the peer gets no close handshake.
        /// </summary>
        public void Stop()
        {
            if (this.webSocket.State == WebSocketState.Open)
            {
                this.webSocket.Abort();
            }

            this.listener.Stop();
            if (this.client != null && this.client.Connected)
            {
                this.client.Close();
            }

            // Clearing Launched makes the pending accept callback skip the client it receives.
            this.Launched = false;
            MainForm.WriteLog(AppText.Pb, MainForm.LogLevel.Information);
        }

        private TokenResponse GetToken()
        {
            // One POST sends the credentials as a form body. A reply that is not the expected JSON
            // yields null or throws, and OpenWebSocket handles both.
            Uri tokenUri = new Uri(this.TokenUrl + AppText.Qb);
            RestClient restClient = new RestClient(tokenUri);
            if (!this.ProxyUrl.Equals(AppText.Rb))
            {
                Uri proxyUri = new Uri(this.ProxyUrl);
                WebProxy proxy = new WebProxy(proxyUri);
                restClient.Proxy = proxy;
            }

            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader(AppText.Sb, AppText.Tb);
            request.AddHeader(AppText.Ub, AppText.Vb);
            request.AddParameter(AppText.Wb, AppText.Xb + this.ClientId + AppText.Yb + this.ClientSecret, ParameterType.RequestBody);
            IRestResponse response = restClient.Execute(request);
            return JsonConvert.DeserializeObject<TokenResponse>(response.Content);
        }

        /// <summary>
        /// Keeps a single current client. A new connection replaces the field, though earlier
        /// clients keep their own read loops.
        /// </summary>
        private void OnClientAccepted(IAsyncResult result)
        {
            try
            {
                if (this.Launched)
                {
                    this.client = this.listener.EndAcceptTcpClient(result);
                    MainForm.WriteLog(AppText.Zb + this.client.Client.RemoteEndPoint.ToString(), MainForm.LogLevel.Information);
                    // Re-arms the accept before reading so further clients can connect while this
                    // one is served.
                    this.listener.BeginAcceptTcpClient(new AsyncCallback(this.OnClientAccepted), null);
                    this.BeginReadClient(this.client);
                }
            }
            catch
            {
                // Retries with the same result after any failure. If the failure repeats, this
                // recursion does not end.
                this.OnClientAccepted(result);
            }
        }

        private void BeginReadClient(TcpClient tcpClient)
        {
            try
            {
                if (tcpClient != null && tcpClient.Connected)
                {
                    // The read size is whatever is already buffered at this moment. If that is
                    // zero, the read waits until data arrives, or completes at once when the
                    // client has closed its end; OnClientRead tells the two apart.
                    this.receivedData = new byte[tcpClient.Available];
                    tcpClient.GetStream().BeginRead(this.receivedData, 0, this.receivedData.Length, new AsyncCallback(this.OnClientRead), tcpClient);
                }
            }
            catch
            {
                this.BeginReadClient(tcpClient);
            }
        }

        private async void OnClientRead(IAsyncResult result)
        {
            WebSocketReceiveResult receiveResult = null;
            TcpClient tcpClient = (TcpClient)result.AsyncState;
            try
            {
                tcpClient.GetStream().EndRead(result);
                // An empty read with data now buffered relays nothing and starts another read.
                if (this.receivedData.Length != 0)
                {
                    MainForm.WriteLog(AppText.cc + this.receivedData.Length, MainForm.LogLevel.Information);
                    // SendBuffer is async void, so the receive below can begin before the send has
                    // finished.
                    this.SendBuffer(this.receivedData);
                    // Collects frames until the message ends, writing each frame straight to the
                    // client. A reply longer than receiveSegment arrives over several iterations.
                    do
                    {
                        receiveResult = await this.webSocket.ReceiveAsync(this.receiveSegment, CancellationToken.None);
                        if (receiveResult.MessageType != WebSocketMessageType.Close)
                        {
                            MainForm.WriteLog(AppText.dc + receiveResult.Count, MainForm.LogLevel.Information);
                            tcpClient.GetStream().Write(this.receiveSegment.Array, 0, receiveResult.Count);
                        }
                    }
                    while (!receiveResult.EndOfMessage && receiveResult.MessageType != WebSocketMessageType.Close);

                    // A server close ends this client's connection as well. The exception only
                    // routes the reason into the log below.
                    if (receiveResult.MessageType == WebSocketMessageType.Close)
                    {
                        tcpClient.Close();
                        await this.webSocket.CloseAsync((WebSocketCloseStatus)AppText.ec, string.Empty, CancellationToken.None);
                        throw new Exception(AppText.fc + receiveResult.CloseStatus + AppText.gc + receiveResult.CloseStatusDescription);
                    }
                }
                else if (tcpClient.Available == 0)
                {
                    // An empty read with nothing buffered means the client has closed its end.
                    // Closing it ends the read loop; closing the socket ends the session at the
                    // server, and the next client's SendBuffer reconnects.
                    tcpClient.Close();
                    if (this.webSocket.State == WebSocketState.Open)
                    {
                        await this.webSocket.CloseAsync((WebSocketCloseStatus)AppText.ec, string.Empty, CancellationToken.None);
                    }
                }
            }
            catch (Exception ex)
            {
                MainForm.WriteLog(ex.Message, MainForm.LogLevel.Error);
                // The client is kept open on a relay error while the socket is still Open, so the
                // next read can continue.
                if (this.webSocket.State != WebSocketState.Open)
                {
                    tcpClient.Close();
                }
            }

            // Reached on both success and failure, so reading continues until BeginReadClient sees
            // the client is disconnected.
            this.BeginReadClient(tcpClient);
        }

        /// <summary>
        /// Up to 3 attempts. Each attempt reconnects first if the socket is not Open, then resends
        /// the whole buffer from offset 0.
        /// </summary>
        private async void SendBuffer(byte[] buffer)
        {
            bool sent = false;
            int attempts = 0;
            do
            {
                try
                {
                    if (this.webSocket.State != WebSocketState.Open)
                    {
                        MainForm.WriteLog(AppText.jc, MainForm.LogLevel.Information);
                        this.ConnectAndWait(true);
                        if (this.webSocket.State == WebSocketState.Open)
                        {
                            MainForm.WriteLog(AppText.kc, MainForm.LogLevel.Information);
                        }
                        else
                        {
                            throw new Exception(AppText.lc + this.webSocket.State);
                        }
                    }

                    // Non-final frames go out with endOfMessage false, and the remainder is sent
                    // as the closing frame. With a limit of 10, a 25-byte buffer is sent as frames
                    // at 0, 10 and 20, sized 10, 10 and 5.
                    int offset = 0;
                    int end = AppText.mc;
                    ArraySegment<byte> segment;
                    // A buffer no larger than the first limit is sent as a single final frame.
                    while (end < buffer.Length)
                    {
                        segment = new ArraySegment<byte>(buffer, offset, AppText.nc);
                        await this.webSocket.SendAsync(segment, WebSocketMessageType.Binary, false, CancellationToken.None);
                        MainForm.WriteLog(AppText.oc + offset + AppText.pc, MainForm.LogLevel.Information);
                        offset = end;
                        end += AppText.qc;
                    }

                    segment = new ArraySegment<byte>(buffer, offset, buffer.Length - offset);
                    await this.webSocket.SendAsync(segment, WebSocketMessageType.Binary, true, CancellationToken.None);
                    MainForm.WriteLog(AppText.rc + offset + AppText.sc + (buffer.Length - offset), MainForm.LogLevel.Information);
                    sent = true;
                }
                catch (Exception ex)
                {
                    sent = false;
                    MainForm.WriteLog(ex.Message, MainForm.LogLevel.Error);
                }

                attempts++;
            }
            while (!sent && attempts < 3);

            // Logged, not thrown: a throw inside async void would end the whole process.
            if (attempts >= 3 && !sent)
            {
                MainForm.WriteLog(AppText.tc, MainForm.LogLevel.Error);
            }
        }
    }
}
