/*
 * Drives the application end to end from xUnit. The tests start Main on its own STA thread, open
 * the sketch window through Button3, and check that Button1 and Button2 make a stub board report
 * pin 6 on and off. Parallel runs are off because every test shares the static MyProject form
 * instances and Application.OpenForms. The Arduino helper launches the stub script under bash with
 * a fresh port path, waits for its ready line, then queues each output line for the tests to read
 * in order with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Led_Arduino.My;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Led_Arduino.Tests
{
    public class JobsTests
    {
        [Fact]
        public void StartShowsTheMainWindowAndEndsWhenItIsClosed()
        {
            // Main blocks until the run ends, so it gets a thread of its own; the apartment must
            // be set before Start.
            var run = new Thread(() => MyApplication.Main(new string[0]));
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
            global::Led_Arduino.Led_Arduino form = null;
            // Polls up to 100 times at 100 ms, about ten seconds, because the form appears on the
            // other thread.
            for (var i = 0; i < 100 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<global::Led_Arduino.Led_Arduino>().FirstOrDefault(f => f.Visible);
            }

            Assert.NotNull(form);
            Assert.Equal("Led Arduino", form.Text);
            // The form belongs to the run thread, so Close is marshalled there with Invoke.
            form.Invoke(new Action(form.Close));
            // The ten-second limit turns a run that never ends into a failed assertion instead of
            // a hang.
            Assert.True(run.Join(10000), "the run did not end when the main window was closed");
        }

        [Fact]
        public void CodiceArduinoShowsTheSketchAndOpensAgainAfterItIsClosed()
        {
            var form = ShowMainWindow();
            form.Button3.PerformClick();
            var codice = MyProject.Forms.Codice;
            Assert.True(codice.Visible);
            Assert.Contains("Serial.begin(9600);", codice.TextBox1.Text);
            Assert.Contains("pinMode(6, OUTPUT);", codice.TextBox1.Text);
            Assert.Matches(@"'X'\)\s*\{\s*digitalWrite\(6, HIGH\);", codice.TextBox1.Text);
            Assert.Matches(@"'P'\)\s*\{\s*digitalWrite\(6, LOW\);", codice.TextBox1.Text);
            // The next click must still show a window; the assertions below expect a new, visible
            // instance rather than the closed one.
            codice.Close();
            form.Button3.PerformClick();
            Assert.NotSame(codice, MyProject.Forms.Codice);
            Assert.True(MyProject.Forms.Codice.Visible);
            MyProject.Forms.Codice.Close();
            form.Close();
        }

        [Fact]
        public void AccendiSwitchesTheLedOn()
        {
            using (var arduino = new Arduino())
            {
                var form = ShowMainWindow();
                // The stub's port path goes into the text box the buttons read the port from.
                form.TextBox1.Text = arduino.Port;
                form.Button1.PerformClick();
                Assert.Equal("pin 6: on", arduino.NextLine());
                form.Close();
            }
        }

        [Fact]
        public void SpegniSwitchesTheLedOffAfterAccendi()
        {
            using (var arduino = new Arduino())
            {
                var form = ShowMainWindow();
                form.TextBox1.Text = arduino.Port;
                form.Button1.PerformClick();
                form.Button2.PerformClick();
                // Lines come off the queue in arrival order, so the on report must precede the off
                // report.
                Assert.Equal("pin 6: on", arduino.NextLine());
                Assert.Equal("pin 6: off", arduino.NextLine());
                form.Close();
            }
        }

        private static global::Led_Arduino.Led_Arduino ShowMainWindow()
        {
            var form = MyProject.Forms.Led_Arduino;
            form.Show();
            return form;
        }

        // Runs stubs/arduino on a port in a folder of its own, and reads what it prints.
        private sealed class Arduino : IDisposable
        {
            private readonly Process process;
            private readonly BlockingCollection<string> lines = new BlockingCollection<string>();

            public Arduino()
            {
                // A new folder per instance keeps leftover stubs from sharing the port path.
                var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                Port = Path.Combine(folder, "COM4");
                // Resolved four levels up from the test output directory.
                var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/arduino");
                process = new Process { StartInfo = new ProcessStartInfo("bash", "\"" + script + "\" \"" + Port + "\"") { UseShellExecute = false, RedirectStandardOutput = true } };
                // A null Data marks the end of the stream and is not queued.
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
                process.Start();
                process.BeginOutputReadLine();
                // Waits for the stub's first line, so no test clicks a button before the stub has
                // announced it is ready.
                Assert.Equal("Arduino ready on " + Port, NextLine());
            }

            public string Port { get; }

            public string NextLine()
            {
                string line;
                // Returns null after ten seconds without a line, which fails the calling assertion
                // instead of blocking.
                return lines.TryTake(out line, 10000) ? line : null;
            }

            public void Dispose()
            {
                // Ends the bash process with kill, then waits up to ten seconds for it to exit.
                Process.Start("kill", process.Id.ToString()).WaitForExit();
                process.WaitForExit(10000);
            }
        }
    }
}
