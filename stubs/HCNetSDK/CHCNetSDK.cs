// Stand-in for Hikvision's CHCNetSDK wrapper (and the camera behind it), which cannot be had
// here: just the members that clsCamara calls. A login to any address gives a session; a JPEG
// capture writes a picture showing the camera's address, channel and time.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Login ignores port, user and password and always reports one channel, where a real device would
/// refuse wrong credentials. Preview and voice calls only hand out a handle and never call their
/// callbacks. PTZ, alarm-output and stop calls only check that the handle exists and move nothing.
/// </summary>
public class CHCNetSDK
{
    public struct NET_DVR_DEVICEINFO_V30 { public byte byChanNum; }

    public struct NET_DVR_PREVIEWINFO
    {
        public IntPtr hPlayWnd;
        public int lChannel;
        public uint dwStreamType;
        public uint dwLinkMode;
        public bool bBlocked;
    }

    public struct NET_DVR_JPEGPARA
    {
        public ushort wPicSize;
        public ushort wPicQuality;
    }

    public delegate void REALDATACALLBACK(int lRealHandle, uint dwDataType, ref byte pBuffer, uint dwBufSize, IntPtr pUser);
    public delegate void VOICEDATACALLBACKV30(int lVoiceComHandle, string pRecvDataBuffer, uint dwBufSize, byte byAudioFlag, IntPtr pUser);

    private const uint NET_DVR_NOERROR = 0, NET_DVR_NOINIT = 3, NET_DVR_USERNOTEXIST = 47;
    private static bool iniciado;
    private static uint ultimoError;
    private static int siguiente;
    private static readonly Dictionary<int, string> usuarios = new Dictionary<int, string>();
    private static readonly HashSet<int> canales = new HashSet<int>();

    private static bool Resultado(bool ok, uint error)
    {
        ultimoError = ok ? NET_DVR_NOERROR : error;
        return ok;
    }

    public static bool NET_DVR_Init() { return Resultado(iniciado = true, 0); }
    public static bool NET_DVR_Cleanup() { usuarios.Clear(); canales.Clear(); iniciado = false; return Resultado(true, 0); }
    public static uint NET_DVR_GetLastError() { return ultimoError; }

    public static int NET_DVR_Login_V30(string ip, int port, string user, string pw, ref NET_DVR_DEVICEINFO_V30 info)
    {
        if (!Resultado(iniciado, NET_DVR_NOINIT)) return -1;
        usuarios[++siguiente] = ip;
        info.byChanNum = 1;
        return siguiente;
    }

    public static bool NET_DVR_Logout(int usuario) { return Resultado(usuarios.Remove(usuario), NET_DVR_USERNOTEXIST); }

    private static int Canal(int usuario)
    {
        if (!Resultado(usuarios.ContainsKey(usuario), NET_DVR_USERNOTEXIST)) return -1;
        canales.Add(++siguiente);
        return siguiente;
    }

    public static int NET_DVR_RealPlay_V40(int usuario, ref NET_DVR_PREVIEWINFO info, REALDATACALLBACK cb, IntPtr pUser) { return Canal(usuario); }
    public static bool NET_DVR_StopRealPlay(int handle) { return Resultado(canales.Remove(handle), NET_DVR_USERNOTEXIST); }
    public static bool NET_DVR_PTZControl(int handle, uint comando, uint parar) { return Resultado(canales.Contains(handle), NET_DVR_USERNOTEXIST); }
    public static int NET_DVR_StartVoiceCom_V30(int usuario, uint canal, bool sinCodificar, VOICEDATACALLBACKV30 cb, IntPtr pUser) { return Canal(usuario); }
    public static bool NET_DVR_StopVoiceCom(int handle) { return Resultado(canales.Remove(handle), NET_DVR_USERNOTEXIST); }
    public static bool NET_DVR_SetAlarmOut(int usuario, int puerto, int valor) { return Resultado(usuarios.ContainsKey(usuario), NET_DVR_USERNOTEXIST); }

    public static bool NET_DVR_CaptureJPEGPicture(int usuario, int canal, ref NET_DVR_JPEGPARA para, string archivo)
    {
        string ip;
        if (!Resultado(usuarios.TryGetValue(usuario, out ip), NET_DVR_USERNOTEXIST)) return false;
        using (var b = new Bitmap(704, 576))
        using (Graphics g = Graphics.FromImage(b))
        using (var f = new Font(FontFamily.GenericSansSerif, 40))
        {
            g.Clear(Color.DarkGreen);
            g.DrawString(ip + " canal " + canal, f, Brushes.White, 20, 200);
            g.DrawString(DateTime.Now.ToString("HH:mm:ss"), f, Brushes.Yellow, 20, 300);
            b.Save(archivo, ImageFormat.Jpeg);
        }
        return true;
    }
}
