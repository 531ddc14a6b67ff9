/*
 * Keeps a SignalR hub connection open for a list of register ids and answers the hub's requests.
 * Create builds the connection and wires up three hub methods, the close and reconnect events, and
 * a five-second heartbeat. StartAsync must run first: it calls Create, connects, registers the
 * devices and only then starts the heartbeat. Order-list and single-order requests are answered by
 * HuginOrderManager, and the reply goes back through ClientDataResponce to the requesting register
 * id. Sale results are handed to the same manager to be booked, and connection health is published
 * as a colour string through StatusColor and ConnectStatusChange.
 */
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Manager;
using DataRepository.Concrete.EfDal;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Logs = Business.Concrete.Tools.Logs;

namespace Business.Concrete.TSMOperations.Services
{
    public  class TsmService
    {
        private static TsmService _instance { get; set; } = null;
        /// <summary>
        /// Raised with the colour string whenever StatusColor is set, and on its first read while
        /// unset. It is invoked without a null check, so a handler must be attached before
        /// StartAsync runs.
        /// </summary>
        public event Action<string> ConnectStatusChange;
        public static TsmService Instance 
        {
            get
            {
                // The instance is created lazily on first read, and every later read returns the
                // same object, so all callers share one connection and one order manager.
                if(_instance == null)
                {
                    _instance = new TsmService();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Both stay null until Create runs, so StartAsync must come before PingAsync, StopConnect
        /// and any hub handler.
        /// </summary>
        System.Timers.Timer _heartbeatTimer { get; set; }
        HubConnection _connection { get; set; }
        /// <summary>
        /// The register ids given to StartAsync; a connection that starts again registers them again.
        /// </summary>
        List<string> _devices;
        /// <summary>
        /// One manager serves every hub request and sale response on this connection.
        /// </summary>
        public HuginOrderManager OrderManager { get; set; } = new HuginOrderManager();

        /// <summary>
        /// Null means no colour has been set yet; the StatusColor getter turns that into "Red".
        /// </summary>
        private string statusColor;  
        private void Create()
        {
            
            try
            {

                string address = System.Configuration.ConfigurationManager.AppSettings["TsmHubAddress"];

                // Automatic reconnect covers short drops. If it gives up, Closed fires and
                // Connection_Closed makes one more attempt.
                _connection = new HubConnectionBuilder().WithUrl(address).WithAutomaticReconnect().Build();
                // Method names and parameter counts must match what the hub calls. The first
                // string in each handler is the register id that the answer is addressed to.
                _connection.On<string>("GetOrderList", GetOrderList);
                _connection.On<string, string>("GetSingleOrder", GetSingleOrder);
                _connection.On<string, string>("SaleResponce", SaleResponce);

                _connection.Closed += Connection_Closed;
                _connection.Reconnected += Connection_Reconnected;
                // Ticks every 5000 ms and runs PingAsync on a timer thread. The timer is started
                // only after StartAsync has connected.
                _heartbeatTimer = new System.Timers.Timer(5000);
                _heartbeatTimer.Elapsed += async (s, e) => await PingAsync();
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[Create][Exception] " + ex.Message);
                // The rethrown exception keeps only the message, not the original stack trace.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Being async void, this returns to the caller at its first await, so a caller can neither
        /// wait for the connection nor catch its failures.
        /// </summary>
        public async void StartAsync(List<string> devices)
        {
            // Create runs before the device check, so the connection and timer exist even when the
            // call returns early without connecting.
            Create();
            _devices = devices;
            int counter = 0;
            bool connected = false;
            if(devices == null || devices.Count == 0)
            {
                return;
            }
            // Retries every 3 seconds until both the start and the AddClientList registration
            // succeed. A connection that is already running is not started again, so a failed
            // registration is retried on it. The counter only numbers the log entries.
            while (!connected)
            {
                try
                {
                    if (_connection.State == HubConnectionState.Disconnected)
                        await _connection.StartAsync();
                    await _connection.InvokeAsync("AddClientList", devices);
                    StatusColor = "Lime";
                    // Pinging begins only once the devices are registered.
                    _heartbeatTimer.Start();
                    connected = true;
                }
                catch (Exception ex)
                {
                    counter++;
                    Logs.TsmLog.Log($"[Tsm StartAsync] Bağlanma denemesi [{counter}]\n{ex.Message}");
                    await Task.Delay(3000);
                }
            }
        }
        #region ConnectionStatus
        public string StatusColor
        {
            get
            {
                // The first read while nothing has been set reports "Red" and raises the event
                // once.
                if (statusColor == null)
                {
                    statusColor = "Red";
                    this.ConnectStatusChange.Invoke(statusColor);
                }
                return statusColor;
            }
            set
            {
                // Null values are ignored, so the colour never goes back to unset.
                if (value != null)
                {
                    statusColor = value;
                    this.ConnectStatusChange.Invoke(statusColor);
                }
            }
        }
        #endregion
        /// <summary>
        /// Shows "Red", waits 3 seconds, then makes a single restart attempt. If that attempt fails
        /// it is logged, and this handler does not retry.
        /// </summary>
        private async Task Connection_Closed(System.Exception arg)
        {
            StatusColor = "Red";
            Logs.TsmLog.Log("Bağlantı koptu");
            await Task.Delay(3000);
            try
            {
                await _connection.StartAsync();
                await _connection.InvokeAsync("AddClientList", _devices);
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[Connection_ Close] " + ex.Message);
            }
        }
        /// <summary>
        /// Registers the devices again on the new connection and shows "Lime" after an automatic
        /// reconnect succeeds.
        /// </summary>
        private async Task Connection_Reconnected(string arg)
        {
            await _connection.InvokeAsync("AddClientList", _devices);
            StatusColor = "Lime";
            Logs.TsmLog.Log("Tekrar bağlandı.");
        }
        public async void StopConnect()
        {
            Logs.TsmLog.Log("Bağlantı sonlandırıldı Uygulamadan çıkıldı");
            // StartAsync builds a new connection and timer, which get the restart handler again.
            _heartbeatTimer.Stop();
            _connection.Closed -= Connection_Closed;
            await _connection.StopAsync();
        }
        /// <summary>
        /// Calls IsAlive on the hub. Any failure, including that call itself, ends in the catch
        /// block and shows "Red".
        /// </summary>
        public async Task PingAsync()
        {
            try
            {
                // The connection state decides between calling IsAlive and showing "Lime", and
                // starting the connection again.
                if (_connection.State == HubConnectionState.Connected)
                {
                    await _connection.InvokeAsync("IsAlive");
                    StatusColor = "Lime";
                }
                else
                {
                    await _connection.StartAsync();
                    await _connection.InvokeAsync("AddClientList", _devices);
                }
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[PingAsync][Exception] " + ex.Message);
                StatusColor = "Red";
            }
        }
        /// <summary>
        /// saleOrder is the register's receipt JSON. Booking it and completing the order are done
        /// by SetReceiptDocument.
        /// </summary>
        private void SaleResponce(string okcId, string saleOrder)
        {
            try
            {
                OrderManager.SetReceiptDocument(saleOrder);
                Logs.TsmLog.Log("Sale işlemi döndü: " + okcId + " - " + saleOrder);


            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[SaleResponce][Exception] " + okcId + " İşlem : " + saleOrder + " Hata Mesajı [ex.message]" + ex.Message);
                throw new Exception(ex.Message);
            }
        }
        private async Task GetSingleOrder(string okcId,string orderId)
        {
            try
            {
                Logs.TsmLog.Log("Sunucudan SingleOrder isteği geldi: " + okcId + " - " + orderId);

                // orderId must parse as an integer. For a missing order, GetOrder returns an empty
                // string, and that empty string is still sent.
                string singleOrder = OrderManager.GetOrder(int.Parse(orderId), okcId);
                await _connection.SendAsync("ClientDataResponce",okcId ,singleOrder);
                Logs.TsmLog.Log("SingleOrder sunucuya gönderildi");

            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[GetSingleOrder][Exception] " + okcId + " OrderId : " + orderId + " Hata messajı [ex.message]" + ex.Message);
                throw new Exception(ex.Message);
            }
        }
        private async Task GetOrderList(string okcId)
        {
            try
            {
                Logs.TsmLog.Log("✅ [Sunucudan veri isteği geldi]: " + okcId);
                // The answer goes back to the requesting register through the same
                // ClientDataResponce method that GetSingleOrder uses.
                string orderlist = OrderManager.GetOrderList();
                await _connection.SendAsync("ClientDataResponce", okcId, orderlist);
                Logs.TsmLog.Log("✅ [Veri sunucuya gönderildi]: " + orderlist);
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[GetOrderList][Exception] = " + ex.Message);
                throw new Exception(ex.Message);
            }

        }
    }
}
