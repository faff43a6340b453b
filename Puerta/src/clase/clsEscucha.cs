/*
 * Listens for UDP datagrams on port 9002 and raises DataReceived with an oiTrama for each
 * recognised one. Frames from outside the caseta are relayed to its other CPUs. The socket opens
 * as a field and the constructor starts the first receive. RecibioED re-arms the receive on every
 * path, so listening continues for the object's lifetime.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Puerta.clase
{
    class clsEscucha
    {
		public delegate void EventHandler(object sender, oiEventArgs e);
		public event EventHandler DataReceived;
		private const int puerto = 9002;
		private string ipRecibida = "";
		public long valorRecibido = 0;
		private UdpClient _pi = new UdpClient(puerto);
		public clsEscucha()
        {
            _pi.BeginReceive(RecibioED, _pi);
		}
		void RecibioED(IAsyncResult ar)
		{
			UdpClient u = (UdpClient)ar.AsyncState;
			IPEndPoint e = new IPEndPoint(IPAddress.Any, 0);
			byte[] receiveBytes = null;
			// A failed receive is passed over like an empty one, so listening goes on.
			try { receiveBytes = u.EndReceive(ar, ref e); } catch (SocketException) { }
			if (receiveBytes == null || receiveBytes.Length == 0)
			{
				u.BeginReceive(RecibioED, ar.AsyncState);
				return;
			}
			byte mensajeV = 0;
			// After reversing, index 0 holds the datagram's last byte, which picks the case: 59,
			// 85, 45, fewer than 8 bytes, or a value frame.
			Array.Reverse(receiveBytes);
			ipRecibida = e.Address.ToString();
			if (receiveBytes[0] == 59)
			{
				ipRecibida = e.Address.ToString();
			}
			else if (receiveBytes[0] == 85)
			{
				receiveBytes[0] = 0;
				oiTrama g = new oiTrama();
				g.ip = e.Address.ToString();
				g.valor = 0;
				OnDataReceivedEvent(this, new oiEventArgs(g));

			}
			else if (receiveBytes[0] == 45)
			{
				oiTrama g = new oiTrama();
				g.ip = "192.168.1.0";
				g.valor = 0;
				OnDataReceivedEvent(this, new oiEventArgs(g));

			}
			else if (receiveBytes.Length < 8)
			{
				mensajeV = 1;
			}
			else
			{
				// On a little-endian machine, the last eight datagram bytes split as follows: the
				// first four are valorRecibido, the next three are idp, and the final byte is
				// cleared. Example: 01 00 00 00 07 00 00 xx gives valor 1 and idp 7.
				receiveBytes[0] = 0;
				byte[] pasa = new byte[8];
				byte[] id = new byte[8];
				Array.Copy(receiveBytes, 0, pasa, 4, 4);
				Array.Copy(receiveBytes, 4, id, 4, 4);
				Array.Reverse(pasa);
				Array.Reverse(id);
				valorRecibido = System.BitConverter.ToInt64(id, 0);
				long idp = System.BitConverter.ToInt64(pasa, 0);
				
				// Only a nonzero value raises the event; ip then carries idp as text rather than
				// an address.
				if(valorRecibido > 0)
                {
                    oiTrama g = new oiTrama();
                    g.ip = idp.ToString();
                    g.valor = valorRecibido;
                    OnDataReceivedEvent(this, new oiEventArgs(g));

                }

			}

			// Re-armed before relaying, so the socket is listening again during the sends.
			u.BeginReceive(RecibioED, ar.AsyncState);


			// A frame from another CPU of the caseta is already a relay, so it is not relayed again.
			// Its sender is read from this call's endpoint: the next receive may already have set ipRecibida.
			if (mensajeV == 0 && !secion.cpusCaseta.Contains(e.Address.ToString()))
			{
				// A second reverse restores datagram byte order. The frame is sent from port 9010
				// to 9002 on each caseta CPU other than secion.estaip, and send errors are
				// ignored.
				Array.Reverse(receiveBytes);
				
				foreach (string s in secion.cpusCaseta)
				{
					try
					{
						if (s != secion.estaip)
						{
							// One relay at a time binds the relay port.
							lock (_pi)
							using (UdpClient client = new UdpClient(puerto + 8))
							{
								client.Send(receiveBytes, receiveBytes.Length, s, puerto);
							}
						}
					}
					catch
					{

					}
					
				}
				
			}

		}

		protected void OnDataReceivedEvent(object sender, oiEventArgs e)
		{
			if (DataReceived != null)
			{
				// A failing handler does not stop the listener.
				try { DataReceived(this, e); } catch (Exception err) { Seguro.Log("clsEscucha", err.ToString()); }
			}
		}


	}
    /// <summary>
    /// Event payload holding one oiTrama, exposed read-only through trama.
    /// </summary>
    public class oiEventArgs : EventArgs
    {
		private oiTrama _trama;
		public oiEventArgs(oiTrama trama)
        {
			this._trama = trama;
        }
		public oiTrama trama
        {
			get
            {
				return this._trama;
            }
        }
    }
	public class oiTrama
    {
		public long valor { get; set; }
		public string ip { get; set; }
	}

}
