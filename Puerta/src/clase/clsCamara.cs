/*
 * Wraps a CHCNetSDK session for one camera: start-up, login, live preview into a window handle,
 * JPEG capture, PTZ, two-way audio and an alarm output. State lives in three handles that use -1
 * for none: m_lUserID from Login, m_lRealHandle from Preview and m_lVoiceTalkHandle from
 * startVoiceTalk. Capture, audio and alarm calls pass m_lUserID and PtzControl passes the preview
 * handle, so Login comes first. Login and Preview are toggles. Login, preview and capture failures
 * only store error text in str and return without throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;





namespace Puerta.clase
{
    class clsCamara
    {
        /// <summary>
        /// Holds the text of the latest SDK failure from Login, Preview or foto, built from
        /// iLastErr.
        /// </summary>
        String str;
        UInt32 iLastErr = 0;
        private Int32 m_lUserID = -1;
        private bool m_bInitSDK = false;
        public int m_lRealHandle = -1;

        private CHCNetSDK.VOICEDATACALLBACKV30 m_fVoiceData = null;
        public Int32 m_lVoiceTalkHandle = -1;
        private bool voiceTalkEnabled = false;
        /// <summary>
        /// Counter appended to capture file names by foto, so successive captures of this instance
        /// get distinct names.
        /// </summary>
        int idf = 0;

        /// <summary>
        /// The SDK is initialised once per instance, and m_bInitSDK records the result so that Exit
        /// calls Cleanup only after a successful Init.
        /// </summary>
        public clsCamara()
        {
            //init net sdk
            m_bInitSDK = CHCNetSDK.NET_DVR_Init();
            if (m_bInitSDK == false)
            {
                MessageBox.Show("NET_DVR_Init error!");
            }

        }
        /// <summary>
        /// Toggles the session. With no login it logs in; with a login and no preview it logs out
        /// and resets m_lUserID to -1; while a preview runs it does nothing. Any empty argument
        /// returns before the device is touched.
        /// </summary>
        public void Login(string textBoxIP, string textBoxPort, string textBoxUserName, string textBoxPassword)
        {
            if (textBoxIP == "" || textBoxPort == "" || textBoxUserName == "" || textBoxPassword == "")
            {
                return;
            }
            //login on the device
            if (m_lUserID < 0)
            {
                string DVRIPAddress = textBoxIP; //设备IP地址
                // Int16.Parse throws on non-numeric text and on ports above 32767, and the
                // exception leaves this method.
                Int16 DVRPortNumber = Int16.Parse(textBoxPort);//设备服务端口号
                string DVRUserName = textBoxUserName;//设备登录用户名
                string DVRPassword = textBoxPassword;//设备登录密码
                CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();

                m_lUserID = CHCNetSDK.NET_DVR_Login_V30(DVRIPAddress, DVRPortNumber, DVRUserName, DVRPassword, ref DeviceInfo);
                // A negative ID means the login failed; m_lUserID keeps that value, so the next
                // call tries to log in again.
                if (m_lUserID < 0)
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_Login_V30 failed, error code= " + iLastErr; //登录失败，输出错误号
                    return;
                }
                else
                {
                    //登录成功
                }
            }
            else
            {
                //若此时是预览状态，则停止预览
                if (m_lRealHandle >= 0)
                {
                    return;
                }
                //注销登录 Logout the device
                if (!CHCNetSDK.NET_DVR_Logout(m_lUserID))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_Logout failed, error code= " + iLastErr;
                    return;
                }
                m_lUserID = -1;
            }
        
        return;
        }

        /// <summary>
        /// Toggles the preview of the logged-in session. With none running it starts one on the
        /// given channel inside RealPlayWnd; otherwise it stops it and resets m_lRealHandle to -1.
        /// It returns at once when there is no login.
        /// </summary>
        public void Preview(IntPtr RealPlayWnd, string textBoxChannel)
    {
        if (m_lUserID < 0)
        {
            return;
        }
            if (m_lRealHandle < 0)
            {
                CHCNetSDK.NET_DVR_PREVIEWINFO lpPreviewInfo = new CHCNetSDK.NET_DVR_PREVIEWINFO();
                lpPreviewInfo.hPlayWnd = RealPlayWnd;//预览窗口
                // The channel text is parsed as Int16, so non-numeric input throws here before the
                // SDK is called.
                lpPreviewInfo.lChannel = Int16.Parse(textBoxChannel);//预览的设备通道
                lpPreviewInfo.dwStreamType = 0;//码流类型：0-主码流，1-子码流，2-码流3，3-码流4，以此类推
                lpPreviewInfo.dwLinkMode = 0;//连接方式：0- TCP方式，1- UDP方式，2- 多播方式，3- RTP方式，4-RTP/RTSP，5-RSTP/HTTP 
                lpPreviewInfo.bBlocked = true; //0- 非阻塞取流，1- 阻塞取流
                                                
                CHCNetSDK.REALDATACALLBACK RealData = new CHCNetSDK.REALDATACALLBACK(RealDataCallBack);//预览实时流回调函数
                
                m_lRealHandle = CHCNetSDK.NET_DVR_RealPlay_V40(m_lUserID, ref lpPreviewInfo, null, IntPtr.Zero);
                if (m_lRealHandle < 0)
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_RealPlay_V40 failed, error code= " + iLastErr; //预览失败，输出错误号
                    return;
                }
                else
                {
                    //预览成功
                }
            }
            else
            {
                //停止预览
                if (!CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopRealPlay failed, error code= " + iLastErr;
                    return;

                }
                m_lRealHandle = -1;

            }
        return;
        }

        public void RealDataCallBack(Int32 lRealHandle, UInt32 dwDataType, ref byte pBuffer, UInt32 dwBufSize, IntPtr pUser)
    {
       return;
    }
        /// <summary>
        /// Stops a running preview and clears the handle whatever the SDK returns.
        /// </summary>
        public void Stop()
        {
            //停止预览
            if (m_lRealHandle >= 0)
            {
                CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle);
                m_lRealHandle = -1;
            }
        }
        /// <summary>
        /// Logs out and releases the SDK. It leaves the preview handle, the voice handle and
        /// m_lUserID as they are.
        /// </summary>
        public void Exit()
        {
            //注销
            if (m_lUserID >= 0)
            {
                CHCNetSDK.NET_DVR_Logout(m_lUserID);
            }
            //释放SDK资源
            if (m_bInitSDK == true)
            {
                CHCNetSDK.NET_DVR_Cleanup();

            }
        }
        /// <summary>
        /// Captures a JPEG from channel 1 into a file in the current directory and returns a copy
        /// in memory. When capture fails it returns the error resource image instead. Ncamara only
        /// affects the file name.
        /// </summary>
        public Image foto(Int32 Ncamara)
        {
            Image imga = Puerta.Properties.Resources.error;
            //捕获JEPG图像
            idf ++;
            Image imgb;
            // Example: Ncamara 2 on this instance's third call gives Camera23.jpg; any leftover
            // file of that name is deleted first.
            string sJpegPicFileName = "Camera" + Ncamara.ToString().Trim() + idf.ToString().Trim() + ".jpg";//图片保存路径和文件名
            if (System.IO.File.Exists(sJpegPicFileName))
            {
                System.IO.File.Delete(sJpegPicFileName);
            }
            Int32 lChannel = Int16.Parse("1"); //通道号

            CHCNetSDK.NET_DVR_JPEGPARA lpJpegPara = new CHCNetSDK.NET_DVR_JPEGPARA();
            lpJpegPara.wPicQuality = 0; //图像质量
            lpJpegPara.wPicSize = 255; //抓图分辨率

            //JEPG抓图，数据保存在指定的文件中
            if (!CHCNetSDK.NET_DVR_CaptureJPEGPicture(m_lUserID, lChannel, ref lpJpegPara, sJpegPicFileName))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_CaptureJPEGPicture failed, error code= " + iLastErr;
                return imga;
                //捕获图片失败，输出错误号   
            }
            else
            {
                //捕获图片成功
                str = "Successful to capture the JPEG file and the saved file is " + sJpegPicFileName;
                // Image.FromFile keeps the file locked until the image is disposed. Cloning into a
                // Bitmap and disposing the loaded image leaves the returned copy independent of
                // the file.
                imga = System.Drawing.Image.FromFile(sJpegPicFileName);
                imgb = (Bitmap)imga.Clone();
               
                imga.Dispose();
                return imgb;
            }
         
        }

        //云台控制
        public bool PtzControl(uint dwPtzCommand, uint dwStop)
        {
            // Passes the preview handle, so it acts on the stream started by Preview. A failure
            // shows a message box and returns false.
            if (!CHCNetSDK.NET_DVR_PTZControl(m_lRealHandle, dwPtzCommand, dwStop))
            {
                MessageBox.Show("Fail to ptz control");
                return false;
            }
            return true;
            
        }
        //开启语音对讲
        public bool startVoiceTalk()
        {
            // Returns false when talk is already on or the SDK start fails; only a non-negative
            // handle sets voiceTalkEnabled.
            if (isVoiceTalkEnabled() == true)
            {
                return false;
            }

            uint dwVoiceChan = 0;
            dwVoiceChan = uint.Parse("1");

            bool bNeedCBNoEncData = false;

            // The delegate is kept in a field so the garbage collector does not reclaim it while
            // native code may still call it.
            m_fVoiceData = new CHCNetSDK.VOICEDATACALLBACKV30(VoiceTalkCallBack);
            m_lVoiceTalkHandle = CHCNetSDK.NET_DVR_StartVoiceCom_V30(m_lUserID, dwVoiceChan, bNeedCBNoEncData, m_fVoiceData, IntPtr.Zero);

            if (m_lVoiceTalkHandle < 0)
            {
                return false;
            }
            else
            {
                voiceTalkEnabled = true;
                return true;
            }
        }
        public bool isVoiceTalkEnabled()
        {
            return voiceTalkEnabled;
        }
        //停止语音对讲
        public void stopVoiceTalk()
        {
            // Flag and handle are cleared only when the SDK stop succeeds, so a failed stop leaves
            // talk marked as enabled.
            if (isVoiceTalkEnabled() == true && CHCNetSDK.NET_DVR_StopVoiceCom(m_lVoiceTalkHandle))
            {
                m_lVoiceTalkHandle = -1;
                voiceTalkEnabled = false;
            }
        }

        public void VoiceTalkCallBack(Int32 lVoiceComHandle, string pRecvDataBuffer, UInt32 dwBufSize, byte byAudioFlag, IntPtr pUser)
        {
        }

        //Alarma
        public bool VoiceAbla()
        {
            bool bRet = true;

            if (!CHCNetSDK.NET_DVR_SetAlarmOut(m_lUserID, 255, 1))
            {
                bRet =  false ;
            }

            return bRet;
        }
        public bool VoiceCalla()
        {
            bool bRet = true;

            if (!CHCNetSDK.NET_DVR_SetAlarmOut(m_lUserID, 255, 0))
            {
                bRet = false;
            }

            return bRet;
        }
    }
}
