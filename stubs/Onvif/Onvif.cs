// Stand-in for the ONVIF Device Manager client libraries (odm.core, onvif.services, utils,
// video.player) and for the IP cameras they talk to, neither of which can be had here: just the
// members that Nvr calls. A session to http://IP/onvif/device_service offers one profile and a
// stream; the player fills the video buffer with frames that show the camera's address and the
// time, drawn on a test pattern.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;

namespace onvif.services
{
    /// <summary>
    /// No network request is ever made: any host gives a session, the factory's credential is never
    /// checked as a real device would check it, and every session offers the same single 640x480
    /// profile. HostedPlayer ignores the stream's transport and user token and reports the session
    /// initialized before any frame. Instead of decoding RTSP, it draws frames on a background
    /// thread into the VideoBuffer until its returned disposable or Dispose sets the stop flag.
    /// </summary>
    public enum StreamType { RTPUnicast }
    public enum TransportProtocol { UDP }

    public class Transport { public TransportProtocol protocol; }
    public class StreamSetup { public StreamType stream; public Transport transport; }
    public class MediaUri { public string uri; }
    public class VideoResolution { public int width; public int height; }
    public class VideoEncoderConfiguration { public VideoResolution resolution; }
    public class Profile { public string token; public VideoEncoderConfiguration videoEncoderConfiguration; }
}

namespace odm.core
{
    using onvif.services;

    public interface INvtSession
    {
        IObservable<Profile[]> GetProfiles();
        IObservable<MediaUri> GetStreamUri(StreamSetup setup, string profileToken);
    }

    public class NvtSessionFactory
    {
        public NvtSessionFactory(NetworkCredential credential) { }

        public IObservable<INvtSession> CreateSession(Uri uri)
        {
            return Observable.Start(() => (INvtSession)new Sesion(uri.Host));
        }

        private class Sesion : INvtSession
        {
            private readonly string host;

            public Sesion(string host) { this.host = host; }

            public IObservable<Profile[]> GetProfiles()
            {
                var perfil = new Profile { token = "perfil1", videoEncoderConfiguration = new VideoEncoderConfiguration { resolution = new VideoResolution { width = 640, height = 480 } } };
                return Observable.Start(() => new[] { perfil });
            }

            public IObservable<MediaUri> GetStreamUri(StreamSetup setup, string profileToken)
            {
                return Observable.Start(() => new MediaUri { uri = "rtsp://" + host + "/" + profileToken });
            }
        }
    }
}

namespace utils
{
    public static class ApmExtensions
    {
        internal static readonly ConcurrentDictionary<Dispatcher, SynchronizationContext> contextos = new ConcurrentDictionary<Dispatcher, SynchronizationContext>();

        /// <summary>Delivers on the calling thread's WinForms context, the form's thread.</summary>
        public static IObservable<T> ObserveOnCurrentDispatcher<T>(this IObservable<T> fuente)
        {
            SynchronizationContext ctx = SynchronizationContext.Current;
            if (ctx == null)
                return fuente;
            contextos[Dispatcher.CurrentDispatcher] = ctx;
            return fuente.ObserveOn(ctx);
        }
    }

    public static class DispatcherExtensions
    {
        /// <summary>Runs the action on the dispatcher's thread, through its WinForms context.</summary>
        public static object BeginInvoke(Dispatcher dispatcher, Action accion)
        {
            SynchronizationContext ctx;
            if (ApmExtensions.contextos.TryGetValue(dispatcher, out ctx))
                ctx.Post(_ => accion(), null);
            else
                dispatcher.BeginInvoke(DispatcherPriority.Normal, accion);
            return accion;
        }
    }

    public static class dbg
    {
        public static void Break()
        {
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
        }
    }

    public static class log
    {
        public static void WriteError(string mensaje) { Console.Error.WriteLine(mensaje); }
        public static void WriteError(Exception error) { Console.Error.WriteLine(error); }
    }

    public class CircularBuffer<T>
    {
        private readonly T[] datos;
        private int inicio, cuenta;

