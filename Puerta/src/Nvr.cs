/*
 * Streams up to four ONVIF cameras and keeps each slot's latest frame in a bitmap that other
 * screens read or save as JPEG. A lane, either the startup load or a lane button, looks up named
 * devices from clsDispositivos.camaras for secion.cpu and writes their address and credentials
 * into the slot's boxes. It then releases every slot and subscribes, for each slot it uses, a
 * chain of session, first profile and stream URI. At the end of that chain InitPlayer starts a
 * player into a VideoBuffer, and InitPlayback starts a worker that about every 33 ms hands
 * DrawFrame to the form's thread to copy the buffer into the slot's bitmap. Each slot's two
 * composites own everything it started, so Release must run before that slot is started again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using onvif.services;
using odm.core;
using utils;
using Puerta.clase;
using Puerta.clases;





namespace Puerta
{
    /// <summary>
    /// Form that shows up to four ONVIF cameras side by side. Each numbered set of fields is one
    /// slot: player2, videoBuff2, disposables2, playerDisposables2, account2, img2, valueipaddr2
    /// and imageBox2 all belong to slot 2, and so on. The lane buttons decide which device from the
    /// device list feeds each slot.
    /// </summary>
    public class Nvr : System.Windows.Forms.Form, video.player.IPlaybackController, Puerta.clases.clsInterfazFoto.iCamara
    {

        /// <summary>
        /// Prefix and suffix put around each slot's address box text by the address properties.
        /// </summary>
        private readonly string preff = "http://";
        private readonly string postf = "/onvif/device_service";
        private Object sync = new Object();
        private Object sync2 = new Object();
        private Object sync3 = new Object();
        private Object sync4 = new Object();
        private video.player.HostedPlayer player;
        /// <summary>
        /// Set by Initialized. All four players pass this form as their controller, so this holds
        /// whichever session reported last.
        /// </summary>
        private video.player.IPlaybackSession playbackSession;

        private video.player.HostedPlayer player2;
        private video.player.HostedPlayer player3;
        private video.player.HostedPlayer player4;

        private video.player.VideoBuffer videoBuff;
        private video.player.VideoBuffer videoBuff2;
        private video.player.VideoBuffer videoBuff3;
        private video.player.VideoBuffer videoBuff4;
        System.Windows.Threading.Dispatcher disp, disp2, disp3, disp4;

        /// <summary>
        /// Slot 1's ONVIF chain: the session, profiles and stream URI subscriptions.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable disposables = new System.Reactive.Disposables.CompositeDisposable();

        /// <summary>
        /// Slot 1's playback: the player, the handle returned by Play and the render loop's cancel
        /// action.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable playerDisposables = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable disposables2 = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable playerDisposables2 = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable disposables3 = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable playerDisposables3 = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable disposables4 = new System.Reactive.Disposables.CompositeDisposable();

        private System.Reactive.Disposables.CompositeDisposable playerDisposables4 = new System.Reactive.Disposables.CompositeDisposable();
        /// <summary>
        /// Slot 1's credentials, or null for none. Each lane sets it from the user box, and
        /// GetStreamUri reads it again when the URI arrives.
        /// </summary>
        private NetworkCredential account = null;
        private NetworkCredential account2 = null;
        private NetworkCredential account3 = null;
        private NetworkCredential account4 = null;

        /// <summary>
        /// Slot 1's frame bitmap. InitPlayback creates it and DrawFrame fills it. It is null
        /// between a lane switch and the next stream, or the error image after a snapshot taken
        /// with no frame.
        /// </summary>
        Image img;
        Image img2;
        Image img3;
        Image img4;

        /// <summary>
        /// Working references that each DrawFrame sets from the matching img field before locking
        /// it.
        /// </summary>
        Bitmap bmp, bmp2, bmp3, bmp4;

        public Nvr()
        {

            InitializeComponent();
            // All four dispatchers are the constructor thread's dispatcher. Every camera's frames
            // are therefore drawn, and every write to errBox made, on the thread that owns the
            // form's controls.
            disp = Dispatcher.CurrentDispatcher;
            disp2 = Dispatcher.CurrentDispatcher;
            disp3 = Dispatcher.CurrentDispatcher;
            disp4 = Dispatcher.CurrentDispatcher;

        }
        /// <summary>
        /// Raw native copy with destination first, source second and a count in bytes. It does no
        /// bounds or format checks.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CopyMemory")]
        public static extern void CopyMemory(IntPtr dest, IntPtr src, int count);


        public string address
        {
            get { return preff + valueipaddr.Text + postf; }
        }
        public string address2
        {
            get { return preff + valueipaddr2.Text + postf; }
        }
        public string address3
        {
            get { return preff + valueipaddr3.Text + postf; }
        }
        public string address4
        {
            get { return preff + valueipaddr4.Text + postf; }
        }

        /// <summary>
        /// Gives all four slots the same fixed address text and empty credentials.
        /// </summary>
        void limpeaAddr()
        {
            valueipaddr.Text = "127.000.0.1";
            valuename.Text = "";
            valuepass.Text = "";

            valueipaddr2.Text = "127.000.0.1";
            valuename2.Text = "";
            valuepass2.Text = "";

            valueipaddr3.Text = "127.000.0.1";
            valuename3.Text = "";
            valuepass3.Text = "";

            valueipaddr4.Text = "127.000.0.1";
            valuename4.Text = "";
            valuepass4.Text = "";

        }

        public void button1_Click(object sender, EventArgs e)
        {
            // Until the new stream reaches InitPlayback, these stay null. A snapshot taken in that
            // gap fails to save and stores the error image instead.
            img = null;
            img2 = null;
            img3 = null;
            img4 = null;


            // Clearing first means a camera not listed for this lane keeps the text set by
            // limpeaAddr instead of the previous lane's values.
            limpeaAddr();
            // The device list is fetched again on every lane press; the form keeps no copy of it
            // between lanes.
            clsDispositivos claved = new clsDispositivos();

            DataTable dt = new DataTable();

            // Each row must carry nombre, ip, usr and pw columns; the DataRow indexer throws on a
            // missing column.
            dt = claved.camaras(secion.cpu);
            // An empty table skips the loop, so both pedestrian slots keep limpeaAddr's address
            // with no credentials and still try to connect.
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    // If two rows share this name, the later row wins.
                    if (dt.Rows[x]["nombre"].ToString() == "Peaton Rostro")
                    {
                        valueipaddr.Text = dt.Rows[x]["ip"].ToString();
                        valuename.Text = dt.Rows[x]["usr"].ToString();
                        valuepass.Text = dt.Rows[x]["pw"].ToString();
                    }
                    if (dt.Rows[x]["nombre"].ToString() == "Peaton Credencial")
                    {
                        valueipaddr2.Text = dt.Rows[x]["ip"].ToString();
                        valuename2.Text = dt.Rows[x]["usr"].ToString();
                        valuepass2.Text = dt.Rows[x]["pw"].ToString();
                    }
                }
            }

            // The boxes are read before each Release. Release touches only the composites, so
            // these are the values the loop above just wrote.
            var usr = valuename.Text;
            var pas = valuepass.Text;
            // Release must run before the new session is subscribed below, or the new subscription
            // would land in the composite that Release disposes. All four slots are released even
            // though this lane starts only slots 1 and 2, so slots 3 and 4 from an earlier lane
            // stop.
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            // An empty user name gives a null account whatever the password box holds. The factory
            // then gets null, and later the player opens the stream without a user name token.
            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;

            // Only slots 1 and 2 get a factory here. Slots 3 and 4 stay released, and account3 and
            // account4 keep whatever an earlier lane set.
            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);


            // Session, profiles and stream URI are chained through callbacks. Each one goes into
            // this slot's composite, so Release cancels whichever step is still pending.
            this.disposables.Add(factory.CreateSession(new Uri(this.address)).ObserveOnCurrentDispatcher().Subscribe(
                session =>
                {
                    this.GetProfiles(session);
                },
               err =>
               {
                   // All four slots write errors into the one errBox, so when several devices
                   // fail, only the last message stays visible.
                   errBox.Text = err.Message;
               }
                ));

            // Slot 2's chain lives in disposables2, so releasing or failing one slot never cancels
            // the other slot's steps.
            this.disposables2.Add(factory2.CreateSession(new Uri(this.address2)).ObserveOnCurrentDispatcher().Subscribe(
                session2 =>
                {
                    this.GetProfiles2(session2);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));
        }

        /// <summary>
        /// Second step of a slot's chain: called from the session callback, and it passes the
        /// chosen profile on to GetStreamUri.
        /// </summary>
        private void GetProfiles(INvtSession session)
        {
            this.disposables.Add(session.GetProfiles().ObserveOnCurrentDispatcher().Subscribe(
                profs =>
                {
                    // Only the first profile the device reports is used. A device that reports
                    // none shows a message, and that slot stays blank.
                    var prof = profs.FirstOrDefault();

                    if (prof == null)
                    {
                        this.errBox.Text = "Profile is empty";
                        return;
                    }

                    this.GetStreamUri(session, prof);
                },
                err =>
                {
                    errBox.Text = err.Message;
                }
                )
                );
        }

        /// <summary>
        /// Same steps as GetProfiles, for slot 2 and its own composite.
        /// </summary>
        private void GetProfiles2(INvtSession session2)
        {
            this.disposables2.Add(session2.GetProfiles().ObserveOnCurrentDispatcher().Subscribe(
                profs2 =>
                {
                    var prof2 = profs2.FirstOrDefault();

                    if (prof2 == null)
                    {
                        this.errBox.Text = "Profile is empty";
                        return;
                    }

                    this.GetStreamUri2(session2, prof2);
                },
                err =>
                {
                    errBox.Text = err.Message;
                }
                )
                );
        }
        /// <summary>
        /// Same steps as GetProfiles, for slot 3.
        /// </summary>
        private void GetProfiles3(INvtSession session3)
        {
            this.disposables3.Add(session3.GetProfiles().ObserveOnCurrentDispatcher().Subscribe(
                profs3 =>
                {
                    var prof3 = profs3.FirstOrDefault();

                    if (prof3 == null)
                    {
                        this.errBox.Text = "Profile is empty";
                        return;
                    }

                    this.GetStreamUri3(session3, prof3);
                },
                err =>
                {
                    errBox.Text = err.Message;
                }
                )
                );
        }
        /// <summary>
        /// Same steps as GetProfiles, for slot 4.
        /// </summary>
        private void GetProfiles4(INvtSession session4)
        {
            this.disposables4.Add(session4.GetProfiles().ObserveOnCurrentDispatcher().Subscribe(
                profs4 =>
                {
                    var prof4 = profs4.FirstOrDefault();

                    if (prof4 == null)
                    {
                        this.errBox.Text = "Profile is empty";
                        return;
                    }

                    this.GetStreamUri4(session4, prof4);
                },
                err =>
                {
                    errBox.Text = err.Message;
                }
                )
                );
        }

        private void GetStreamUri(INvtSession session, Profile prof)
        {
            // Each slot asks for RTP unicast over UDP, and InitPlayer opens the stream with UDP
            // transport too; change the two together.
            StreamSetup setup = new StreamSetup
            {
                stream = StreamType.RTPUnicast,
                transport = new Transport
                {
                    protocol = TransportProtocol.UDP
                }
            };

            // The profile's token tells the device which profile the stream URI is for; the URI
            // comes back for that profile and the UDP setup above.
            this.disposables.Add(session.GetStreamUri(setup, prof.token)
                                        .ObserveOnCurrentDispatcher()
                                        .Subscribe(muri =>
                                        {
                                            // Frame size comes from the profile's encoder
                                            // resolution. A 0 × 0 resolution falls back to 720 ×
                                            // 576 in InitPlayer.
                                            var sz = new Size(prof.videoEncoderConfiguration.resolution.width, prof.videoEncoderConfiguration.resolution.height);
                                            // this.account is read when the URI arrives, not when
                                            // the session was created.
                                            this.InitPlayer(muri.uri.ToString(), this.account, sz);

                                        }, err =>
                                        {
                                            errBox.Text = err.Message;
                                        }));
        }

        /// <summary>
        /// Same request as GetStreamUri, for slot 2, going into disposables2 and InitPlayer2.
        /// </summary>
        private void GetStreamUri2(INvtSession session2, Profile prof2)
        {
            StreamSetup setup = new StreamSetup
            {
                stream = StreamType.RTPUnicast,
                transport = new Transport
                {
                    protocol = TransportProtocol.UDP
                }
            };

            this.disposables2.Add(session2.GetStreamUri(setup, prof2.token)
                                        .ObserveOnCurrentDispatcher()
                                        .Subscribe(muri2 =>
                                        {
                                            // Slot 2's buffer size comes from its own profile, so
                                            // the slots may run at different resolutions.
                                            var sz = new Size(prof2.videoEncoderConfiguration.resolution.width, prof2.videoEncoderConfiguration.resolution.height);
                                            this.InitPlayer2(muri2.uri.ToString(), this.account2, sz);

                                        }, err =>
                                        {
                                            errBox.Text = err.Message;
                                        }));
        }
        /// <summary>
        /// Same request as GetStreamUri, for slot 3, feeding InitPlayer3 with account3.
        /// </summary>
        private void GetStreamUri3(INvtSession session3, Profile prof3)
        {
            StreamSetup setup = new StreamSetup
            {
                stream = StreamType.RTPUnicast,
                transport = new Transport
                {
                    protocol = TransportProtocol.UDP
                }
            };

            this.disposables3.Add(session3.GetStreamUri(setup, prof3.token)
                                        .ObserveOnCurrentDispatcher()
                                        .Subscribe(muri3 =>
                                        {
                                            var sz = new Size(prof3.videoEncoderConfiguration.resolution.width, prof3.videoEncoderConfiguration.resolution.height);
                                            this.InitPlayer3(muri3.uri.ToString(), this.account3, sz);

                                        }, err =>
                                        {
                                            errBox.Text = err.Message;
                                        }));
        }
        /// <summary>
        /// Same request as GetStreamUri, for slot 4, feeding InitPlayer4 with account4.
        /// </summary>
        private void GetStreamUri4(INvtSession session4, Profile prof4)
        {
            StreamSetup setup = new StreamSetup
            {
                stream = StreamType.RTPUnicast,
                transport = new Transport
                {
                    protocol = TransportProtocol.UDP
                }
            };

            this.disposables4.Add(session4.GetStreamUri(setup, prof4.token)
                                        .ObserveOnCurrentDispatcher()
                                        .Subscribe(muri4 =>
                                        {
                                            var sz = new Size(prof4.videoEncoderConfiguration.resolution.width, prof4.videoEncoderConfiguration.resolution.height);
                                            this.InitPlayer4(muri4.uri.ToString(), this.account4, sz);

                                        }, err =>
                                        {
                                            errBox.Text = err.Message;
                                        }));
        }

        /// <summary>
        /// The account parameter hides the field of the same name; GetStreamUri passes the field,
        /// so both are the same object on that path.
        /// </summary>
        public void InitPlayer(string videoUri, NetworkCredential account, Size sz = default(Size))
        {
            // Each call makes a new player. If the slot is not released first, the older player
            // also stays in playerDisposables until the next Release.
            this.player = new video.player.HostedPlayer();
            // The player is added before Play is called, so Release still disposes it if Play
            // throws.
            this.playerDisposables.Add(player);

            // default(Size) is 0 × 0, which means the profile gave no size; the fallback is 720 ×
            // 576.
            if (sz != default(Size))
                this.videoBuff = new video.player.VideoBuffer(sz.Width, sz.Height, video.player.PixFrmt.bgra32);
            else
                this.videoBuff = new video.player.VideoBuffer(720, 576, video.player.PixFrmt.bgra32);
            // The buffer is attached before Play, and the same object is passed to InitPlayback
            // below. DrawFrame relies on the player, the render loop and this.videoBuff all
            // sharing it.
            player.SetVideoBuffer(this.videoBuff);

            video.player.MediaStreamInfo si;
            var transport = video.player.MediaStreamInfo.Transport.udp;
            if (account != null)
            {
                // Credentials go to the stream only when the slot has an account; otherwise the
                // stream is opened without a user name token.
                si = new video.player.MediaStreamInfo(videoUri, transport, new video.player.UserNameToken(account.UserName, account.Password));
            }
            else
            {
                si = new video.player.MediaStreamInfo(videoUri, transport);
            }

            // The handle returned by Play goes into the same composite as the player, so Release
            // stops both.
            this.playerDisposables.Add(this.player.Play(si, this));
            // Passes the buffer just built. isInitial is true on every start from this form,
            // because each lane starts its streams afresh.
            this.InitPlayback(videoBuff, true);

        }
        public void InitPlayer2(string videoUri2, NetworkCredential account2, Size sz2 = default(Size))
        {
            this.player2 = new video.player.HostedPlayer();
            this.playerDisposables2.Add(player2);

            if (sz2 != default(Size))
                this.videoBuff2 = new video.player.VideoBuffer(sz2.Width, sz2.Height, video.player.PixFrmt.bgra32);
            else
                this.videoBuff2 = new video.player.VideoBuffer(720, 576, video.player.PixFrmt.bgra32);
            player2.SetVideoBuffer(this.videoBuff2);

            video.player.MediaStreamInfo si2;
            var transport2 = video.player.MediaStreamInfo.Transport.udp;
            if (account2 != null)
            {
                si2 = new video.player.MediaStreamInfo(videoUri2, transport2, new video.player.UserNameToken(account2.UserName, account2.Password));
            }
            else
            {
                si2 = new video.player.MediaStreamInfo(videoUri2, transport2);
            }

            this.playerDisposables2.Add(this.player2.Play(si2, this));
            this.InitPlayback2(videoBuff2, true);

        }
        public void InitPlayer3(string videoUri3, NetworkCredential account3, Size sz3 = default(Size))
        {
            this.player3 = new video.player.HostedPlayer();
            this.playerDisposables3.Add(player3);

            if (sz3 != default(Size))
                this.videoBuff3 = new video.player.VideoBuffer(sz3.Width, sz3.Height, video.player.PixFrmt.bgra32);
            else
                this.videoBuff3 = new video.player.VideoBuffer(720, 576, video.player.PixFrmt.bgra32);
            player3.SetVideoBuffer(this.videoBuff3);

            video.player.MediaStreamInfo si3;
            var transport3 = video.player.MediaStreamInfo.Transport.udp;
            if (account3 != null)
            {
                si3 = new video.player.MediaStreamInfo(videoUri3, transport3, new video.player.UserNameToken(account3.UserName, account3.Password));
            }
            else
            {
                si3 = new video.player.MediaStreamInfo(videoUri3, transport3);
            }

            this.playerDisposables3.Add(this.player3.Play(si3, this));
            this.InitPlayback3(videoBuff3, true);

        }
        public void InitPlayer4(string videoUri4, NetworkCredential account4, Size sz4 = default(Size))
        {
            this.player4 = new video.player.HostedPlayer();
            this.playerDisposables4.Add(player4);

            if (sz4 != default(Size))
                this.videoBuff4 = new video.player.VideoBuffer(sz4.Width, sz4.Height, video.player.PixFrmt.bgra32);
            else
                this.videoBuff4 = new video.player.VideoBuffer(720, 576, video.player.PixFrmt.bgra32);
            player4.SetVideoBuffer(this.videoBuff4);

            video.player.MediaStreamInfo si4;
            var transport4 = video.player.MediaStreamInfo.Transport.udp;
            if (account4 != null)
            {
                si4 = new video.player.MediaStreamInfo(videoUri4, transport4, new video.player.UserNameToken(account4.UserName, account4.Password));

            }
            else
            {
                si4 = new video.player.MediaStreamInfo(videoUri4, transport4);

            }

            this.playerDisposables4.Add(this.player4.Play(si4, this));
            this.InitPlayback4(videoBuff4, true);

        }




        void Restart()
        {
        }

        /// <summary>
        /// Starts slot 1's render loop for the given buffer and creates img at the buffer's size.
        /// InitPlayer calls it once per stream start, after Play.
        /// </summary>
        void InitPlayback(video.player.VideoBuffer videoBuffer, bool isInitial)
        {
            if (videoBuffer == null)
            {
                dbg.Break();
                log.WriteError("video buffer is null");
            }

            TimeSpan renderinterval;
            try
            {
                var fps = 30;
                // The clamp keeps fps within 1 to 100, so the division below never divides by
                // zero.
                fps = (fps > 0 && fps <= 100) ? fps : 100;

                // Integer division: 1000 / 30 = 33 ms, about 30.3 frames a second.
                renderinterval = TimeSpan.FromMilliseconds(1000 / fps);
            }
            catch
            {
                // Same 33 ms the normal path gives for 30 fps.
                renderinterval = TimeSpan.FromMilliseconds(33);
            }

            // Each start gets its own source, so cancelling one slot's loop, or an older loop of
            // the same slot, leaves the other loops running.
            var cancellationTokenSource = new CancellationTokenSource();

            // Registering the cancel in playerDisposables ties the render loop's lifetime to
            // Release: disposing that composite stops this task.
            playerDisposables.Add(System.Reactive.Disposables.Disposable.Create(() =>
            {
                cancellationTokenSource.Cancel();
            }));

            // One bitmap per stream, sized to the buffer, because DrawFrame copies the buffer's
            // bytes straight into it. PIC1 and the snapshot methods hand out this same object.
            this.img = new Bitmap(videoBuffer.width, videoBuffer.height);
            var cancellationToken = cancellationTokenSource.Token;
            // The task's end is driven only by the token. The handle is not kept, and if Release
            // runs before the task starts, StartNew's token keeps the loop from running at all.
            var task = Task.Factory.StartNew(() =>
            {
                // The statistics object is created on the worker thread but updated only inside
                // the dispatched draw, on the UI thread.
                var statistics = PlaybackStatistics.Start(Restart, isInitial);

                // The worker holds one lock handle on the buffer for the loop's whole life and
                // gives it back only when the loop ends.
                using (videoBuffer.Lock())
                {
                    try
                    {
                        // WaitOne returns as soon as the token is cancelled, so Release stops the
                        // loop without waiting out the interval.
                        for (; !cancellationToken.IsCancellationRequested; cancellationToken.WaitHandle.WaitOne(renderinterval))
                        {
                            using (var processingEvent = new ManualResetEventSlim(false))
                            {
                                // The worker never touches the bitmap. It only queues the draw to
                                // this.disp and then paces; every bitmap write happens on the
                                // form's thread.
                                var asyncOp = utils.DispatcherExtensions.BeginInvoke(this.disp, new Action(delegate ()
                                {
                                    // The event is set when this block exits, even if drawing
                                    // throws, so the worker's Wait below never hangs on a failed
                                    // frame.
                                    using (System.Reactive.Disposables.Disposable.Create(() => processingEvent.Set()))
                                    {
                                        // A draw can be queued just before Release cancels the
                                        // token. This check stops that draw from touching a bitmap
                                        // that a lane switch has already replaced or set to null.
                                        if (!cancellationToken.IsCancellationRequested)
                                        {
                                            statistics.Update(videoBuffer);
                                            DrawFrame(videoBuffer, statistics);

                                        }
                                    }
                                }));

                                // Waiting here keeps at most one queued draw per camera. If the UI
                                // thread is slow, the frame rate drops instead of the dispatcher
                                // queue growing. Cancellation makes Wait throw
                                // OperationCanceledException, which ends the loop quietly below.
                                processingEvent.Wait(cancellationToken);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    { }
                    catch (Exception err)
                    {
                        dbg.Break();
                        log.WriteError(err);
                    }
                    finally
                    {

                    }
                }
            }, cancellationToken);



        }

        /// <summary>
        /// Same loop as InitPlayback for slot 2: its own token registered in playerDisposables2,
        /// img2 sized to this buffer, and DrawFrame2 for each frame.
        /// </summary>
        void InitPlayback2(video.player.VideoBuffer videoBuffer2, bool isInitial2)
        {
            if (videoBuffer2 == null)
            {
                dbg.Break();
                log.WriteError("video buffer is null");
            }

            TimeSpan renderinterval2;
            try
            {
                var fps = 30;
                fps = (fps > 0 && fps <= 100) ? fps : 100;

                renderinterval2 = TimeSpan.FromMilliseconds(1000 / fps);
            }
            catch
            {
                renderinterval2 = TimeSpan.FromMilliseconds(33);
            }

            var cancellationTokenSource2 = new CancellationTokenSource();

            playerDisposables2.Add(System.Reactive.Disposables.Disposable.Create(() =>
            {
                cancellationTokenSource2.Cancel();
            }));

            this.img2 = new Bitmap(videoBuffer2.width, videoBuffer2.height);
            var cancellationToken2 = cancellationTokenSource2.Token;
            var task = Task.Factory.StartNew(() =>
            {
                var statistics2 = PlaybackStatistics.Start(Restart, isInitial2);

                using (videoBuffer2.Lock())
                {
                    try
                    {
                        for (; !cancellationToken2.IsCancellationRequested; cancellationToken2.WaitHandle.WaitOne(renderinterval2))
                        {
                            using (var processingEvent2 = new ManualResetEventSlim(false))
                            {
                                var asyncOp = utils.DispatcherExtensions.BeginInvoke(this.disp2, new Action(delegate ()
                                {
                                    using (System.Reactive.Disposables.Disposable.Create(() => processingEvent2.Set()))
                                    {
                                        if (!cancellationToken2.IsCancellationRequested)
                                        {
                                            statistics2.Update(videoBuffer2);
                                            DrawFrame2(videoBuffer2, statistics2);

                                        }
                                    }
                                }));

                                processingEvent2.Wait(cancellationToken2);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    { }
                    catch (Exception err)
                    {
                        dbg.Break();
                        log.WriteError(err);
                    }
                    finally
                    {

                    }
                }
            }, cancellationToken2);



        }
        /// <summary>
        /// Same loop as InitPlayback for slot 3, tied to playerDisposables3 and drawing into img3.
        /// </summary>
        void InitPlayback3(video.player.VideoBuffer videoBuffer3, bool isInitial3)
        {
            if (videoBuffer3 == null)
            {
                dbg.Break();
                log.WriteError("video buffer is null");
            }

            TimeSpan renderinterval3;
            try
            {
                var fps = 30;
                fps = (fps > 0 && fps <= 100) ? fps : 100;

                renderinterval3 = TimeSpan.FromMilliseconds(1000 / fps);
            }
            catch
            {
                renderinterval3 = TimeSpan.FromMilliseconds(33);
            }

            var cancellationTokenSource3 = new CancellationTokenSource();

            playerDisposables3.Add(System.Reactive.Disposables.Disposable.Create(() =>
            {
                cancellationTokenSource3.Cancel();
            }));

            this.img3 = new Bitmap(videoBuffer3.width, videoBuffer3.height);
            var cancellationToken3 = cancellationTokenSource3.Token;
            var task = Task.Factory.StartNew(() =>
            {
                var statistics3 = PlaybackStatistics.Start(Restart, isInitial3);

                using (videoBuffer3.Lock())
                {
                    try
                    {
                        for (; !cancellationToken3.IsCancellationRequested; cancellationToken3.WaitHandle.WaitOne(renderinterval3))
                        {
                            using (var processingEvent3 = new ManualResetEventSlim(false))
                            {
                                var asyncOp = utils.DispatcherExtensions.BeginInvoke(this.disp3, new Action(delegate ()
                                {
                                    using (System.Reactive.Disposables.Disposable.Create(() => processingEvent3.Set()))
                                    {
                                        if (!cancellationToken3.IsCancellationRequested)
                                        {
                                            statistics3.Update(videoBuffer3);
                                            DrawFrame3(videoBuffer3, statistics3);

                                        }
                                    }
                                }));

                                processingEvent3.Wait(cancellationToken3);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    { }
                    catch (Exception err)
                    {
                        dbg.Break();
                        log.WriteError(err);
                    }
                    finally
                    {

                    }
                }
            }, cancellationToken3);



        }
        /// <summary>
        /// Same loop as InitPlayback for slot 4, tied to playerDisposables4 and drawing into img4.
        /// </summary>
        void InitPlayback4(video.player.VideoBuffer videoBuffer4, bool isInitial4)
        {
            if (videoBuffer4 == null)
            {
                dbg.Break();
                log.WriteError("video buffer is null");
            }

            TimeSpan renderinterval4;
            try
            {
                var fps = 30;
                fps = (fps > 0 && fps <= 100) ? fps : 100;

                renderinterval4 = TimeSpan.FromMilliseconds(1000 / fps);
            }
            catch
            {
                renderinterval4 = TimeSpan.FromMilliseconds(33);
            }

            var cancellationTokenSource4 = new CancellationTokenSource();

            playerDisposables4.Add(System.Reactive.Disposables.Disposable.Create(() =>
            {
                cancellationTokenSource4.Cancel();
            }));

            this.img4 = new Bitmap(videoBuffer4.width, videoBuffer4.height);
            var cancellationToken4 = cancellationTokenSource4.Token;
            var task = Task.Factory.StartNew(() =>
            {
                var statistics4 = PlaybackStatistics.Start(Restart, isInitial4);

                using (videoBuffer4.Lock())
                {
                    try
                    {
                        for (; !cancellationToken4.IsCancellationRequested; cancellationToken4.WaitHandle.WaitOne(renderinterval4))
                        {
                            using (var processingEvent4 = new ManualResetEventSlim(false))
                            {
                                var asyncOp = utils.DispatcherExtensions.BeginInvoke(this.disp4, new Action(delegate ()
                                {
                                    using (System.Reactive.Disposables.Disposable.Create(() => processingEvent4.Set()))
                                    {
                                        if (!cancellationToken4.IsCancellationRequested)
                                        {
                                            statistics4.Update(videoBuffer4);
                                            DrawFrame4(videoBuffer4, statistics4);

                                        }
                                    }
                                }));

                                processingEvent4.Wait(cancellationToken4);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    { }
                    catch (Exception err)
                    {
                        dbg.Break();
                        log.WriteError(err);
                    }
                    finally
                    {

                    }
                }
            }, cancellationToken4);



        }


        /// <summary>
        /// Runs on the form's thread, once per render-loop step. It copies the whole frame from the
        /// player's buffer into img, the bitmap that PIC1 and the snapshot methods hand out.
        /// </summary>
        void DrawFrame(video.player.VideoBuffer videoBuffer, PlaybackStatistics statistics)
        {

            // img is read again on every frame, so after a lane switch the draw uses whichever
            // bitmap InitPlayback stored most recently.
            bmp = (this.img as Bitmap);

            BitmapData bmpdata = null;

            try
            {
                // Format32bppArgb sits in memory as B, G, R, A bytes, the same order as the bgra32
                // buffer requested in InitPlayer, so the bytes are copied without per-pixel
                // conversion.
                bmpdata = this.bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                    ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                using (var access = videoBuffer.Lock())
                {
                    // CopyMemory checks no bounds; it copies stride × height raw bytes. The Bitmap
                    // was made at the buffer's width and height in 32bpp, so its rows are width ×
                    // 4 bytes, and the two sizes agree only while the buffer's stride is also
                    // width × 4. For 720 × 576 that is 2880 × 576 = 1,658,880 bytes. The size is
                    // read from this.videoBuff, not the parameter, so the field and the parameter
                    // must remain the same buffer, as InitPlayer sets them.
                    CopyMemory(bmpdata.Scan0, access.value.scan0Ptr, this.videoBuff.stride * this.videoBuff.height);
                }
            }
            catch (Exception err)
            {
                // A failed frame only writes its message. The loop keeps calling, so a lasting
                // fault rewrites errBox at up to about 30 times a second.
                this.errBox.Text = err.Message;
            }
            finally
            {
                this.bmp.UnlockBits(bmpdata);
            }
        }
        /// <summary>
        /// Same copy as DrawFrame for slot 2, sized from videoBuff2 and drawing into img2.
        /// </summary>
        void DrawFrame2(video.player.VideoBuffer videoBuffer2, PlaybackStatistics statistics2)
        {

            bmp2 = (this.img2 as Bitmap);

            BitmapData bmpdata2 = null;

            try
            {
                bmpdata2 = this.bmp2.LockBits(new Rectangle(0, 0, bmp2.Width, bmp2.Height),
                                    ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                using (var access2 = videoBuffer2.Lock())
                {
                    CopyMemory(bmpdata2.Scan0, access2.value.scan0Ptr, this.videoBuff2.stride * this.videoBuff2.height);
                }
            }
            catch (Exception err)
            {
                this.errBox.Text = err.Message;
            }
            finally
            {
                this.bmp2.UnlockBits(bmpdata2);
            }
        }
        /// <summary>
        /// Same copy as DrawFrame for slot 3, sized from videoBuff3.
        /// </summary>
        void DrawFrame3(video.player.VideoBuffer videoBuffer3, PlaybackStatistics statistics3)
        {

            bmp3 = (this.img3 as Bitmap);

            BitmapData bmpdata3 = null;

            try
            {
                bmpdata3 = this.bmp3.LockBits(new Rectangle(0, 0, bmp3.Width, bmp3.Height),
                                    ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                using (var access3 = videoBuffer3.Lock())
                {
                    CopyMemory(bmpdata3.Scan0, access3.value.scan0Ptr, this.videoBuff3.stride * this.videoBuff3.height);
                }
            }
            catch (Exception err)
            {
                this.errBox.Text = err.Message;
            }
            finally
            {
                this.bmp3.UnlockBits(bmpdata3);
            }
        }
        /// <summary>
        /// Same copy as DrawFrame for slot 4, sized from videoBuff4.
        /// </summary>
        void DrawFrame4(video.player.VideoBuffer videoBuffer4, PlaybackStatistics statistics4)
        {

            bmp4 = (this.img4 as Bitmap);

            BitmapData bmpdata4 = null;

            try
            {
                bmpdata4 = this.bmp4.LockBits(new Rectangle(0, 0, bmp4.Width, bmp4.Height),
                                    ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                using (var access4 = videoBuffer4.Lock())
                {
                    CopyMemory(bmpdata4.Scan0, access4.value.scan0Ptr, this.videoBuff4.stride * this.videoBuff4.height);
                }
            }
            catch (Exception err)
            {
                this.errBox.Text = err.Message;
            }
            finally
            {
                this.bmp4.UnlockBits(bmpdata4);
            }
        }

        void Release()
        {
            // A disposed CompositeDisposable disposes anything added to it afterwards right away,
            // so a fresh one is needed before the next session is subscribed. Disposing the first
            // composite cancels any ONVIF request still pending for this slot; disposing the
            // second stops the player and the render loop.
            disposables.Dispose();
            disposables = new System.Reactive.Disposables.CompositeDisposable();

            playerDisposables.Dispose();
            playerDisposables = new System.Reactive.Disposables.CompositeDisposable();
        }

        /// <summary>
        /// Same as Release, for slot 2's two composites.
        /// </summary>
        void Release2()
        {
            disposables2.Dispose();
            disposables2 = new System.Reactive.Disposables.CompositeDisposable();

            playerDisposables2.Dispose();
            playerDisposables2 = new System.Reactive.Disposables.CompositeDisposable();
        }
        /// <summary>
        /// Same as Release, for slot 3's two composites.
        /// </summary>
        void Release3()
        {
            disposables3.Dispose();
            disposables3 = new System.Reactive.Disposables.CompositeDisposable();

            playerDisposables3.Dispose();
            playerDisposables3 = new System.Reactive.Disposables.CompositeDisposable();
        }

        /// <summary>
        /// Same as Release, for slot 4's two composites.
        /// </summary>
        void Release4()
        {
            disposables4.Dispose();
            disposables4 = new System.Reactive.Disposables.CompositeDisposable();

            playerDisposables4.Dispose();
            playerDisposables4 = new System.Reactive.Disposables.CompositeDisposable();
        }

        // video.player.IPlaybackController //

        public bool Initialized(video.player.IPlaybackSession playbackSession)
        {
            // Keeps the session the player reports; returning true lets playback continue.
            this.playbackSession = playbackSession;
            return true;
        }

        public void Shutdown()
        {
        }
        /////////////////
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Per-stream counters updated once per drawn frame: rendering rate over the most recent
        /// stored frames, and a no-signal flag.
        /// </summary>
        public class PlaybackStatistics
        {
            /// <summary>
            /// All times here are milliseconds.
            /// </summary>
            public const long noSignalDelay = 200;
            /// <summary>
            /// Used by NoSignalProcessor as the silent time, in ms, before isNoSignal turns true.
            /// </summary>
            public const long noSignalTimeout = 5000;
            public const long noSignalTimeoutInitial = 5000;

            /// <summary>
            /// After 5000 ms without signal, isNoSignal turns true. After 10000 ms, Restart is
            /// called and the timer restarted, so while the signal stays absent it fires at most
            /// once every 10 seconds. Restart in this form has an empty body.
            /// </summary>
            public const long noSignalRestartTimout = 10000;

            /// <summary>
            /// The callback for a long silence; every render loop in this form passes the form's
            /// Restart.
            /// </summary>
            Action Restart;
            /// <summary>
            /// Render timestamps in Stopwatch ticks. Update reads both ends of this buffer to get
            /// avgRenderingFps, so the rate covers at most the last 128 draws.
            /// </summary>
            CircularBuffer<long> renderTimes = new CircularBuffer<long>(128);
            /// <summary>
            /// NoSignalProcessor adds the time of each step that saw a nonzero signal.
            /// </summary>
            CircularBuffer<long> decodeTimes = new CircularBuffer<long>(128);
            /// <summary>
            /// Private, so Start is the only way in; each render loop makes one at the start of its
            /// worker.
            /// </summary>
            private PlaybackStatistics(Action Restart, bool isInitial)
            {
                this.signal = 0;
                this.Restart = Restart;
                this.isInitial = isInitial;

                // Priming the generator starts its stopwatch and gives isNoSignal a value before
                // the first Update. That first step sees signal 0 with almost no elapsed time, so
                // the flag starts false.
                noSignalProcessor = NoSignalProcessor().GetEnumerator();
                UpdateNoSignal();
            }

            public static PlaybackStatistics Start(Action Restart, bool isInitial)
            {
                return new PlaybackStatistics(Restart, isInitial);
            }

            public bool isInitial
            {
                get; private set;
            }

            public bool isNoSignal
            {
                get;
                private set;
            }

            /// <summary>
            /// The value Update last took from the buffer before clearing it there.
            /// NoSignalProcessor tests only whether it is zero.
            /// </summary>
            public byte signal
            {
                get;
                private set;
            }

            public double avgRenderingFps
            {
                get;
                private set;
            }

            static double SecondsFromTicks(long ticks)
            {
                // Stopwatch ticks, not DateTime ticks. At a Frequency of 10,000,000, 5,000,000
                // ticks is 0.5 s.
                return (double)ticks / System.Diagnostics.Stopwatch.Frequency;
            }

            System.Collections.Generic.IEnumerator<bool> noSignalProcessor;

            /// <summary>
            /// Runs exactly one generator step, so the stopwatch is checked only when the
            /// constructor or Update calls this.
            /// </summary>
            void UpdateNoSignal()
            {
                noSignalProcessor.MoveNext();
                this.isNoSignal = noSignalProcessor.Current;
            }

            /// <summary>
            /// Advanced exactly once per UpdateNoSignal. Its stopwatch measures the time since the
            /// last frame with a nonzero signal.
            /// </summary>
            System.Collections.Generic.IEnumerable<bool> NoSignalProcessor()
            {
                // The stopwatch belongs to this generator, and so to this statistics object. It
                // starts when the constructor primes the enumerator.
                var timer = System.Diagnostics.Stopwatch.StartNew();
                for (; ; )
                {
                    // signal is the value Update copied from the buffer just before this step.
                    if (signal != 0)
                    {
                        decodeTimes.Enqueue(System.Diagnostics.Stopwatch.GetTimestamp());

                        isNoSignal = false;

                        timer.Restart();
                    }
                    else
                    {
                        // Trace with no signal and a draw every 33 ms: steps before 5000 ms yield
                        // false; the first step past 5000 ms sets isNoSignal true; the first step
                        // past 10000 ms calls Restart and restarts the timer. isNoSignal is not
                        // cleared here, so it stays true while the count starts again from 0.
                        if (timer.ElapsedMilliseconds > noSignalTimeout)
                        {
                            isNoSignal = true;

                            if (timer.ElapsedMilliseconds > noSignalRestartTimout)
                            {
                                // The timer restarts only when Restart is set. With a null Restart
                                // the elapsed time keeps growing, and every later silent step
                                // comes back into this block.
                                if (this.Restart != null)
                                {
                                    timer.Restart();
                                    Restart();
                                }
                            }
                        }
                    }

                    // UpdateNoSignal copies the yielded value into the property, so the property
                    // matches the value this step decided.
                    yield return isNoSignal;
                }
            }

            /// <summary>
            /// Called by the render loop once per drawn frame, on the form's thread, just before
            /// DrawFrame. It records the time, refreshes the rate, takes the signal flag, and then
            /// advances the no-signal generator by one step.
            /// </summary>
            public void Update(video.player.VideoBuffer videoBuffer)
            {
                renderTimes.Enqueue(System.Diagnostics.Stopwatch.GetTimestamp());
                // Stored frame count divided by the seconds between the oldest and newest
                // timestamps. For example, 128 frames spread over 4.2 s give about 30.5 fps. On
                // the first call both ends are the same timestamp, and the double division by 0.0
                // gives infinity instead of throwing.
                this.avgRenderingFps = renderTimes.length / SecondsFromTicks(renderTimes.last - renderTimes.first);

                using (var access = videoBuffer.Lock())
                {
                    // Reading and zeroing the flag under the buffer lock makes each signal count
                    // once. If nothing set it again since the previous draw, the next Update reads
                    // 0.
                    this.signal = access.value.signal;
                    access.value.signal = 0;
                }

                UpdateNoSignal();
            }
        }

        /// <summary>
        /// Only designer components are disposed here. Players and render loops live in the
        /// composites and are stopped by the Release methods.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private Label label1;
        private TextBox valueipaddr;
        private Label label2;
        private Label label3;
        private TextBox valuename;
        private TextBox valuepass;
        /// <summary>
        /// Shared by all four slots for error messages. Its double-click also toggles the disabled
        /// controls.
        /// </summary>
        private TextBox errBox;
        private PictureBox imageBox;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.valueipaddr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.valuename = new System.Windows.Forms.TextBox();
            this.valuepass = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.errBox = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.imageBox = new System.Windows.Forms.PictureBox();
            this.valueipaddr2 = new System.Windows.Forms.TextBox();
            this.valuename2 = new System.Windows.Forms.TextBox();
            this.valuepass2 = new System.Windows.Forms.TextBox();
            this.valueipaddr3 = new System.Windows.Forms.TextBox();
            this.valuename3 = new System.Windows.Forms.TextBox();
            this.valuepass3 = new System.Windows.Forms.TextBox();
            this.valueipaddr4 = new System.Windows.Forms.TextBox();
            this.valuename4 = new System.Windows.Forms.TextBox();
            this.valuepass4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.imageBox2 = new System.Windows.Forms.PictureBox();
            this.imageBox3 = new System.Windows.Forms.PictureBox();
            this.imageBox4 = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ip addr";
            // 
            // valueipaddr
            // 
            this.valueipaddr.Enabled = false;
            this.valueipaddr.Location = new System.Drawing.Point(61, 20);
            this.valueipaddr.Name = "valueipaddr";
            this.valueipaddr.Size = new System.Drawing.Size(100, 20);
            this.valueipaddr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(267, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "username";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(450, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "password";
            // 
            // valuename
            // 
            this.valuename.Enabled = false;
            this.valuename.Location = new System.Drawing.Point(242, 20);
            this.valuename.Name = "valuename";
            this.valuename.Size = new System.Drawing.Size(100, 20);
            this.valuename.TabIndex = 4;
            this.valuename.Visible = false;
            // 
            // valuepass
            // 
            this.valuepass.Enabled = false;
            this.valuepass.Location = new System.Drawing.Point(428, 20);
            this.valuepass.Name = "valuepass";
            this.valuepass.Size = new System.Drawing.Size(100, 20);
            this.valuepass.TabIndex = 5;
            this.valuepass.Visible = false;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(533, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 33);
            this.button1.TabIndex = 6;
            this.button1.Text = "Peaton";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // errBox
            // 
            this.errBox.Location = new System.Drawing.Point(16, 138);
            this.errBox.Multiline = true;
            this.errBox.Name = "errBox";
            this.errBox.ReadOnly = true;
            this.errBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.errBox.Size = new System.Drawing.Size(603, 73);
            this.errBox.TabIndex = 7;
            this.errBox.DoubleClick += new System.EventHandler(this.errBox_DoubleClick);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(628, 37);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(69, 33);
            this.button2.TabIndex = 9;
            this.button2.Text = "Foto Cam1";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // imageBox
            // 
            this.imageBox.Location = new System.Drawing.Point(16, 217);
            this.imageBox.Name = "imageBox";
            this.imageBox.Size = new System.Drawing.Size(326, 238);
            this.imageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageBox.TabIndex = 8;
            this.imageBox.TabStop = false;
            // 
            // valueipaddr2
            // 
            this.valueipaddr2.Enabled = false;
            this.valueipaddr2.Location = new System.Drawing.Point(61, 44);
            this.valueipaddr2.Margin = new System.Windows.Forms.Padding(2);
            this.valueipaddr2.Name = "valueipaddr2";
            this.valueipaddr2.Size = new System.Drawing.Size(100, 20);
            this.valueipaddr2.TabIndex = 10;
            // 
            // valuename2
            // 
            this.valuename2.Enabled = false;
            this.valuename2.Location = new System.Drawing.Point(242, 44);
            this.valuename2.Margin = new System.Windows.Forms.Padding(2);
            this.valuename2.Name = "valuename2";
            this.valuename2.Size = new System.Drawing.Size(100, 20);
            this.valuename2.TabIndex = 11;
            this.valuename2.Visible = false;
            // 
            // valuepass2
            // 
            this.valuepass2.Enabled = false;
            this.valuepass2.Location = new System.Drawing.Point(428, 44);
            this.valuepass2.Margin = new System.Windows.Forms.Padding(2);
            this.valuepass2.Name = "valuepass2";
            this.valuepass2.Size = new System.Drawing.Size(100, 20);
            this.valuepass2.TabIndex = 12;
            this.valuepass2.Visible = false;
            // 
            // valueipaddr3
            // 
            this.valueipaddr3.Enabled = false;
            this.valueipaddr3.Location = new System.Drawing.Point(61, 67);
            this.valueipaddr3.Margin = new System.Windows.Forms.Padding(2);
            this.valueipaddr3.Name = "valueipaddr3";
            this.valueipaddr3.Size = new System.Drawing.Size(100, 20);
            this.valueipaddr3.TabIndex = 13;
            // 
            // valuename3
            // 
            this.valuename3.Enabled = false;
            this.valuename3.Location = new System.Drawing.Point(242, 67);
            this.valuename3.Margin = new System.Windows.Forms.Padding(2);
            this.valuename3.Name = "valuename3";
            this.valuename3.Size = new System.Drawing.Size(100, 20);
            this.valuename3.TabIndex = 14;
            this.valuename3.Visible = false;
            // 
            // valuepass3
            // 
            this.valuepass3.Enabled = false;
            this.valuepass3.Location = new System.Drawing.Point(428, 67);
            this.valuepass3.Margin = new System.Windows.Forms.Padding(2);
            this.valuepass3.Name = "valuepass3";
            this.valuepass3.Size = new System.Drawing.Size(100, 20);
            this.valuepass3.TabIndex = 15;
            this.valuepass3.Visible = false;
            // 
            // valueipaddr4
            // 
            this.valueipaddr4.Enabled = false;
            this.valueipaddr4.Location = new System.Drawing.Point(61, 89);
            this.valueipaddr4.Margin = new System.Windows.Forms.Padding(2);
            this.valueipaddr4.Name = "valueipaddr4";
            this.valueipaddr4.Size = new System.Drawing.Size(100, 20);
            this.valueipaddr4.TabIndex = 16;
            // 
            // valuename4
            // 
            this.valuename4.Enabled = false;
            this.valuename4.Location = new System.Drawing.Point(242, 89);
            this.valuename4.Margin = new System.Windows.Forms.Padding(2);
            this.valuename4.Name = "valuename4";
            this.valuename4.Size = new System.Drawing.Size(100, 20);
            this.valuename4.TabIndex = 17;
            this.valuename4.Visible = false;
            // 
            // valuepass4
            // 
            this.valuepass4.Enabled = false;
            this.valuepass4.Location = new System.Drawing.Point(428, 89);
            this.valuepass4.Margin = new System.Windows.Forms.Padding(2);
            this.valuepass4.Name = "valuepass4";
            this.valuepass4.Size = new System.Drawing.Size(100, 20);
            this.valuepass4.TabIndex = 18;
            this.valuepass4.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 23);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Cam1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 46);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Cam2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 69);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Cam3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 92);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Cam4";
            // 
            // imageBox2
            // 
            this.imageBox2.Location = new System.Drawing.Point(346, 216);
            this.imageBox2.Margin = new System.Windows.Forms.Padding(2);
            this.imageBox2.Name = "imageBox2";
            this.imageBox2.Size = new System.Drawing.Size(334, 239);
            this.imageBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageBox2.TabIndex = 23;
            this.imageBox2.TabStop = false;
            // 
            // imageBox3
            // 
            this.imageBox3.Location = new System.Drawing.Point(16, 461);
            this.imageBox3.Margin = new System.Windows.Forms.Padding(2);
            this.imageBox3.Name = "imageBox3";
            this.imageBox3.Size = new System.Drawing.Size(326, 256);
            this.imageBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageBox3.TabIndex = 24;
            this.imageBox3.TabStop = false;
            // 
            // imageBox4
            // 
            this.imageBox4.Location = new System.Drawing.Point(346, 460);
            this.imageBox4.Margin = new System.Windows.Forms.Padding(2);
            this.imageBox4.Name = "imageBox4";
            this.imageBox4.Size = new System.Drawing.Size(335, 257);
            this.imageBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageBox4.TabIndex = 25;
            this.imageBox4.TabStop = false;
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(628, 75);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(69, 31);
            this.button3.TabIndex = 26;
            this.button3.Text = "Foto Cam2";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(628, 110);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(69, 27);
            this.button4.TabIndex = 27;
            this.button4.Text = "Foto Cam3";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Enabled = false;
            this.button5.Location = new System.Drawing.Point(628, 142);
            this.button5.Margin = new System.Windows.Forms.Padding(2);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(69, 28);
            this.button5.TabIndex = 28;
            this.button5.Text = "Foto Cam4";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(16, 112);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 29;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(533, 44);
            this.button6.Margin = new System.Windows.Forms.Padding(2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 31);
            this.button6.TabIndex = 30;
            this.button6.Text = "Residente";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(533, 80);
            this.button7.Margin = new System.Windows.Forms.Padding(2);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 28);
            this.button7.TabIndex = 31;
            this.button7.Text = "Trabajador";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(533, 110);
            this.button8.Margin = new System.Windows.Forms.Padding(2);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 27);
            this.button8.TabIndex = 32;
            this.button8.Text = "Vigilante";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(628, 3);
            this.button9.Margin = new System.Windows.Forms.Padding(2);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(69, 30);
            this.button9.TabIndex = 33;
            this.button9.Text = "borrar";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // Nvr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(710, 731);
            this.ControlBox = false;
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.imageBox4);
            this.Controls.Add(this.imageBox3);
            this.Controls.Add(this.imageBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.valuepass4);
            this.Controls.Add(this.valuename4);
            this.Controls.Add(this.valueipaddr4);
            this.Controls.Add(this.valuepass3);
            this.Controls.Add(this.valuename3);
            this.Controls.Add(this.valueipaddr3);
            this.Controls.Add(this.valuepass2);
            this.Controls.Add(this.valuename2);
            this.Controls.Add(this.valueipaddr2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.imageBox);
            this.Controls.Add(this.errBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.valuepass);
            this.Controls.Add(this.valuename);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.valueipaddr);
            this.Controls.Add(this.label1);
            this.Name = "Nvr";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nvr";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region more codes for NET 5

        private System.Windows.Forms.TextBox valueipaddr2;
        private System.Windows.Forms.TextBox valuename2;
        private System.Windows.Forms.TextBox valuepass2;
        private System.Windows.Forms.TextBox valueipaddr3;
        private System.Windows.Forms.TextBox valuename3;
        private System.Windows.Forms.TextBox valuepass3;
        private System.Windows.Forms.TextBox valueipaddr4;
        private System.Windows.Forms.TextBox valuename4;
        private System.Windows.Forms.TextBox valuepass4;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;

        private System.Windows.Forms.PictureBox imageBox2;
        private System.Windows.Forms.PictureBox imageBox3;
        private System.Windows.Forms.PictureBox imageBox4;

        public System.Windows.Forms.Button button2;
        //////////////////////////////////////////

        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        /// <summary>
        /// State for errBox_DoubleClick's toggle; false while the address boxes and snapshot
        /// buttons are disabled.
        /// </summary>
        private bool bandera = false;
        private bool bandera2 = false;



        /// <summary>
        /// These return the live bitmaps the render loops keep writing into, not copies. A caller
        /// that holds one sees later frames until the next InitPlayback replaces the field.
        /// </summary>
        public Image PIC1() { return img; }
        public Image PIC2() { return img2; }
        public Image PIC3() { return img3; }
        public Image PIC4() { return img4; }

        /// <summary>
        /// Only slots 1 and 2 back these. Which slot each returns must match the lane that fills
        /// it.
        /// </summary>
        public Image PICPR() { return img; }
        /// <summary>
        /// Slot 2, which the pedestrian lane fills from the Peaton Credencial device.
        /// </summary>
        public Image PICPC() { return img2; }
        /// <summary>
        /// Slot 1, which the resident lane fills.
        /// </summary>
        public Image PICR() { return img; }
        /// <summary>
        /// Slot 1, which the worker lane fills from Trabajador Rostro.
        /// </summary>
        public Image PICTR() { return img; }
        /// <summary>
        /// Slot 2, which the worker lane fills from Trabajador Credencial.
        /// </summary>
        public Image PICTC() { return img2; }
        /// <summary>
        /// Slot 1, which the guard lane fills from the row named Usuario.
        /// </summary>
        public Image PICV() { return img; }

        /// <summary>
        /// Shows slot 1's frame and writes it to Camera4.jpg in the working directory, replacing
        /// the previous file. Each snapshot method has its own name: buttons 2 to 5 use Camera1,
        /// Camera2, Camera3 and Camera10, while PR, PC, R, TR, TC and V use Camera4 through
        /// Camera9.
        /// </summary>
        public void PR()
        {
            try
            {
                imageBox.Image = img;
                String canalName = "Camera4";
                // PR runs on the form's thread, the same thread that runs DrawFrame, so no frame
                // copy is half done while Save reads the bitmap. The name has no folder, so the
                // file lands in the process's current directory.
                img.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                // With no frame yet the slot's image becomes the error resource, and PIC and PICPR
                // callers get that image afterwards. A live frame stays, as the render loop keeps
                // copying the stream into it.
                if (img == null) img = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 2, shown in imageBox2; FrmPrincipal calls it for the pedestrian
        /// credential.
        /// </summary>
        public void PC()
        {
            try
            {
                imageBox2.Image = img2;
                String canalName = "Camera5";
                img2.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img2 == null) img2 = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 1; only the file name differs.
        /// </summary>
        public void R()
        {
            try
            {
                imageBox.Image = img;
                String canalName = "Camera6";
                img.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img == null) img = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 1, with its own file name.
        /// </summary>
        public void TR()
        {
            try
            {
                imageBox.Image = img;
                String canalName = "Camera7";
                img.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img == null) img = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 2, shown in imageBox2.
        /// </summary>
        public void TC()
        {
            try
            {
                imageBox2.Image = img2;
                String canalName = "Camera8";
                img2.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img2 == null) img2 = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 1, with its own file name.
        /// </summary>
        public void V()
        {
            try
            {
                imageBox.Image = img;
                String canalName = "Camera9";
                img.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img == null) img = Puerta.Properties.Resources.error;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // bandera2 tracks the state instead of checkBox1.Checked. It starts false, so the
            // first change attaches the live bitmaps to the picture boxes and the next detaches
            // them.
            if (!bandera2)
            {
                imageBox.Image = this.img;
                imageBox2.Image = this.img2;
                imageBox3.Image = this.img3;
                imageBox4.Image = this.img4;
                bandera2 = true;
            }
            else
            {
                imageBox.Image = null;
                imageBox2.Image = null;
                imageBox3.Image = null;
                imageBox4.Image = null;

                bandera2 = false;
            }
        }
        
        //----------------------
        public void button2_Click(object sender, EventArgs e)
        {

            // Same steps as PR on slot 1, saved under the button's own file name.
            try
            {
                imageBox.Image = img;
                String canalName = "Camera1";
                img.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img == null) img = Puerta.Properties.Resources.error;
            }

        }

        private void errBox_DoubleClick(object sender, EventArgs e)
        {
            // bandera starts false. The first double-click enables the address boxes, the Peaton
            // and snapshot buttons and the checkbox; the next double-click disables them again.
            // The name and password boxes remain hidden either way.
            if (!bandera)
            {
                valueipaddr.Enabled = true;
                valueipaddr2.Enabled = true;
                valueipaddr3.Enabled = true;
                valueipaddr4.Enabled = true;

                valuename.Enabled = true;
                valuename2.Enabled = true;
                valuename3.Enabled = true;
                valuename4.Enabled = true;

                valuepass.Enabled = true;
                valuepass2.Enabled = true;
                valuepass3.Enabled = true;
                valuepass4.Enabled = true;

                button1.Enabled = true;
                button2.Enabled = true;
                button3.Enabled = true;
                button4.Enabled = true;
                button5.Enabled = true;
                checkBox1.Enabled = true;

                bandera = true;
            }
            else
            {
                bandera = false;

                valueipaddr.Enabled = false;
                valueipaddr2.Enabled = false;
                valueipaddr3.Enabled = false;
                valueipaddr4.Enabled = false;

                valuename.Enabled = false;
                valuename2.Enabled = false;
                valuename3.Enabled = false;
                valuename4.Enabled = false;

                valuepass.Enabled = false;
                valuepass2.Enabled = false;
                valuepass3.Enabled = false;
                valuepass4.Enabled = false;

                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;
                button5.Enabled = false;
                checkBox1.Enabled = false;
            }

        }
        //----------------------------------

        public void Form1_Load(object sender, EventArgs e)
        {

            // Startup loads the vehicle lane: front plate, driver face, driver credential and rear
            // plate go into slots 1 to 4.
            limpeaAddr();
            // Load fires on the first Show, so the vehicle lane starts streaming even when the
            // form is opened only for another lane, as FrmPrincipal does before calling
            // button1_Click.
            clsDispositivos claved = new clsDispositivos();

            DataTable dt = new DataTable();

            dt = claved.camaras(secion.cpu);
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    if (dt.Rows[x]["nombre"].ToString() == "Placa delantera")
                    {
                        valueipaddr.Text = dt.Rows[x]["ip"].ToString();
                        valuename.Text = dt.Rows[x]["usr"].ToString();
                        valuepass.Text = dt.Rows[x]["pw"].ToString();
                    }
                    if (dt.Rows[x]["nombre"].ToString() == "Conductor Rostro")
                    {
                        valueipaddr2.Text = dt.Rows[x]["ip"].ToString();
                        valuename2.Text = dt.Rows[x]["usr"].ToString();
                        valuepass2.Text = dt.Rows[x]["pw"].ToString();
                    }
                    if (dt.Rows[x]["nombre"].ToString() == "Conductor Credencial")
                    {
                        valueipaddr3.Text = dt.Rows[x]["ip"].ToString();
                        valuename3.Text = dt.Rows[x]["usr"].ToString();
                        valuepass3.Text = dt.Rows[x]["pw"].ToString();
                    }
                    if (dt.Rows[x]["nombre"].ToString() == "Placa trasera")
                    {
                        valueipaddr4.Text = dt.Rows[x]["ip"].ToString();
                        valuename4.Text = dt.Rows[x]["usr"].ToString();
                        valuepass4.Text = dt.Rows[x]["pw"].ToString();
                    }

                }
            }

            var usr = valuename.Text;
            var pas = valuepass.Text;
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            // All four slots get an account, or null, from their boxes. A device name missing from
            // the table leaves its user box empty, so that slot connects without credentials to
            // the limpeaAddr address.
            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;
            if (!string.IsNullOrEmpty(usr3))
            {
                account3 = new NetworkCredential(usr3, pas3);
            }
            else account3 = null;
            if (!string.IsNullOrEmpty(usr4))
            {
                account4 = new NetworkCredential(usr4, pas4);
            }
            else account4 = null;

            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);
            var factory3 = new NvtSessionFactory(account3);
            var factory4 = new NvtSessionFactory(account4);


            // All four chains start at once and finish in any order. Each touches only its own
            // slot's fields and composites, apart from the shared errBox.
            this.disposables.Add(factory.CreateSession(new Uri(this.address)).ObserveOnCurrentDispatcher().Subscribe(
                session =>
                {
                    this.GetProfiles(session);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));

            this.disposables2.Add(factory2.CreateSession(new Uri(this.address2)).ObserveOnCurrentDispatcher().Subscribe(
                session2 =>
                {
                    this.GetProfiles2(session2);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));

            this.disposables3.Add(factory3.CreateSession(new Uri(this.address3)).ObserveOnCurrentDispatcher().Subscribe(
                session3 =>
                {
                    this.GetProfiles3(session3);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));

            this.disposables4.Add(factory4.CreateSession(new Uri(this.address4)).ObserveOnCurrentDispatcher().Subscribe(
               session4 =>
               {
                   this.GetProfiles4(session4);
               },
              err =>
              {
                  errBox.Text = err.Message;
              }
               ));
        }

       

        /// <summary>
        /// Same steps as PR on slot 4, shown in imageBox4.
        /// </summary>
        public void button5_Click(object sender, EventArgs e)
        {

            try
            {
                imageBox4.Image = img4;
                String canalName = "Camera10";
                // Camera10 rather than Camera4, because Camera4 is PR's file.
                img4.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img4 == null) img4 = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 3, shown in imageBox3.
        /// </summary>
        public void button4_Click(object sender, EventArgs e)
        {
            try
            {
                imageBox3.Image = img3;
                String canalName = "Camera3";
                img3.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img3 == null) img3 = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Same steps as PR on slot 2, shown in imageBox2.
        /// </summary>
        public void button3_Click(object sender, EventArgs e)
        {
            try
            {
                imageBox2.Image = img2;
                String canalName = "Camera2";
                img2.Save(canalName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch
            {
                if (img2 == null) img2 = Puerta.Properties.Resources.error;
            }
        }

        /// <summary>
        /// Resident lane: a single device, Residente, goes into slot 1, and PICR reads it back.
        /// </summary>
        public void button6_Click(object sender, EventArgs e)
        {

            // This handler and every queued draw run on the form's thread, so no draw can run
            // between these nulls and the Release calls below; after Release, the cancelled tokens
            // stop any draw still queued.
            img = null;
            img2 = null;
            img3 = null;
            img4 = null;

            limpeaAddr();
            clsDispositivos claved = new clsDispositivos();

            DataTable dt = new DataTable();

            dt = claved.camaras(secion.cpu);
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    // The resident lane fills slot 1 only. Slots 2 to 4 are released below and not
                    // restarted.
                    if (dt.Rows[x]["nombre"].ToString() == "Residente")
                    {
                        valueipaddr.Text = dt.Rows[x]["ip"].ToString();
                        valuename.Text = dt.Rows[x]["usr"].ToString();
                        valuepass.Text = dt.Rows[x]["pw"].ToString();
                    }
                }
            }

            var usr = valuename.Text;
            var pas = valuepass.Text;
            // All four slots are released, but only slot 1 starts below. Accounts 2 to 4 end up
            // null, because limpeaAddr emptied their user boxes.
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;
            if (!string.IsNullOrEmpty(usr3))
            {
                account3 = new NetworkCredential(usr3, pas3);
            }
            else account3 = null;
            if (!string.IsNullOrEmpty(usr4))
            {
                account4 = new NetworkCredential(usr4, pas4);
            }
            else account4 = null;

            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);
            var factory3 = new NvtSessionFactory(account3);
            var factory4 = new NvtSessionFactory(account4);


            // Only slot 1's chain is subscribed, so img2 to img4 stay null, and PIC2 to PIC4
            // return null, until another lane starts them.
            this.disposables.Add(factory.CreateSession(new Uri(this.address)).ObserveOnCurrentDispatcher().Subscribe(
                session =>
                {
                    this.GetProfiles(session);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));
        }

        /// <summary>
        /// Worker lane: the face camera into slot 1 and the credential camera into slot 2, read
        /// back by PICTR and PICTC.
        /// </summary>
        public void button7_Click(object sender, EventArgs e)
        {

            img = null;
            img2 = null;
            img3 = null;
            img4 = null;

            limpeaAddr();
            clsDispositivos claved = new clsDispositivos();

            DataTable dt = new DataTable();

            dt = claved.camaras(secion.cpu);
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    // The worker lane fills slots 1 and 2 with the face and credential cameras;
                    // slots 3 and 4 are released and stay idle.
                    if (dt.Rows[x]["nombre"].ToString() == "Trabajador Rostro")
                    {
                        valueipaddr.Text = dt.Rows[x]["ip"].ToString();
                        valuename.Text = dt.Rows[x]["usr"].ToString();
                        valuepass.Text = dt.Rows[x]["pw"].ToString();
                    }
                    if (dt.Rows[x]["nombre"].ToString() == "Trabajador Credencial")
                    {
                        valueipaddr2.Text = dt.Rows[x]["ip"].ToString();
                        valuename2.Text = dt.Rows[x]["usr"].ToString();
                        valuepass2.Text = dt.Rows[x]["pw"].ToString();
                    }
                }
            }

            var usr = valuename.Text;
            var pas = valuepass.Text;
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;
            if (!string.IsNullOrEmpty(usr3))
            {
                account3 = new NetworkCredential(usr3, pas3);
            }
            else account3 = null;
            if (!string.IsNullOrEmpty(usr4))
            {
                account4 = new NetworkCredential(usr4, pas4);
            }
            else account4 = null;

            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);
            var factory3 = new NvtSessionFactory(account3);
            var factory4 = new NvtSessionFactory(account4);


            // Slots 1 and 2 start here; img3 and img4 stay null until another lane fills them.
            this.disposables.Add(factory.CreateSession(new Uri(this.address)).ObserveOnCurrentDispatcher().Subscribe(
                session =>
                {
                    this.GetProfiles(session);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));

            this.disposables2.Add(factory2.CreateSession(new Uri(this.address2)).ObserveOnCurrentDispatcher().Subscribe(
                session2 =>
                {
                    this.GetProfiles2(session2);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));
        }

        /// <summary>
        /// Guard lane: slot 1 only, read back by PICV.
        /// </summary>
        public void button8_Click(object sender, EventArgs e)
        {
            img = null;
            img2 = null;
            img3 = null;
            img4 = null;

            limpeaAddr();
            clsDispositivos claved = new clsDispositivos();

            DataTable dt = new DataTable();

            dt = claved.camaras(secion.cpu);
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    // The guard lane looks up the row named "Usuario".
                    if (dt.Rows[x]["nombre"].ToString() == "Usuario")
                    {
                        valueipaddr.Text = dt.Rows[x]["ip"].ToString();
                        valuename.Text = dt.Rows[x]["usr"].ToString();
                        valuepass.Text = dt.Rows[x]["pw"].ToString();
                    }
                }
            }

            var usr = valuename.Text;
            var pas = valuepass.Text;
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;
            if (!string.IsNullOrEmpty(usr3))
            {
                account3 = new NetworkCredential(usr3, pas3);
            }
            else account3 = null;
            if (!string.IsNullOrEmpty(usr4))
            {
                account4 = new NetworkCredential(usr4, pas4);
            }
            else account4 = null;

            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);
            var factory3 = new NvtSessionFactory(account3);
            var factory4 = new NvtSessionFactory(account4);


            // As in the resident lane, only slot 1's chain starts, and the other bitmaps stay
            // null.
            this.disposables.Add(factory.CreateSession(new Uri(this.address)).ObserveOnCurrentDispatcher().Subscribe(
                session =>
                {
                    this.GetProfiles(session);
                },
               err =>
               {
                   errBox.Text = err.Message;
               }
                ));
        }
        #endregion

        public System.Windows.Forms.Button button9;

        /// <summary>
        /// Clears every box and stops all four streams. No session is subscribed, so the slots stay
        /// idle until a lane button is pressed.
        /// </summary>
        public void button9_Click(object sender, EventArgs e)
        {
            valueipaddr.Text = "";
            valuename.Text = "";
            valuepass.Text = "";

            valueipaddr2.Text = "";
            valuename2.Text = "";
            valuepass2.Text = "";

            valueipaddr3.Text = "";
            valuename3.Text = "";
            valuepass3.Text = "";

            valueipaddr4.Text = "";
            valuename4.Text = "";
            valuepass4.Text = "";

            var usr = valuename.Text;
            var pas = valuepass.Text;
            Release();

            var usr2 = valuename2.Text;
            var pas2 = valuepass2.Text;
            Release2();

            var usr3 = valuename3.Text;
            var pas3 = valuepass3.Text;
            Release3();

            var usr4 = valuename4.Text;
            var pas4 = valuepass4.Text;
            Release4();


            // Every box was just emptied, so all four accounts end up null.
            if (!string.IsNullOrEmpty(usr))
            {
                account = new NetworkCredential(usr, pas);
            }
            else account = null;
            if (!string.IsNullOrEmpty(usr2))
            {
                account2 = new NetworkCredential(usr2, pas2);
            }
            else account2 = null;
            if (!string.IsNullOrEmpty(usr3))
            {
                account3 = new NetworkCredential(usr3, pas3);
            }
            else account3 = null;
            if (!string.IsNullOrEmpty(usr4))
            {
                account4 = new NetworkCredential(usr4, pas4);
            }
            else account4 = null;

            var factory = new NvtSessionFactory(account);
            var factory2 = new NvtSessionFactory(account2);
            var factory3 = new NvtSessionFactory(account3);
            var factory4 = new NvtSessionFactory(account4);
        }
    }

}
