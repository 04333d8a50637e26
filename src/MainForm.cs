/*
 * Runs the main window of a small media player that drives an Mplayer instance drawing into the
 * Screen panel. Open, Play/Pause, Stop, mute, the volume slider and the seek bar all act through
 * start, quit and mp's Volume and Time_Pos. quit stores the file's position, so the next start of
 * the same file seeks back to it. Two flags on the image buttons hold shared state:
 * ButtonPlay.m_bChanged means paused and ButtonVolume.m_bChanged means muted, and volume changes
 * consult them. Playtimer polls mp each second to refresh the time label and seek bar, while
 * version-check results and resize requests are queued onto the UI thread with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SkinSoft.OSSkin;
using renroFen.JSON;
using renroFen.Net;
using renroFen.Properties;
using Timer = System.Windows.Forms.Timer;

namespace renroFen
{
    public class MainForm : Form
    {
        /// <summary>
        /// Compared with the server's "version" value in DoVersionCheck, so it must stay parseable
        /// by System.Version.
        /// </summary>
        public static string m_strVersion = "1.1.0";
        /// <summary>
        /// Set in the constructor so static code can reach the window; DoVersionCheck posts its
        /// dialog through it.
        /// </summary>
        public static MainForm m_This = null;
        /// <summary>
        /// The constructor reads this flag and m_OpenFileName only once, so both must be set before
        /// the form is created for a file to start at once.
        /// </summary>
        public static bool m_bStartMain = false;
        public static string m_OpenFileName = null;
        /// <summary>
        /// Player wrapper bound to the Screen panel; HasInstense guards nearly every call made on
        /// it.
        /// </summary>
        private Mplayer mp;
        /// <summary>
        /// Last slider volume, updated only while playing unpaused and unmuted; AutoScreenSize
        /// writes it back to the slider.
        /// </summary>
        public double VolumeValue = 100;
        public static AppUserAgent userAgent;
        /// <summary>
        /// Set by DoVersionCheck together with m_url and read later by ShowCheckVersionMessage on
        /// the UI thread.
        /// </summary>
        public JsonString m_message;
        public JsonString m_url;
        /// <summary>
        /// Seek bar position from 0 to 100, kept so AutoScreenSize can put it back after a
        /// relayout.
        /// </summary>
        public double SkinTrackBarVaule;

        /// <summary>
        /// Size passed to DoSize, held here until DoSizeAct runs on the UI thread.
        /// </summary>
        public int m_ResizW;
        public int m_ResizH;

        public MainForm()
        {
            m_This = this;
            InitializeComponent();

            // Created after InitializeComponent, because the Screen panel must exist before it is
            // handed over.
            mp = new Mplayer(Screen);
            // Play and Stop stay disabled until a start succeeds.
            ButtonPlay.Enabled = false;
            ButtonStop.Enabled = false;
            playerPanel.SkinTrackBar.MouseDown += SkinTrackBar_MouseDown;
            playerPanel.SkinTrackBar.MouseUp += SkinTrackBar_MouseUp;
            playerPanel.SkinTrackBar.MouseMove += SkinTrackBar_MouseMove;
            OSSkin.ApplySkin(this, true);

            if (m_bStartMain)
            {
                start(m_OpenFileName);
            }
        }

        private void start(string filename)
        {
            // A running player is shut down first, which also records its resume position.
            if (mp.HasInstense()) quit();

            mp.Filename = filename;
            start();
        }

        public string GetShortName( string FileName  )
        {
            string strShortName = FileName;
            // Longer names are cut to 36 characters plus "...", so the label shows at most 39.
            if ( strShortName.Length > 36 )
            {
                strShortName = strShortName.Substring(0, 36);
                strShortName += "...";
            }
            return strShortName;
        }

        private void start()
        {
            if (mp.HasInstense()) quit();

            // The buttons, label and timer change only when mp.Start reports success.
            if (mp.Start())
            {
               
                ButtonPlay.Enabled = true;
                ButtonStop.Enabled = true;

                lblStatus.Text = GetShortName(Path.GetFileName(mp.Filename));

                // A new start plays, so a pause and its images end here; a mute stays.
                ButtonPlay.HoverImage = Resources.ButtonPlayHover;
                ButtonPlay.NormalImage = Resources.ButtonPlay;
                ButtonPlay.DownImage = Resources.ButtonPlayDown;
                ButtonPlay.m_bChanged = false;
                // Mute survives a new start: volume is 0 while muted, else the slider value.
                mp.Volume = ButtonVolume.m_bChanged ? 0 : Volume.Value;
                if (mp.mediaType == MediaType.File)
                {
                    // Seek to the last media.
                    string last = mp.Setting[SetVars.LastMedia];
                    if (last != null)
                    {
                        if (last.StartsWith(mp.Filename.ToLower()))
                        {
                            int i = last.LastIndexOf(':');
                            string time_pos = last.Substring(i + 1);
                            double time = double.Parse(time_pos);
                            seek(time);
                        }
                    }
                }
                // Starts the once-a-second poll that updates the label and seek bar.
                Playtimer.Start();
            }
        }

        private void pause()
        {
            if (mp.HasInstense())
            {
                mp.Pause();
                Playtimer.Stop();
            }
        }

        private void stop()
        {
            if (mp.HasInstense()) mp.Stop();
            Playtimer.Stop();
        }

        private void quit()
        {
            // Only file media get a resume entry: lowercased filename, a colon, then the position
            // in seconds.
            if (mp.HasInstense() && mp.mediaType == MediaType.File)
            {
                mp.Setting[SetVars.LastMedia] = mp.Filename.ToLower() + ":" + mp.Time_Pos;
                mp.Setting.WriteSetting();
            }
            // stop() runs after mp.Quit, so Playtimer halts even when no instance existed.
            mp.Quit();
            stop();
        }

        private void restart()
        {
            restart(mp.CurrentSubtitle);
        }

        private void restart(Subtitle sub)
        {
            if (mp.HasInstense())
            {
                // Name, media type and position are taken before quit and put back on mp before
                // start; the position is backed off half a second.
                double time_pos = mp.Time_Pos - 0.5;
                string filename = mp.Filename;
                MediaType mediaType = mp.mediaType;
                quit();
                mp.CurrentSubtitle = sub;
                mp.Filename = filename;
                mp.mediaType = mediaType;
                start();
                // start has already sought to the entry quit just wrote; this then moves playback
                // to the half-second-earlier time.
                mp.Time_Pos = time_pos;
            }
        }

        private void seek(double time_pos)
        {
            mp.Time_Pos = time_pos;
        }

        public string ReturnTimeFormat(int time)
        {
            
            string sTime = null;

            // Pads single digits: 7 becomes "07", while 42 and 123 are returned as they are.
            if (time < 10)
            {
                sTime = "0" + time;
            }
            else
            {
                sTime = time.ToString();
            }
            return sTime;
        }


        private void Playtimer_Tick(object sender, EventArgs e)
        {
            if (mp.HasInstense())
            {
                // Both values are truncated to whole seconds before formatting.
                int time = (int)mp.Time_Pos;
                int length = (int)mp.Length;
                if (time != 0 && length != 0)
                {
                    // For time 3725 this gives 3725/3600 = 1, 3725/60%60 = 2, 3725%60 = 5, so
                    // "01:02:05".
                    string strTime = ReturnTimeFormat(time /3600) + ":" + ReturnTimeFormat(time / 60 % 60) + ":" + ReturnTimeFormat(time % 60);


                    string strLength = ReturnTimeFormat(length / 3600) + ":" + ReturnTimeFormat(length / 60 % 60) + ":" + ReturnTimeFormat(length % 60);

                    lblTime.Text = strTime + " / " + strLength;
                    // Seek bar holds a percentage: 30 s into 120 s gives 100*30/120 = 25.
                    playerPanel.SkinTrackBar.Value = (100 * time) / length;
                    SkinTrackBarVaule = playerPanel.SkinTrackBar.Value;

                }
                else
                {
                    lblTime.Text = "00:00:00/00:00:00";
                    playerPanel.SkinTrackBar.Value = 0;
                    SkinTrackBarVaule = 0;
                }
            }
            else
            {
                // With no instance left, quit cleans up and, through stop(), halts this timer, so
                // this branch runs once; the bar is shown full.
                quit();
                playerPanel.SkinTrackBar.Value = 100;
            }
        }                   
     
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form's auto scaling moves the controls after SizeChanged has laid them out.
            AutoScreenSize();
            // CheckTimer fires about a second after load and stops itself on its first tick.
            CheckTimer.Start();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (mp.HasInstense())
            {
                mp.Stop();
                mp.Quit();
            }

            base.OnClosing(e);
        }

        // On ButtonPlay Click.
        private void ButtonPlay_Click(object sender, EventArgs e)
        {
            // Not paused: pause a running player, or start one if none exists.
            if (!ButtonPlay.m_bChanged)
            {
                if (mp.HasInstense())
                {
                    // Stopping Playtimer with the pause leaves the label and bar frozen at the
                    // pause point.
                    mp.Pause();
                    Playtimer.Stop();

                    ButtonPlay.HoverImage = Resources.ButtonPauseHover;
                    ButtonPlay.NormalImage = Resources.ButtonPause;
                    ButtonPlay.DownImage = Resources.ButtonPauseDown;

                    ButtonPlay.m_bChanged = true;
                }
                else
                {
                    // With no player, Play begins from the start of mp.Filename and resets the
                    // bar.
                    playerPanel.SkinTrackBar.Value = 0;
                    start();
                }
            }
            else
            {
                if (mp.HasInstense())
                {
                    // Calling mp.Pause again is the resume path; the volume is then re-applied
                    // from the mute flag.
                    mp.Pause();
                    if (ButtonVolume.m_bChanged)
                    {
                        mp.Volume = 0;
                    }
                    else
                    {
                        mp.Volume = Volume.Value;
                    }
                    Playtimer.Start();

                    ButtonPlay.HoverImage = Resources.ButtonPlayHover;
                    ButtonPlay.NormalImage = Resources.ButtonPlay;
                    ButtonPlay.DownImage = Resources.ButtonPlayDown;

                    ButtonPlay.m_bChanged = false;
                }
            }
        }

        // On ButtonMute Click.
        private void ButtonVolume_Click(object sender, EventArgs e)
        {
            if (!ButtonVolume.m_bChanged)
            {
                if (mp.HasInstense())
                {
                    // While paused the volume is left alone; resuming applies 0 or the slider
                    // according to this flag.
                    if (!ButtonPlay.m_bChanged)
                    {
                        mp.Volume = 0;
                    }

                    ButtonVolume.HoverImage = Resources.ButtonMuteHover;
                    ButtonVolume.NormalImage = Resources.ButtonMute;
                    ButtonVolume.DownImage = Resources.ButtonMuteDown;
                }
                // The flag is set even with no media, so a later start still begins muted.
                ButtonVolume.m_bChanged = true;
            }
            else
            {
                if (mp.HasInstense())
                {
                    if (!ButtonPlay.m_bChanged)
                    {
                        mp.Volume = Volume.Value;
                    }

                    ButtonVolume.HoverImage = Resources.ButtonVolumeHover;
                    ButtonVolume.NormalImage = Resources.ButtonVolume;
                    ButtonVolume.DownImage = Resources.ButtonVolumeDown;
                }
                ButtonVolume.m_bChanged = false;
            }
        }

        private void ButtonOpen_Click(object sender, EventArgs e)
        {
            var openFile = new OpenFileDialog();
            openFile.Filter = "all support files|*.3gp;*.avi;*.flv;*.mkv;*.mp3;*.mp4;*.mpeg;*.mpg;*.rmvb;*.wmv|flv files (*.flv)|*.flv|All files (*.*)|*.*";
            openFile.Title = "Open Video File";

            // Disable AutoUpgradeEnabled
            Type t = openFile.GetType();
            // Set by reflection so the code still runs where the property is absent; false keeps
            // the older dialog style.
            PropertyInfo prop = t.GetProperty("AutoUpgradeEnabled");
            if (prop != null)
            {
                prop.SetValue(openFile, false, null);
            }

            DialogResult dr = openFile.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Stopped and rewound before quit, so the resume entry quit writes is not made by
                // this path.
                if ( mp.HasInstense()  )
                {
                    mp.Stop();
                    mp.Time_Pos = 0;
                    mp.Quit();
                }

                start("file://" + openFile.FileName);
            }
        }

        private void ButtonStop_Click(object sender, EventArgs e)
        {
            if (mp.HasInstense())
            {
                mp.Stop();
                mp.Quit();
            }

            // The timer is stopped first so a pending tick can't rewrite the label and bar just
            // reset.
            Playtimer.Stop();
            playerPanel.SkinTrackBar.Value = 0;
            lblTime.Text = "00:00:00/00:00:00";

            // Stop also ends a pause, so the next Play starts the file again.
            ButtonPlay.HoverImage = Resources.ButtonPlayHover;
            ButtonPlay.NormalImage = Resources.ButtonPlay;
            ButtonPlay.DownImage = Resources.ButtonPlayDown;
            ButtonPlay.m_bChanged = false;
        }

        private void Volume_ValueChanged(object sender, EventArgs e)
        {
            if (mp.HasInstense())
            {
                // Slider moves during a pause change only the slider; VolumeValue is left
                // untouched then and while muted.
                if (!ButtonPlay.m_bChanged)
                {
                    if (!ButtonVolume.m_bChanged)
                    {
                        mp.Volume = Volume.Value;
                        VolumeValue = Volume.Value;
                    }
                    else
                    {
                        mp.Volume = 0;
                    }
                }
            }
        }

        /// <summary>
        /// True only between a press and release on the seek bar while a player exists, so moves
        /// with no media do nothing.
        /// </summary>
        private bool MBar_MouseDown = false;
        
        private void SkinTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (mp.HasInstense())
            {
                MBar_MouseDown = true;
                // Playtimer is stopped during a drag so its ticks don't overwrite the bar under
                // the mouse.
                Playtimer.Stop();
            }    
        }

        private void SkinTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (MBar_MouseDown)
            {
                // The bar's percentage becomes a fraction: 50 on a 200 s file gives time 100,
                // shown as "00:01:40 / 00:03:20".
                double barVaule = playerPanel.SkinTrackBar.Value / 100.0f;
                int length = (int)mp.Length;
                int time = (int)(barVaule * length);
                if (time != 0 && length != 0)
                {

                    string strTime = ReturnTimeFormat(time / 3600) + ":" + ReturnTimeFormat(time / 60 % 60) + ":" + ReturnTimeFormat(time % 60);


                    string strLength = ReturnTimeFormat(length / 3600) + ":" + ReturnTimeFormat(length / 60 % 60) + ":" + ReturnTimeFormat(length % 60);

                    lblTime.Text = strTime + " / " + strLength;
                    playerPanel.SkinTrackBar.Value = (100 * time) / length;
                    SkinTrackBarVaule = playerPanel.SkinTrackBar.Value;

                }
                else
                {
                    lblTime.Text = "00:00:00/00:00:00";
                    playerPanel.SkinTrackBar.Value = 0;
                    SkinTrackBarVaule = 0;
                }
           

            }
        }

        private void SkinTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (mp.HasInstense() )
            {
                // Seeks to bar percent times length: 25 on a 120 s file seeks to 30 s.
                double barVaule = playerPanel.SkinTrackBar.Value;
                double length = mp.Length;
                this.Seek(barVaule * length / 100.0f);
                MBar_MouseDown = false;

                Playtimer.Start();
            }
        }

        private void Seek(double time_pos)
        {
            mp.Time_Pos = time_pos;
        }

        // Button About Click
        private void ButtonAbout_Click(object sender, EventArgs e)
        {
            var aboutForm = new FormAbout();
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
        }
  
        /// <summary>
        /// Parses a JSON object and, if its "version" is newer than m_strVersion, stores "message"
        /// and "url" for the update dialog.
        /// </summary>
        public void DoVersionCheck(string str)
        {
            var input = new StringReader(str);
            var parser = new JsonParser(input, true);
            var obj = parser.ParseObject();


            JsonString version = (JsonString)obj["version"];
            // Versions are compared part by part as numbers, so "1.9.0" counts as older than "1.10.0".
            if (new Version(m_strVersion) < new Version(version.ToString()))
            {
                m_message = (JsonString)obj["message"];
                m_url = (JsonString)obj["url"]; 

                // BeginInvoke runs the dialog on the thread that owns the window, after m_message
                // and m_url are already set.
                MethodInvoker onShowCheckAction = new MethodInvoker(ShowCheckVersionMessage);                
                m_This.BeginInvoke(onShowCheckAction);
            }
        }

        private void ShowCheckVersionMessage()
        {
            UpdateForm updateForm = new UpdateForm();
            updateForm.richTextMessage.Text = m_message.ToString();
            updateForm.m_URL = m_url.ToString();
            updateForm.ShowDialog(this);
        }

        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // Starts the version check; its results come back through DoVersionCheck.
            userAgent = new AppUserAgent("player-vendor.example", 1024, null);
            userAgent.checkNewVersion();

            // Stopping on the first tick makes the check run once per launch.
            CheckTimer.Stop();
            CheckTimer.Enabled = false;
        }


        public void SetVideoWH(int Width,int Height)
        {
            // Grows the form around a video size; 69 and 20 are the player panel and status strip
            // heights set in the designer.
            this.Width = Width + 7;
            this.Height = Height + 69 + 20 + 12 ;
        }

        public void AutoScreenSize()
        {
            // The video panel takes the client area minus the 69-pixel player panel and the
            // 20-pixel status strip.
            Screen.Size = new Size( ClientSize.Width , ClientSize.Height - 69 - 20);

            playerPanel.Location = new Point(0, Screen.Height);
            playerPanel.Size = new Size(ClientSize.Width, 69);

            ButtonOpen.Location = new Point(25, Screen.Height + 23);
            ButtonAbout.Location = new Point(55, Screen.Height + 26);

            ButtonStop.Location = new Point(ClientSize.Width / 2 - 55 , Screen.Height + 23);
            // ButtonPlay is 48 wide, so half-width minus 24 centres it.
            ButtonPlay.Location = new Point(ClientSize.Width / 2 - 24, Screen.Height + 11);
            
            // Slider width is a sixth of the client width, with its right edge 30 px from the
            // side: width 322 gives width 53 at x 239.
            Volume.Location= new Point( ClientSize.Width - 30 - ClientSize.Width / 6 , Screen.Height + 30);
            Volume.Size = new Size(ClientSize.Width / 6, 8);

            ButtonVolume.Location = new Point(Volume.Location.X - 30, Screen.Height + 23);

            // Slider and seek bar values are written back from the fields after the relayout.
            Volume.Value = VolumeValue;
            playerPanel.SkinTrackBar.Value = SkinTrackBarVaule;
        }

        public void DoSize( int Width , int Height )
        {
            m_ResizW = Width;
            m_ResizH = Height;

            // Size is held in fields and applied later on the UI thread through BeginInvoke.
            MethodInvoker onResizeAction = new MethodInvoker(DoSizeAct);
            BeginInvoke(onResizeAction);
        }

        public void DoSizeAct()
        {
            SetVideoWH( m_ResizW, m_ResizH );
        }
        
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            AutoScreenSize();
        }

        
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private OSSkin osSkinxFast;
        internal Panel StatusPanel;
        public Label lblStatus;
        public Label lblTime;
        internal PictureBox picAudio;
        private Panel Screen;
        private Timer Playtimer;
        private PlayerPanel playerPanel;
        private ImageButton ButtonPlay;
        private ImageButton ButtonVolume;
        private ImageButton ButtonOpen;
        private ImageButton ButtonStop;
        private SkinTrackbar Volume;
        private ImageButton ButtonAbout;
        private Timer CheckTimer;
        private ToolTip toolTipxFast;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Designer-built layout: both timers tick every 1000 ms, the player panel is 69 high and
        /// the status strip 20, which AutoScreenSize and SetVideoWH assume, and Volume runs from 0
        /// to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.osSkinxFast = new SkinSoft.OSSkin.OSSkin(this.components);
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.Screen = new System.Windows.Forms.Panel();
            this.Playtimer = new System.Windows.Forms.Timer(this.components);
            this.picAudio = new System.Windows.Forms.PictureBox();
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.ButtonAbout = new renroFen.ImageButton();
            this.Volume = new renroFen.SkinTrackbar();
            this.ButtonStop = new renroFen.ImageButton();
            this.ButtonOpen = new renroFen.ImageButton();
            this.ButtonVolume = new renroFen.ImageButton();
            this.ButtonPlay = new renroFen.ImageButton();
            this.playerPanel = new renroFen.PlayerPanel();
            this.toolTipxFast = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.osSkinxFast)).BeginInit();
            this.StatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAudio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAbout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // osSkinxFast
            // 
            this.osSkinxFast.License = ((SkinSoft.OSSkin.Licensing.OSSkinLicense)(resources.GetObject("osSkinxFast.License")));
            this.osSkinxFast.Style = (SkinSoft.OSSkin.SkinStyle)4;
            // 
            // StatusPanel
            // 
            this.StatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusPanel.BackColor = System.Drawing.Color.Black;
            this.StatusPanel.Controls.Add(this.lblStatus);
            this.StatusPanel.Controls.Add(this.lblTime);
            this.StatusPanel.Location = new System.Drawing.Point(0, 308);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(320, 20);
            this.StatusPanel.TabIndex = 13;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(10, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(65, 12);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "FLV Player";
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(198, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(119, 12);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = "00:00:00 / 00:00:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Screen
            // 
            this.Screen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.Screen.Location = new System.Drawing.Point(0, 0);
            this.Screen.Name = "Screen";
            this.Screen.Size = new System.Drawing.Size(320, 240);
            this.Screen.TabIndex = 14;
            // 
            // Playtimer
            // 
            this.Playtimer.Interval = 1000;
            this.Playtimer.Tick += new System.EventHandler(this.Playtimer_Tick);
            // 
            // picAudio
            // 
            this.picAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picAudio.Image = ((System.Drawing.Image)(resources.GetObject("picAudio.Image")));
            this.picAudio.Location = new System.Drawing.Point(455, 51);
            this.picAudio.Name = "picAudio";
            this.picAudio.Size = new System.Drawing.Size(0, 104);
            this.picAudio.TabIndex = 9;
            this.picAudio.TabStop = false;
            this.picAudio.Visible = false;
            // 
            // CheckTimer
            // 
            this.CheckTimer.Interval = 1000;
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // ButtonAbout
            // 
            this.ButtonAbout.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonAbout.DownImage = global::renroFen.Properties.Resources.ButtonAboutDown;
            this.ButtonAbout.HoverImage = global::renroFen.Properties.Resources.ButtonAboutHover;
            this.ButtonAbout.Location = new System.Drawing.Point(55, 266);
            this.ButtonAbout.Name = "ButtonAbout";
            this.ButtonAbout.NormalImage = global::renroFen.Properties.Resources.ButtonAbout;
            this.ButtonAbout.Size = new System.Drawing.Size(16, 16);
            this.ButtonAbout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonAbout.TabIndex = 0;
            this.ButtonAbout.TabStop = false;
            this.toolTipxFast.SetToolTip(this.ButtonAbout, "About");
            this.ButtonAbout.Click += new System.EventHandler(this.ButtonAbout_Click);
            // 
            // Volume
            // 
            this.Volume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(29)))), ((int)(((byte)(41)))));
            this.Volume.BackgroundImage = global::renroFen.Properties.Resources.sound_track_back;
            this.Volume.Location = new System.Drawing.Point(240, 269);
            this.Volume.Margin = new System.Windows.Forms.Padding(0);
            this.Volume.Maximum = 100;
            this.Volume.Minimum = 0;
            this.Volume.MinimumSize = new System.Drawing.Size(14, 8);
            this.Volume.Name = "Volume";
            this.Volume.Size = new System.Drawing.Size(50, 8);
            this.Volume.TabIndex = 20;
            this.Volume.Value = 100;
            this.Volume.ValueChanged += new System.EventHandler(this.Volume_ValueChanged);
            // 
            // ButtonStop
            // 
            this.ButtonStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonStop.DownImage = global::renroFen.Properties.Resources.ButtonStopDown;
            this.ButtonStop.HoverImage = global::renroFen.Properties.Resources.ButtonStopHover;
            this.ButtonStop.Location = new System.Drawing.Point(105, 262);
            this.ButtonStop.Name = "ButtonStop";
            this.ButtonStop.NormalImage = global::renroFen.Properties.Resources.ButtonStop;
            this.ButtonStop.Size = new System.Drawing.Size(25, 25);
            this.ButtonStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonStop.TabIndex = 19;
            this.ButtonStop.TabStop = false;
            this.toolTipxFast.SetToolTip(this.ButtonStop, "Stop");
            this.ButtonStop.Click += new System.EventHandler(this.ButtonStop_Click);
            // 
            // ButtonOpen
            // 
            this.ButtonOpen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonOpen.DownImage = global::renroFen.Properties.Resources.ButtonOpenDown;
            this.ButtonOpen.HoverImage = global::renroFen.Properties.Resources.ButtonOpenHover;
            this.ButtonOpen.Location = new System.Drawing.Point(25, 262);
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.NormalImage = global::renroFen.Properties.Resources.ButtonOpen;
            this.ButtonOpen.Size = new System.Drawing.Size(25, 25);
            this.ButtonOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonOpen.TabIndex = 18;
            this.ButtonOpen.TabStop = false;
            this.toolTipxFast.SetToolTip(this.ButtonOpen, "Open Video");
            this.ButtonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
            // 
            // ButtonVolume
            // 
            this.ButtonVolume.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonVolume.DownImage = global::renroFen.Properties.Resources.ButtonVolumeDown;
            this.ButtonVolume.HoverImage = global::renroFen.Properties.Resources.ButtonVolumeHover;
            this.ButtonVolume.Location = new System.Drawing.Point(210, 262);
            this.ButtonVolume.Name = "ButtonVolume";
            this.ButtonVolume.NormalImage = global::renroFen.Properties.Resources.ButtonVolume;
            this.ButtonVolume.Size = new System.Drawing.Size(25, 25);
            this.ButtonVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonVolume.TabIndex = 17;
            this.ButtonVolume.TabStop = false;
            this.toolTipxFast.SetToolTip(this.ButtonVolume, "Volume");
            this.ButtonVolume.Click += new System.EventHandler(this.ButtonVolume_Click);
            // 
            // ButtonPlay
            // 
            this.ButtonPlay.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonPlay.DownImage = global::renroFen.Properties.Resources.ButtonPlayDown;
            this.ButtonPlay.HoverImage = global::renroFen.Properties.Resources.ButtonPlayHover;
            this.ButtonPlay.Location = new System.Drawing.Point(136, 250);
            this.ButtonPlay.Name = "ButtonPlay";
            this.ButtonPlay.NormalImage = global::renroFen.Properties.Resources.ButtonPlay;
            this.ButtonPlay.Size = new System.Drawing.Size(48, 50);
            this.ButtonPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonPlay.TabIndex = 16;
            this.ButtonPlay.TabStop = false;
            this.ButtonPlay.Tag = "";
            this.toolTipxFast.SetToolTip(this.ButtonPlay, "Play/Pause");
            this.ButtonPlay.Click += new System.EventHandler(this.ButtonPlay_Click);
            // 
            // playerPanel
            // 
            this.playerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("playerPanel.BackgroundImage")));
            this.playerPanel.Location = new System.Drawing.Point(0, 239);
            this.playerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.playerPanel.Name = "playerPanel";
            this.playerPanel.Size = new System.Drawing.Size(320, 69);
            this.playerPanel.TabIndex = 15;
            // 
            // toolTipxFast
            // 
            this.toolTipxFast.AutoPopDelay = 5000;
            this.toolTipxFast.InitialDelay = 500;
            this.toolTipxFast.ReshowDelay = 100;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.ClientSize = new System.Drawing.Size(322, 329);
            this.Controls.Add(this.ButtonAbout);
            this.Controls.Add(this.Volume);
            this.Controls.Add(this.ButtonStop);
            this.Controls.Add(this.ButtonOpen);
            this.Controls.Add(this.ButtonVolume);
            this.Controls.Add(this.ButtonPlay);
            this.Controls.Add(this.playerPanel);
            this.Controls.Add(this.Screen);
            this.Controls.Add(this.StatusPanel);
            this.Controls.Add(this.picAudio);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(330, 356);
            this.Name = "MainForm";
            this.Text = "FLV Player";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.osSkinxFast)).EndInit();
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAudio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAbout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPlay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