        public CircularBuffer(int capacity) { datos = new T[capacity]; }

        public void Enqueue(T valor)
        {
            datos[(inicio + cuenta) % datos.Length] = valor;
            if (cuenta < datos.Length) cuenta++; else inicio = (inicio + 1) % datos.Length;
        }

        public int length { get { return cuenta; } }
        public T first { get { return datos[inicio]; } }
        public T last { get { return datos[(inicio + cuenta - 1 + datos.Length) % datos.Length]; } }
    }
}

namespace video.player
{
    public enum PixFrmt { bgra32 }

    public interface IPlaybackSession { }

    public interface IPlaybackController
    {
        bool Initialized(IPlaybackSession playbackSession);
        void Shutdown();
    }

    public class UserNameToken
    {
        public UserNameToken(string user, string pass) { }
    }

    public class MediaStreamInfo
    {
        public enum Transport { udp }

        public readonly string uri;

        public MediaStreamInfo(string uri, Transport transport) { this.uri = uri; }
        public MediaStreamInfo(string uri, Transport transport, UserNameToken token) : this(uri, transport) { }
    }

    /// <summary>A frame buffer in unmanaged memory, 4 bytes a pixel.</summary>
    public class VideoBuffer
    {
        public class Datos { public IntPtr scan0Ptr; public byte signal; }

        public class Acceso : IDisposable
        {
            public Datos value;
            public void Dispose() { }
        }

        private readonly Datos datos = new Datos();
        public readonly int width, height, stride;

        public VideoBuffer(int w, int h, PixFrmt formato)
        {
            width = w; height = h; stride = w * 4;
            datos.scan0Ptr = Marshal.AllocHGlobal(stride * height);
        }

        public Acceso Lock() { return new Acceso { value = datos }; }
    }

    /// <summary>Plays a camera's stream: a test pattern with the camera's address, 10 frames a second.</summary>
    public class HostedPlayer : IDisposable
    {
        private VideoBuffer buffer;
        private volatile bool parar;

        public void SetVideoBuffer(VideoBuffer buffer) { this.buffer = buffer; }

        public IDisposable Play(MediaStreamInfo info, IPlaybackController controller)
        {
            controller.Initialized(new Sesion());
            string camara = new Uri(info.uri).Host;
            var hilo = new Thread(() =>
            {
                using (var cuadro = new Bitmap(buffer.width, buffer.height, PixelFormat.Format32bppArgb))
                using (var letra = new Font(FontFamily.GenericSansSerif, buffer.height / 12f))
                {
                    for (int n = 0; !parar; n++, Thread.Sleep(100))
                    {
                        using (Graphics g = Graphics.FromImage(cuadro))
                        {
                            g.Clear(Color.DarkSlateBlue);
                            for (int x = 0; x < buffer.width; x += buffer.width / 8)
                                g.FillRectangle(((x / (buffer.width / 8)) % 2 == 0) ? Brushes.SteelBlue : Brushes.MidnightBlue, x, 0, buffer.width / 8, buffer.height / 6);
                            g.DrawString(camara, letra, Brushes.White, 10, buffer.height / 3);
                            g.DrawString(DateTime.Now.ToString("HH:mm:ss") + "  #" + n, letra, Brushes.Yellow, 10, buffer.height / 2);
                        }
                        BitmapData d = cuadro.LockBits(new Rectangle(0, 0, buffer.width, buffer.height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                        byte[] fila = new byte[buffer.stride * buffer.height];
                        Marshal.Copy(d.Scan0, fila, 0, fila.Length);
                        cuadro.UnlockBits(d);
                        VideoBuffer.Acceso a = buffer.Lock();
                        Marshal.Copy(fila, 0, a.value.scan0Ptr, fila.Length);
                        a.value.signal = 1;
                    }
                }
            }) { IsBackground = true };
            hilo.Start();
            return System.Reactive.Disposables.Disposable.Create(() => parar = true);
        }

        public void Dispose() { parar = true; }

        private class Sesion : IPlaybackSession { }
    }
}
