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
            this.LocalPort = global::DaldeRex.AppText.Fb;
            this.BufferMaxSize = global::DaldeRex.AppText.Gb;
            // The receive buffer is sized once, so changing BufferMaxSize after construction does
            // not resize it.
            this.receiveSegment = new global::System.ArraySegment<global::System.Byte>(new global::System.Byte[this.BufferMaxSize]);
            this.Launched = false;
        }

        private byte[] receivedData = null;

        private global::System.Net.WebSockets.ClientWebSocket webSocket = null;

        private global::System.Net.Sockets.TcpListener listener = null;

        private global::System.Net.Sockets.TcpClient client = null;

        private global::System.ArraySegment<global::System.Byte> receiveSegment;

        public TunnelClient(string proxyUrl, string clientId, string clientSecret, string tokenUrl, string webSocketUrl, int localPort)
        {
            this.ProxyUrl = proxyUrl;
            this.ClientId = clientId;
            this.ClientSecret = clientSecret;
            this.TokenUrl = tokenUrl;
            this.WebSocketUrl = webSocketUrl;
            this.LocalPort = localPort;
            this.BufferMaxSize = global::DaldeRex.AppText.Hb;
            this.receiveSegment = new global::System.ArraySegment<global::System.Byte>(new global::System.Byte[this.BufferMaxSize]);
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
                while (this.webSocket != null && this.webSocket.State == global::System.Net.WebSockets.WebSocketState.Connecting)
                {
                }

                // Null here means the token request or socket setup failed before the socket was
                // created.
                if (this.webSocket == null)
                {
                    throw new global::System.Exception(global::DaldeRex.AppText.Ib);
                }

                if (this.webSocket.State == global::System.Net.WebSockets.WebSocketState.Open)
                {
                    // Binds to loopback only, so only processes on this machine can reach the
                    // tunnel.
                    this.listener = new global::System.Net.Sockets.TcpListener(global::System.Net.IPAddress.Loopback, this.LocalPort);
                    this.listener.Start();
                    this.listener.BeginAcceptTcpClient(new global::System.AsyncCallback(this.OnClientAccepted), null);
                    // Launched must be true before a client arrives, because OnClientAccepted
                    // ignores connections while it is false.
                    this.Launched = true;
                    global::System.Windows.Forms.MessageBox.Show(global::DaldeRex.AppText.Jb);
                    global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.Kb, global::DaldeRex.MainForm.LogLevel.Information);
                }
                else
                {
                    throw new global::System.Exception(global::DaldeRex.AppText.Lb + this.webSocket.State);
                }
            }
            catch (global::System.Exception ex)
            {
                global::DaldeRex.MainForm.WriteLog(ex.Message, global::DaldeRex.MainForm.LogLevel.Error);
                global::System.Windows.Forms.MessageBox.Show(ex.Message, global::DaldeRex.AppText.Mb, global::System.Windows.Forms.MessageBoxButtons.OK, (global::System.Windows.Forms.MessageBoxIcon)global::DaldeRex.AppText.Nb);
            }
        }

        /// <summary>
        /// Blocks the calling thread while the socket reports Connecting. It returns as soon as the
        /// state changes, whether to Open or to a failure state.
        /// </summary>
        private void ConnectAndWait(bool silentMode)
        {
            this.OpenWebSocket(silentMode);
            while (this.webSocket != null && this.webSocket.State == global::System.Net.WebSockets.WebSocketState.Connecting)
            {
                global::System.Threading.Thread.Sleep(global::DaldeRex.AppText.Ob);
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
                global::DaldeRex.TokenResponse token = this.GetToken();
                if (token == null)
                {
                    throw new global::System.Exception(global::DaldeRex.AppText.rs);
                }

                // Silent mode is used for reconnects from SendBuffer, which run off the UI thread,
                // so no dialogs are shown there.
                if (!silentMode)
                {
                    global::System.Windows.Forms.MessageBox.Show(global::DaldeRex.AppText.rt + token.access_token);
                }

                global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.ru, global::DaldeRex.MainForm.LogLevel.Information);
                global::System.Net.Http.Headers.AuthenticationHeaderValue authorization = new global::System.Net.Http.Headers.AuthenticationHeaderValue(global::DaldeRex.AppText.rv, token.access_token);
                // A new socket replaces the old one on every call. Readers pick up the replacement
                // on their next access.
                this.webSocket = new global::System.Net.WebSockets.ClientWebSocket();
                if (!this.ProxyUrl.Equals(global::DaldeRex.AppText.rw))
                {
                    global::System.Uri proxyUri = new global::System.Uri(this.ProxyUrl);
                    global::System.Net.WebProxy proxy = new global::System.Net.WebProxy(proxyUri);
                    this.webSocket.Options.Proxy = proxy;
                }

                global::System.Uri webSocketUri = new global::System.Uri(global::DaldeRex.AppText.rx + this.WebSocketUrl + global::DaldeRex.AppText.ry);
                // The bearer token travels as a request header on the upgrade handshake, so a
                // fresh token is fetched for each reconnect.
                this.webSocket.Options.SetRequestHeader(global::DaldeRex.AppText.rz, authorization.ToString());
                await this.webSocket.ConnectAsync(webSocketUri, global::System.Threading.CancellationToken.None);
            }
            catch (global::System.Exception ex)
            {
                global::DaldeRex.MainForm.WriteLog(ex.Message, global::DaldeRex.MainForm.LogLevel.Error);
                if (!silentMode)
                {
                    global::System.Windows.Forms.MessageBox.Show(ex.Message, global::DaldeRex.AppText.sh, global::System.Windows.Forms.MessageBoxButtons.OK, (global::System.Windows.Forms.MessageBoxIcon)global::DaldeRex.AppText.si);
                }
            }
        }

        /// <summary>
        /// Assumes LaunchTunnel ran; webSocket and listener are null otherwise. Abort, not
        /// CloseAsync, so the peer gets no close handshake.
        /// </summary>
        public void Stop()
        {
            if (this.webSocket.State == global::System.Net.WebSockets.WebSocketState.Open)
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
            global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.Pb, global::DaldeRex.MainForm.LogLevel.Information);
        }

        private global::DaldeRex.TokenResponse GetToken()
        {
            // One POST sends the credentials as a form body. A reply that is not the expected JSON
            // yields null or throws, and OpenWebSocket handles both.
            global::System.Uri tokenUri = new global::System.Uri(this.TokenUrl + global::DaldeRex.AppText.Qb);
            global::RestSharp.RestClient restClient = new global::RestSharp.RestClient(tokenUri);
            if (!this.ProxyUrl.Equals(global::DaldeRex.AppText.Rb))
            {
                global::System.Uri proxyUri = new global::System.Uri(this.ProxyUrl);
                global::System.Net.WebProxy proxy = new global::System.Net.WebProxy(proxyUri);
                restClient.Proxy = proxy;
            }

            global::RestSharp.RestRequest request = new global::RestSharp.RestRequest(global::RestSharp.Method.POST);
            request.AddHeader(global::DaldeRex.AppText.Sb, global::DaldeRex.AppText.Tb);
            request.AddHeader(global::DaldeRex.AppText.Ub, global::DaldeRex.AppText.Vb);
            request.AddParameter(global::DaldeRex.AppText.Wb, global::DaldeRex.AppText.Xb + this.ClientId + global::DaldeRex.AppText.Yb + this.ClientSecret, global::RestSharp.ParameterType.RequestBody);
            global::RestSharp.IRestResponse response = restClient.Execute(request);
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<global::DaldeRex.TokenResponse>(response.Content);
        }

        /// <summary>
        /// Keeps a single current client. A new connection replaces the field, though earlier
        /// clients keep their own read loops.
        /// </summary>
        private void OnClientAccepted(global::System.IAsyncResult result)
        {
            try
            {
                if (this.Launched)
                {
                    this.client = this.listener.EndAcceptTcpClient(result);
                    global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.Zb + this.client.Client.RemoteEndPoint.ToString(), global::DaldeRex.MainForm.LogLevel.Information);
                    // Re-arms the accept before reading so further clients can connect while this
                    // one is served.
                    this.listener.BeginAcceptTcpClient(new global::System.AsyncCallback(this.OnClientAccepted), null);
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

        private void BeginReadClient(global::System.Net.Sockets.TcpClient tcpClient)
        {
            try
            {
                if (tcpClient != null && tcpClient.Connected)
                {
                    // The read size is whatever is already buffered at this moment. If that is
                    // zero, the read completes empty and the loop below skips sending.
                    this.receivedData = new byte[tcpClient.Available];
                    tcpClient.GetStream().BeginRead(this.receivedData, 0, this.receivedData.Length, new global::System.AsyncCallback(this.OnClientRead), tcpClient);
                }
            }
            catch
            {
                this.BeginReadClient(tcpClient);
            }
        }

        private async void OnClientRead(global::System.IAsyncResult result)
        {
            global::System.Net.WebSockets.WebSocketReceiveResult receiveResult = null;
            global::System.Net.Sockets.TcpClient tcpClient = (global::System.Net.Sockets.TcpClient)result.AsyncState;
            try
            {
                tcpClient.GetStream().EndRead(result);
                // With an empty read nothing is relayed, and the code falls through to start
                // another read.
                if (this.receivedData.Length != 0)
                {
                    global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.cc + this.receivedData.Length, global::DaldeRex.MainForm.LogLevel.Information);
                    // SendBuffer is async void, so the receive below can begin before the send has
                    // finished.
                    this.SendBuffer(this.receivedData);
                    // Collects frames until the message ends, writing each frame straight to the
                    // client. A reply longer than receiveSegment arrives over several iterations.
                    do
                    {
                        receiveResult = await this.webSocket.ReceiveAsync(this.receiveSegment, global::System.Threading.CancellationToken.None);
                        if (receiveResult.MessageType != global::System.Net.WebSockets.WebSocketMessageType.Close)
                        {
                            global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.dc + receiveResult.Count, global::DaldeRex.MainForm.LogLevel.Information);
                            tcpClient.GetStream().Write(this.receiveSegment.Array, 0, receiveResult.Count);
                        }
                    }
                    while (!receiveResult.EndOfMessage && receiveResult.MessageType != global::System.Net.WebSockets.WebSocketMessageType.Close);

                    // A server close ends this client's connection as well. The exception only
                    // routes the reason into the log below.
                    if (receiveResult.MessageType == global::System.Net.WebSockets.WebSocketMessageType.Close)
                    {
                        tcpClient.Close();
                        await this.webSocket.CloseAsync((global::System.Net.WebSockets.WebSocketCloseStatus)global::DaldeRex.AppText.ec, string.Empty, global::System.Threading.CancellationToken.None);
                        throw new global::System.Exception(global::DaldeRex.AppText.fc + receiveResult.CloseStatus + global::DaldeRex.AppText.gc + receiveResult.CloseStatusDescription);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                global::DaldeRex.MainForm.WriteLog(ex.Message, global::DaldeRex.MainForm.LogLevel.Error);
                // The client is kept open on a relay error while the socket is still Open, so the
                // next read can continue.
                if (this.webSocket.State != global::System.Net.WebSockets.WebSocketState.Open)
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
                    if (this.webSocket.State != global::System.Net.WebSockets.WebSocketState.Open)
                    {
                        global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.jc, global::DaldeRex.MainForm.LogLevel.Information);
                        this.ConnectAndWait(true);
                        if (this.webSocket.State == global::System.Net.WebSockets.WebSocketState.Open)
                        {
                            global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.kc, global::DaldeRex.MainForm.LogLevel.Information);
                        }
                        else
                        {
                            throw new global::System.Exception(global::DaldeRex.AppText.lc + this.webSocket.State);
                        }
                    }

                    // Non-final frames go out with endOfMessage false, and the remainder is sent
                    // as the closing frame. With a limit of 10, a 25-byte buffer is sent as frames
                    // at 0, 10 and 20, sized 10, 10 and 5.
                    int offset = 0;
                    int end = global::DaldeRex.AppText.mc;
                    global::System.ArraySegment<global::System.Byte> segment;
                    // A buffer no larger than the first limit is sent as a single final frame.
                    while (end < buffer.Length)
                    {
                        segment = new global::System.ArraySegment<global::System.Byte>(buffer, offset, global::DaldeRex.AppText.nc);
                        await this.webSocket.SendAsync(segment, global::System.Net.WebSockets.WebSocketMessageType.Binary, false, global::System.Threading.CancellationToken.None);
                        global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.oc + offset + global::DaldeRex.AppText.pc, global::DaldeRex.MainForm.LogLevel.Information);
                        offset = end;
                        end += global::DaldeRex.AppText.qc;
                    }

                    segment = new global::System.ArraySegment<global::System.Byte>(buffer, offset, buffer.Length - offset);
                    await this.webSocket.SendAsync(segment, global::System.Net.WebSockets.WebSocketMessageType.Binary, true, global::System.Threading.CancellationToken.None);
                    global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.rc + offset + global::DaldeRex.AppText.sc + (buffer.Length - offset), global::DaldeRex.MainForm.LogLevel.Information);
                    sent = true;
                }
                catch (global::System.Exception ex)
                {
                    sent = false;
                    global::DaldeRex.MainForm.WriteLog(ex.Message, global::DaldeRex.MainForm.LogLevel.Error);
                }

                attempts++;
            }
            while (!sent && attempts < 3);

            // Logged, not thrown: a throw inside async void would end the whole process.
            if (attempts >= 3 && !sent)
            {
                global::DaldeRex.MainForm.WriteLog(global::DaldeRex.AppText.tc, global::DaldeRex.MainForm.LogLevel.Error);
            }
        }
    }
}
