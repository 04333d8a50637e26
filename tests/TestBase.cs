using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using renroFen;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace renroFen.Tests
{
    /// <summary>
    /// Runs every test in a home of its own: settings, mplayer's config (sound written to a file by
    /// SDL's disk driver, in real time), a fake xdg-open that notes the URL it is given, and a proxy
    /// on a closed loopback port so that no request leaves this machine.
    /// </summary>
    public abstract class TestBase
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "renroFen-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string Clip = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clip.flv");
        public static readonly string Sound = Path.Combine(Home, "sound.raw");
        public static readonly string Opened = Path.Combine(Home, "opened");

        static TestBase()
        {
            Directory.CreateDirectory(Home);
            File.WriteAllText(Path.Combine(Home, "config"), "ao=sdl\nsoftvol=yes\n");
            File.WriteAllText(Path.Combine(Home, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + Opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(Home, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Home + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Environment.SetEnvironmentVariable("MPLAYER_HOME", Home);
            Environment.SetEnvironmentVariable("SDL_AUDIODRIVER", "disk");
            Environment.SetEnvironmentVariable("SDL_DISKAUDIOFILE", Sound);
            Environment.SetEnvironmentVariable("SDL_DISKAUDIODELAY", "46");
            WebRequest.DefaultWebProxy = ClosedProxy;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        public static readonly IWebProxy ClosedProxy = new WebProxy("http://127.0.0.1:9/", true);

        /// <summary>
        /// Shows a new MainForm with no stored position and, given a file, starts it as Open does.
        /// </summary>
        public static MainForm Player(string file, bool keepSettings = false)
        {
            if (!keepSettings)
            {
                File.Delete(Path.Combine(Home, "renroFen", "setting.txt"));
            }
            MainForm.m_bStartMain = false;
            var form = new MainForm();
            form.Show();
            if (file != null)
            {
                Call(form, "start", "file://" + file);
            }
            return form;
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        public static void Click(MainForm form, string button)
        {
            Call(form, button + "_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Lets the form's events run until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 8000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>
        /// When a dialog of type T opens, hands it to the action and closes it.
        /// </summary>
        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    action(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
        }
    }
}
