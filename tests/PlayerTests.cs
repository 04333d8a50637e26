/*
 * Tests the player form through the program's real entry point, through forms built by Player, and
 * through a few members called directly. They check labels, buttons, window size, playback
 * position and the sound that mplayer records to a file. Most tests call a private handler by
 * reflection and then Pump the message loop until a condition holds, so every wait has a time
 * limit and a false result fails the assert. Tests that open a form close it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace renroFen.Tests
{
    public class PlayerTests : TestBase
    {
        /// <summary>
        /// Runs the program's Main with the given arguments on this thread, and the call returns
        /// only when its message loop ends. The WinForms Timer ticks on that loop, so 2 s after the
        /// loop starts the check runs against MainForm.m_This, and then the form is closed, which
        /// ends Main.
        /// </summary>
        private static void RunProgram(string[] args, Action<MainForm> check)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 2000 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                // An exception from the check would leave the message loop before the form is
                // closed, so it is kept here and rethrown after Main returns. Capture keeps its
                // original stack trace.
                try
                {
                    check(MainForm.m_This);
                }
                catch (Exception x)
                {
                    failure = x;
                }
                MainForm.m_This.Close();
            };
            timer.Start();
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            // Sets the static flag back to false, as Player does before it builds a form.
            MainForm.m_bStartMain = false;
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>Peaks of the sound's first half second and of its last second.</summary>
        private static int[] SoundPeaks()
        {
            byte[] raw = File.ReadAllBytes(Sound);
            // Reads the recording as 16-bit samples. peak takes byte offsets, visits (to-from)/2
            // samples from index from/2, and returns the largest absolute value, widened to int
            // first so -32768 counts as 32768. For example, peak(0, 44100) covers samples 0 to
            // 22049. A recording shorter than 88200 bytes makes ToInt16 throw.
            Func<int, int, int> peak = (from, to) => Enumerable.Range(from / 2, (to - from) / 2).Max(i => Math.Abs((int)BitConverter.ToInt16(raw, i * 2)));
            return new[] { peak(0, 44100), peak(raw.Length - 88200, raw.Length) };
        }

        [Fact]
        public void StartOpensAnIdleWindow()
        {
            RunProgram(new string[0], form =>
            {
                Assert.Equal("FLV Player", form.Text);
                Assert.Equal("FLV Player", form.lblStatus.Text);
                Assert.Equal("00:00:00 / 00:00:00", form.lblTime.Text);
                Assert.False(Get<ImageButton>(form, "ButtonPlay").Enabled);
                Assert.False(Get<ImageButton>(form, "ButtonStop").Enabled);
                // With nothing loaded, Play and Stop are disabled and the player panel sits 89
                // pixels above the bottom of the client area.
                Assert.Equal(form.ClientSize.Height - 89, Get<PlayerPanel>(form, "playerPanel").Top);
            });
        }

        [Fact]
        public void StartWithAFilePlaysIt()
        {
            RunProgram(new[] { Clip }, form =>
            {
                // With the path as the only argument, the program plays the file, and the status
                // shows just the file name.
                Assert.True(Get<Mplayer>(form, "mp").HasInstense());
                Assert.Equal("clip.flv", form.lblStatus.Text);
            });
        }

        [Fact]
        public void OpenPlaysTheFileAndNamesIt()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            Assert.True(mp.HasInstense());
            Assert.Equal(Clip, mp.Filename);
            Assert.Equal("clip.flv", form.lblStatus.Text);
            Assert.True(Get<ImageButton>(form, "ButtonPlay").Enabled);
            form.Close();
        }

        [Fact]
        public void WindowFitsTheVideo()
        {
            var form = Player(Clip);
            // The width is pumped because it changes only after the video opens. The height is
            // then checked at once, and the Screen panel must fill the client area above the same
            // 89-pixel strip.
            Assert.True(Pump(() => form.Width == 400 + 7));
            Assert.Equal(300 + 69 + 20 + 12, form.Height);
            Assert.Equal(new System.Drawing.Size(form.ClientSize.Width, form.ClientSize.Height - 89), Get<Panel>(form, "Screen").Size);
            form.Close();
        }

        [Fact]
        public void ProgressShowsTimeAndEndsWithAFullBar()
        {
            var form = Player(Clip);
            var bar = Get<PlayerPanel>(form, "playerPanel").SkinTrackBar;
            Assert.True(Pump(() => bar.Value > 0));
            Assert.Matches("^00:00:0[1-4] / 00:00:05$", form.lblTime.Text);
            // The label and the bar are read with no pumping between them, so both come from one
            // update. Character 7 is the elapsed-seconds digit, so at 00:00:03 the bar must read
            // 100 * 3 / 5 = 60.
            Assert.Equal(100 * (form.lblTime.Text[7] - '0') / 5, bar.Value);
            // At the end of the clip the instance goes away and the bar stays at 100.
            Assert.True(Pump(() => !Get<Mplayer>(form, "mp").HasInstense() && bar.Value == 100));
            form.Close();
        }

        [Fact]
        public void PlayButtonPausesResumesAndPlaysAgain()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            var play = Get<ImageButton>(form, "ButtonPlay");
            Assert.True(Pump(() => mp.Time_Pos > 1));
            Click(form, "ButtonPlay");
            // The first click pauses: m_bChanged turns true, and the position holds still through
            // a second of pumping.
            Assert.True(play.m_bChanged);
            double paused = mp.Time_Pos;
            Pump(() => false, 1000);
            Assert.Equal(paused, mp.Time_Pos);
            // A second click resumes playback and clears the flag.
            Click(form, "ButtonPlay");
            Assert.False(play.m_bChanged);
            Assert.True(Pump(() => mp.Time_Pos > paused + 0.5));
            Click(form, "ButtonStop");
            // After Stop, Play starts a new instance instead of resuming.
            Click(form, "ButtonPlay");
            Assert.True(mp.HasInstense());
            // Pausing, stopping and then playing must also leave the button unpaused.
            Click(form, "ButtonPlay");
            Click(form, "ButtonStop");
            Click(form, "ButtonPlay");
            Assert.True(mp.HasInstense());
            Assert.False(play.m_bChanged);
            Click(form, "ButtonPlay");
            // Starting a file while paused clears the flag as well.
            Call(form, "start", "file://" + Clip);
            Assert.False(play.m_bChanged);
            form.Close();
        }

        [Fact]
        public void StopEndsPlaybackAndResetsBarAndTime()
        {
            var form = Player(Clip);
            var bar = Get<PlayerPanel>(form, "playerPanel").SkinTrackBar;
            Assert.True(Pump(() => bar.Value > 0));
            Click(form, "ButtonStop");
            Assert.False(Get<Mplayer>(form, "mp").HasInstense());
            Assert.Equal(0, bar.Value);
            // After Stop the time text has no spaces around the slash.
            Assert.Equal("00:00:00/00:00:00", form.lblTime.Text);
            form.Close();
        }

        [Fact]
        public void MuteSilencesTheSound()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            Assert.True(Pump(() => mp.Time_Pos > 1));
            // Mute comes after more than a second of playback. So once the clip ends, the
            // recording has loud samples at its start and only zero samples in its last second.
            Click(form, "ButtonVolume");
            Assert.True(Get<ImageButton>(form, "ButtonVolume").m_bChanged);
            Assert.True(Pump(() => !mp.HasInstense()));
            int[] peaks = SoundPeaks();
            Assert.True(peaks[0] > 1000);
            Assert.Equal(0, peaks[1]);
            form.Close();
        }

        [Fact]
        public void VolumeSliderLowersTheSound()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            Assert.True(Pump(() => mp.Time_Pos > 1));
            // With the slider at 30, the last-second peak must lie between a fifth and a half of
            // the opening peak: for an opening peak of 10000 that is 2000 to 5000.
            Get<SkinTrackbar>(form, "Volume").Value = 30;
            Assert.True(Pump(() => !mp.HasInstense()));
            int[] peaks = SoundPeaks();
            Assert.InRange(peaks[1], peaks[0] / 5, peaks[0] / 2);
            form.Close();
        }

        [Fact]
        public void DraggingTheSeekBarShowsTheTargetAndSeeksOnRelease()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            var bar = Get<PlayerPanel>(form, "playerPanel").SkinTrackBar;
            Assert.True(Pump(() => mp.Time_Pos > 0.5));
            // Pressing and moving at nine tenths of the width only previews the target, so the
            // label shows second 4 at once. The seek happens on release.
            int x = bar.Width * 9 / 10;
            SkinTrackbarTests.Mouse(bar, "OnMouseDown", x);
            SkinTrackbarTests.Mouse(bar, "OnMouseMove", x);
            Assert.Equal("00:00:04 / 00:00:05", form.lblTime.Text);
            SkinTrackbarTests.Mouse(bar, "OnMouseUp", x);
            Assert.True(Pump(() => mp.Time_Pos >= 4, 1500));
            form.Close();
        }

        [Fact]
        public void OpeningAFileAgainResumesFromItsStoredPosition()
        {
            var form = Player(Clip);
            var mp = Get<Mplayer>(form, "mp");
            Assert.True(Pump(() => mp.Time_Pos > 2));
            // quit runs before the form closes, and the second Player keeps setting.txt, so
            // playback must resume from at least 2 s.
            Call(form, "quit");
            form.Close();
            form = Player(Clip, true);
            Assert.True(Pump(() => Get<Mplayer>(form, "mp").Time_Pos >= 2, 1500));
            form.Close();
            string named = Path.Combine(Home, "take 10:30.flv");
            File.Copy(Clip, named, true);
            var setting = new Setting();
            // The stored entry is the lowercased path followed by ":2". The opened path keeps its
            // case and has a colon of its own, so resuming must cope with both.
            setting[SetVars.LastMedia] = named.ToLower() + ":2";
            setting.WriteSetting();
            form = Player(named, true);
            Assert.True(Pump(() => Get<Mplayer>(form, "mp").Time_Pos >= 2, 1500));
            form.Close();
        }

        [Fact]
        public void AboutNamesTheProgramAndItsVersion()
        {
            var form = Player(null);
            string text = null;
            // The watcher is set before the click so it can catch the dialog when it shows. It
            // joins the texts of the dialog's direct controls.
            OnDialog<FormAbout>(about => text = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text)));
            Click(form, "ButtonAbout");
            Assert.Contains("FLV Player", text);
            Assert.Contains("Version 1.1.0", text);
            form.Close();
        }

        [Fact]
        public void LabelsPadTimesAndCutLongNames()
        {
            var form = Player(null);
            // Values below ten get a leading zero. A 40-character name is cut to 36 characters
            // plus "...".
            Assert.Equal("07", form.ReturnTimeFormat(7));
            Assert.Equal("42", form.ReturnTimeFormat(42));
            Assert.Equal(new string('a', 36) + "...", form.GetShortName(new string('a', 40)));
            Assert.Equal("short.flv", form.GetShortName("short.flv"));
            form.Close();
        }

        [Fact]
        public void FilenameTellsFilesFromStreams()
        {
            var mp = new Mplayer(null);
            mp.Filename = "file:///tmp/a b.flv";
            Assert.Equal("/tmp/a b.flv", mp.Filename);
            Assert.Equal(MediaType.File, mp.mediaType);
            mp.Filename = "http://host.example/a.flv";
            Assert.Equal(MediaType.Stream, mp.mediaType);
            mp.Filename = "clip.flv";
            Assert.Equal(MediaType.File, mp.mediaType);
        }

        [Fact]
        public void SettingsAreWrittenAndReadBack()
        {
            // Player deletes setting.txt, so after a form opens and closes with no media,
            // LastMedia is still unset.
            Player(null).Close();
            Assert.Null(new Setting()[SetVars.LastMedia]);
            var setting = new Setting();
            setting[SetVars.LastMedia] = "/tmp/a=b.flv:12.5";
            setting.WriteSetting();
            // A value holding '=' and ':' must come back unchanged.
            Assert.Equal("/tmp/a=b.flv:12.5", new Setting()[SetVars.LastMedia]);
        }
    }
}
