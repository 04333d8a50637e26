using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace renroFen
{
    public enum MediaType
    {
        File,
        Stream
    }

    /// <summary>
    /// Plays media through the mplayer program in slave mode. mplayer draws into the screen panel,
    /// takes commands on its standard input and answers on its standard output.
    /// </summary>
    public class Mplayer
    {
        public MediaType mediaType;
        public Subtitle CurrentSubtitle;
        public Setting Setting = new Setting();
        private Panel m_Screen;
        private Process m_Process;
        private string m_Filename;
        private double m_TimePos;
        private double m_Length;
        private int m_VideoWidth;
        private AutoResetEvent m_TimeAnswered = new AutoResetEvent(false);

        public Mplayer(Panel screen)
        {
            m_Screen = screen;
        }

        /// <summary>
        /// A "file://" name is kept without its prefix. A name with another scheme is a stream,
        /// any other name a file.
        /// </summary>
        public string Filename
        {
            get { return m_Filename; }
            set
            {
                if (value.StartsWith("file://"))
                {
                    value = value.Substring(7);
                }
                mediaType = value.Contains("://") ? MediaType.Stream : MediaType.File;
                m_Filename = value;
            }
        }

        public double Length
        {
            get { return m_Length; }
        }

        public double Time_Pos
        {
            get
            {
                if (HasInstense())
                {
                    m_TimeAnswered.Reset();
                    Command("pausing_keep_force get_time_pos");
                    m_TimeAnswered.WaitOne(1000);
                }
                return m_TimePos;
            }
            set { Command("seek " + value.ToString(CultureInfo.InvariantCulture) + " 2"); }
        }

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public double Volume
        {
            set { Command("volume " + value.ToString(CultureInfo.InvariantCulture) + " 1"); }
        }

        public bool Start()
        {
            string args = "-slave -quiet -identify -wid " + m_Screen.Handle.ToInt64();
            if (CurrentSubtitle != null)
            {
                args += " -sub \"" + CurrentSubtitle.Filename + "\"";
            }
            var process = new Process();
            process.StartInfo = new ProcessStartInfo("mplayer", args + " \"" + m_Filename + "\"");
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.OutputDataReceived += Process_OutputDataReceived;
            m_TimePos = 0;
            m_Length = 0;
            try
            {
                process.Start();
            }
            catch (Win32Exception)
            {
                return false;
            }
            process.BeginOutputReadLine();
            m_Process = process;
            return true;
        }

        public bool HasInstense()
        {
            return m_Process != null && !m_Process.HasExited;
        }

        public void Pause()
        {
            Command("pause");
        }

        public void Stop()
        {
            Command("stop");
        }

        public void Quit()
        {
            if (HasInstense())
            {
                Command("quit");
                m_Process.WaitForExit();
            }
        }

        private void Command(string command)
        {
            try
            {
                m_Process.StandardInput.WriteLine(command);
            }
            catch (IOException)
            {
                // mplayer has already ended.
            }
        }

        private static double ParseAnswer(string line)
        {
            return double.Parse(line.Substring(line.IndexOf('=') + 1), CultureInfo.InvariantCulture);
        }

        private void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            if (line == null)
            {
                return;
            }
            if (line.StartsWith("ANS_TIME_POSITION="))
            {
                m_TimePos = ParseAnswer(line);
                m_TimeAnswered.Set();
            }
            else if (line.StartsWith("ID_LENGTH="))
            {
                m_Length = ParseAnswer(line);
            }
            else if (line.StartsWith("ID_VIDEO_WIDTH="))
            {
                m_VideoWidth = (int)ParseAnswer(line);
            }
            else if (line.StartsWith("ID_VIDEO_HEIGHT="))
            {
                MainForm.m_This.DoSize(m_VideoWidth, (int)ParseAnswer(line));
            }
        }
    }
}
