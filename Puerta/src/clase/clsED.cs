/*
 * Talks to door units over UDP: one socket bound to local port 9005 both listens for their frames
 * and sends commands to them on port 9001. Incoming frames are sorted by their first byte, and
 * some of them are answered with an acknowledgement and passed to subscribers through
 * DataReceived. Open, blocked and unknown replies are queued in LtEnvios, and a 400 ms timer
 * resends them until the unit's confirming frame arrives or the retry limit runs out. Other
 * methods send one-shot configuration frames: a one-byte code followed by the payload.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;

namespace Puerta.clase
{
    /// <summary>
    /// Construction binds port 9005 right away, so a second instance, or another program holding
    /// that port, makes the constructor throw.
    /// </summary>
    class clsED
    {
        /// <summary>
        /// Timer period in milliseconds between resends of queued replies.
        /// </summary>
        private const int tiempoVida = 400;     // 400 miliseg;
        /// <summary>
        /// Retry bound checked by T1; abre also uses it to set its entry's starting count.
        /// </summary>
        private const int intentos = 3;
        private const int puerto = 9001;
        /// <summary>
        /// Address of the last unit that sent a confirmation frame; T1 compares it with each
        /// entry's ip and clears it once matched.
        /// </summary>
        private string ipRecibida = "";
        private UdpClient _ed = new UdpClient(9005);
        private Byte[] _ok = new Byte[2] { 89, 05 };
        /// <summary>
        /// Bytes 2 to 5 are overwritten with random values on every wired-off abre call; T1 resends
        /// whatever this array holds when it fires.
        /// </summary>
        private Byte[] _abre = new Byte[6] { 82, 255, 0, 0, 0, 0 };
        private Byte[] _inexistente = new Byte[] { 82, 170 };
        private Byte[] _bloqueado = new Byte[] { 82, 00 };
        private Byte[] _presencia = new byte[2] { 69, Convert.ToByte(0) };
        /// <summary>
        /// Pending replies. Callers add to it, and T1 both reads it and removes from it on a timer
        /// thread.
        /// </summary>
        List<Envios> LtEnvios = new List<Envios>();
        System.Timers.Timer aTimer = new System.Timers.Timer();

        public UInt32 valorRecibido = 0;
        
        public delegate void EventHandler(object sender, EdEventArgs e);
        public event EventHandler DataReceived;
        /// <summary>
        /// Always passes this as the sender, whatever sender argument it is given, and does nothing
        /// when there are no subscribers.
        /// </summary>
        protected void OnDataReceivedEvent(object sender, EdEventArgs e)
        {
            if (DataReceived != null)
                DataReceived(this, e);
        }
        
        public clsED()
        {
            prepara();
        }

        ~clsED()
        {
            _ed.Close();
        }

        /// <summary>
        /// Starts the receive loop and sets up the timer but leaves it disabled; abre, bloqueado
        /// and inexistente switch it on.
        /// </summary>
        void prepara()
        {
            _ed.BeginReceive(new AsyncCallback(RecibioED), _ed);
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(T1);
            aTimer.Interval = tiempoVida;
            aTimer.Enabled = false;
        }

        /// <summary>
        /// Runs on an I/O thread for each datagram, so DataReceived handlers run there too. Every
        /// path except a disposed socket ends by arming the next receive, which keeps the loop
        /// alive.
        /// </summary>
        private void RecibioED(IAsyncResult ar)
        {
            UdpClient uSocket = (UdpClient)ar.AsyncState;
            try
            {
                IPEndPoint ip = new IPEndPoint(IPAddress.Any, 0);
                Byte[] rcvBuffer = uSocket.EndReceive(ar, ref ip);
                // Only records the sender's address; T1 later uses it to drop that unit's pending
                // entry.
                if (rcvBuffer[0] == 59)                             // Confirmación recibida del equipo
                {
                    ipRecibida = ip.Address.ToString();
                }
                
                // Se recibe confirmación código de usuario del teclado
                if (rcvBuffer[0] == 85)
                {
                    // Para poder pasarlo a entero (Int32) y se despliegue correctamente
                    rcvBuffer[0] = 0;
                    //
                    EdTrama t = new EdTrama();
                    // Raised with valor 0; the frame's other bytes are not read.
                    t.ip = ip.Address.ToString();
                    t.valor = 0;
                    OnDataReceivedEvent(this, new EdEventArgs(t)); 
                }

                // Se recibe petición para abrir la puerta (OK)
                if (rcvBuffer[0] == 87)
                {
                    // Para poder pasarlo a entero (Int32) y se despliegue correctamente
                    rcvBuffer[0] = 0;
                    // Se voltean los bits
                    Array.Reverse(rcvBuffer);
                    // Zeroing byte 0 and reversing makes the little-endian read return the
                    // big-endian value of the bytes after the code; on a little-endian machine
                    // {87,1,2,3} becomes {3,2,1,0} and gives 0x010203 = 66051.
                    valorRecibido = BitConverter.ToUInt32(rcvBuffer, 0);

                    // The acknowledgement goes out before the zero check, so a zero value is still
                    // acknowledged even though no event is raised.
                    _ed.Send(_ok, _ok.Length, ip.Address.ToString(), puerto);
                    if (valorRecibido != 0)
                    {
                        EdTrama t = new EdTrama();
                        t.ip = ip.Address.ToString();
                        t.valor = valorRecibido;
                        OnDataReceivedEvent(this, new EdEventArgs(t));
                    }
                }
                // Se recibe petición para abrir la puerta (FACIAL)
                else if (rcvBuffer[0] == 90)
                {
                    // Para poder pasarlo a entero (Int32) y se despliegue correctamente
                    rcvBuffer[0] = 0;
                    // Se voltean los bits
                    Array.Reverse(rcvBuffer);
                    // Reads four bytes starting at index 1 of the reversed frame, so for
                    // {90,a,b,c,d} it reads c,b,a,0 and the last received byte d is not part of
                    // the value.
                    valorRecibido = BitConverter.ToUInt32(rcvBuffer, 1);

                    _ed.Send(_ok, _ok.Length, ip.Address.ToString(), puerto);
                    if (valorRecibido != 0)
                    {
                        EdTrama t = new EdTrama();
                        t.ip = ip.Address.ToString();
                        t.valor = valorRecibido;
                        OnDataReceivedEvent(this, new EdEventArgs(t));
                    }
                }
            }

            catch (ObjectDisposedException)
            {
                // The socket was closed, for example by the finalizer; returning without re-arming
                // ends the receive loop.
                return;
            }
            // A short frame or a failed handler does not stop the listener.
            catch { }
            uSocket.BeginReceive(new AsyncCallback(RecibioED), ar.AsyncState);
        }
        
        // Se envía a ED dato para que abra la puerta
        public void abre(string IPdestino)
        {
            string ipDest = "";
            try{
                // A missing key makes ToString throw on null, which leaves ipDest empty.
                ipDest = ConfigurationManager.AppSettings["ipsentinelle"].ToString();
            }catch{
                ipDest = "";
            }
            if (secion.cableado)
            {
                Byte[] ipBytes = IPAddress.Parse(IPdestino).GetAddressBytes();
                ipBytes[0] = 0; ipBytes[1] = 0; ipBytes[2] = 0;
                _ed.Send(ipBytes, ipBytes.Length, ipDest, 9004); 
            }
            else
            {
                Envios e = new Envios();
                e.ip = IPdestino;
                e.tipo = 1;
                // Starts at 2, so T1 sends at most three more times: counts 2 and 3 pass the ">
                // intentos" check, and at 4 the entry is removed.
                e.intentos = intentos - 1;
                LtEnvios.Add(e);
                using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
                {
                    random.GetBytes(_abre);
                }
                // Restores the two header bytes after the random fill, so only the last four bytes
                // vary from call to call.
                _abre[0] = 82; _abre[1] = 255;
                _ed.Send(_abre, _abre.Length, IPdestino, puerto);
                if (!aTimer.Enabled)
                {
                    aTimer.Enabled = true;
                }
            }
        }

        public void despierta(string IPdestino)
        {
            // The first two bytes are replaced straight away, so the frame sent is
            // {68,0xDD,0,0,0,0}; send errors are swallowed.
            Byte[] bDespierta = new byte[] { 82, 255, 0, 0, 0, 0 };
            bDespierta[0] = 68;                         // 68         Para despertar la unidad
            bDespierta[1] = 0xdd;
            try
            {
                _ed.Send(bDespierta, bDespierta.Length, IPdestino, puerto);
            }
            catch { }
        }
        public void bloqueado(string IPdestino)
        {
            Envios e = new Envios();
            e.ip = IPdestino;
            e.tipo = 2;
            // Starting at 0 and with no send here, T1 delivers the reply on up to five ticks
            // (counts 0 to 4) before removing it.
            e.intentos = 0;
            LtEnvios.Add(e);
            if (!aTimer.Enabled)
            {
                aTimer.Enabled = true;
            }
        }
        public void inexistente(string IPdestino)
        {
            Envios e = new Envios();
            e.ip = IPdestino;
            e.tipo = 3;
            e.intentos = 0;
            LtEnvios.Add(e);
            if (!aTimer.Enabled)
            {
                aTimer.Enabled = true;
            }
        }


        /// <summary>
        /// Each tick resends every unconfirmed entry and bumps its count, then removes at most one
        /// expired entry and one confirmed entry. Entries left over are handled on later ticks, and
        /// the timer stops itself on the first tick that finds the list empty.
        /// </summary>
        private void T1(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (LtEnvios.Count > 0)
                {
                    Envios eBorra = null;
                    Envios eConfirmado = null;
                    foreach (Envios elemento in LtEnvios)
                    {
                        if (elemento.ip != ipRecibida)               // Se envia, porque No ha sido recibida la confirmación del anterior
                        {
                            switch (elemento.tipo)
                            {
                                case 1: _ed.Send(_abre, _abre.Length, elemento.ip, puerto); break;
                                case 2: _ed.Send(_bloqueado, _bloqueado.Length, elemento.ip, puerto); break;
                                case 3: _ed.Send(_inexistente, _inexistente.Length, elemento.ip, puerto); break;
                            }
                            
                            if (elemento.intentos > intentos) eBorra = elemento;
                        }
                        else                                        // Si, ya fue recibida la confirmación del anterior
                        {
                            // Clearing ipRecibida means one confirmation matches only one entry
                            // for that address, the first one met in this pass.
                            eConfirmado = elemento;
                            ipRecibida = "";
                        }

                        if (elemento.ip == ipRecibida)
                        {
                            eConfirmado = elemento;
                        }    
                        elemento.intentos = elemento.intentos + 1;
                    }

                    if (eBorra != null) LtEnvios.Remove(eBorra);
                    if (eConfirmado != null) LtEnvios.Remove(eConfirmado);
                }
                else
                {
                    // Stopping here means the next abre, bloqueado or inexistente call must turn
                    // the timer on again.
                    aTimer.Enabled = false;
                }
            }
            catch { }
        }

        // Para dirigirse a un puerto enviar los últimos tres números por trama por defectol puerto 9001
        public void cambiarIP(string ipAnterior, string ipNueva)
        {
            Byte[] byteIP = IPAddress.Parse(ipNueva).GetAddressBytes();
            Byte[] byteNewIP = new Byte[byteIP.Length + 1];

            byteIP.CopyTo(byteNewIP, 1);
            byteNewIP[0] = 0x46;

            _ed.Send(byteNewIP, byteNewIP.Length, ipAnterior, puerto);
        }

        // Para dirigirse al equipo Linux enviar la ip completa
        public void cambiarIPcpu(string ipED, string ipNueva)
        {
            Byte[] byteIP = IPAddress.Parse(ipNueva).GetAddressBytes();
            Byte[] byteNewIP = new Byte[byteIP.Length + 1];

            byteIP.CopyTo(byteNewIP, 1);
            byteNewIP[0] = 0x50;                    // 80     Para cambiar IP
            
            _ed.Send(byteNewIP, byteNewIP.Length, ipED, puerto);
        }

        public void cambiarSSID(string ipED, string ssid)
        {
            // Characters outside ASCII are encoded as '?' by ASCIIEncoding.
            Byte[] byteSsid = System.Text.Encoding.ASCII.GetBytes(ssid);
            Byte[] byteNewSsid = new Byte[byteSsid.Length + 1];

            byteSsid.CopyTo(byteNewSsid, 1);
            byteNewSsid[0] = 0x53;                    // 83     Para cambiar SSID dentro red inalámbrica
            
            _ed.Send(byteNewSsid, byteNewSsid.Length, ipED, puerto);
        }

        public void cambiarPW(string ipED, string pw)
        {
            // The password goes out unencrypted in the datagram, encoded like the SSID.
            Byte[] bytePW = System.Text.Encoding.ASCII.GetBytes(pw);
            Byte[] bytenewPW = new Byte[bytePW.Length + 1];

            bytePW.CopyTo(bytenewPW, 1);
            bytenewPW[0] = 0x43;                    // 67     Para cambiar password red inalámbrica
            
            _ed.Send(bytenewPW, bytenewPW.Length, ipED, puerto);
        }


        public void presencia()
        {
            // Opens a fresh client each call and closes it after one send, so nothing from this
            // send is received back on _ed.
            UdpClient client = new UdpClient();
            IPAddress groupAddress = IPAddress.Parse("239.0.0.222");
            client.JoinMulticastGroup(groupAddress);
            IPEndPoint remoteEP = new IPEndPoint(groupAddress, puerto);
            client.Send(_presencia, _presencia.Length, remoteEP);

            client.Close();
        }
        
    }

    /// <summary>
    /// One queued reply: the unit's address, the kind of reply T1 resends (1 open, 2 blocked, 3
    /// unknown) and the number of ticks it has been through so far.
    /// </summary>
    public class Envios
    {
        public string ip { get; set; }
        public int tipo { get; set; }
        public int intentos { get; set; }
    }


    /// <summary>
    /// Carries one decoded frame to DataReceived subscribers; the frame is fixed when the object is
    /// built.
    /// </summary>
    public class EdEventArgs : EventArgs
    {
        private EdTrama _trama;
        public EdEventArgs(EdTrama trama)          // El constructor de la clase
        {
            _trama = trama;
        }
        public EdTrama trama { get { return _trama; } }
    }

    /// <summary>
    /// Value decoded from an incoming frame, with the sender's address; valor is 0 for code-85
    /// frames.
    /// </summary>
    public class EdTrama
    {
        public UInt32 valor { get; set; }
        public string ip { get; set; }
    }

}
