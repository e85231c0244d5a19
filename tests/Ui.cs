using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinRoboCopy.Tests
{
    /// <summary>
    /// The program writes its logs below the working folder; the tests keep them in their own HOME.
    /// </summary>
    public abstract class WindowTest
    {
        static WindowTest()
        {
            Environment.CurrentDirectory = Environment.GetEnvironmentVariable("HOME");
        }
    }

    /// <summary>
    /// Works the program's windows as a user would: opens the main window, answers the dialogs that
    /// open on the way, and waits for a copy while the window's thread runs.
    /// </summary>
    static class Ui
    {
        /// <summary>The texts of the dialogs answered so far, newest last.</summary>
        public static readonly List<string> Dialogs = new List<string>();

        public static T Get<T>(object owner, string name)
        {
            var type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return (T)field.GetValue(owner);
        }

        public static string TextOf(Control control)
        {
            var strings = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(control) as string);
            return string.Join("\n", new[] { control.Text }.Concat(strings).Concat(control.Controls.Cast<Control>().Select(TextOf)));
        }

        /// <summary>
        /// Clicks the button named by its text in each dialog that opens while action runs, the
        /// answers taken in order; the licence dialog is accepted whenever it comes.
        /// </summary>
        public static void Answering(Action action, params string[] answers)
        {
            var queue = new Queue<string>(answers);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    var answer = form is License ? "Accept" : queue.Count > 0 ? queue.Peek() : null;
                    var button = Buttons(form).FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    if (button == null)
                    {
                        continue;
                    }
                    if (!(form is License))
                    {
                        queue.Dequeue();
                        Dialogs.Add(TextOf(form));
                    }
                    button.PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(queue);
        }

        static IEnumerable<Button> Buttons(Control control)
        {
            return control.Controls.OfType<Button>().Concat(control.Controls.Cast<Control>().SelectMany(Buttons));
        }

        public static WinRoboCopyForm OpenMainWindow()
        {
            var form = new WinRoboCopyForm();
            Answering(() =>
            {
                form.Show();
                Pump(200);
            });
            return form;
        }

        public static void Click(object form, string buttonName, params string[] answers)
        {
            Answering(() => Get<Button>(form, buttonName).PerformClick(), answers);
        }

        public static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Clicks RoboCopy and waits while the copy thread runs.</summary>
        public static void RoboCopy(WinRoboCopyForm form, params string[] answers)
        {
            var stop = Get<Button>(form, "stopButton");
            var started = false;
            EventHandler changed = (s, e) => started |= stop.Enabled;
            stop.EnabledChanged += changed;
            Answering(() =>
            {
                Get<Button>(form, "roboCopyButton").PerformClick();
                WaitFor(() => started && !stop.Enabled);
                Pump(100);
            }, answers);
            stop.EnabledChanged -= changed;
        }
    }
}
