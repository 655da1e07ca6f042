/*
 * Drives FormMain the way Program shows it to a user, but reaches its private controls with
 * Control<T> and calls its private handlers with Call, both by reflection on the member names. The
 * test videos are made once per fixture by ffmpeg and reused; each test gets a fresh shown form
 * that is disposed afterwards. Answer must be called before the handler that opens a dialog: its
 * timer then ticks inside that dialog's message loop, fills in the file name, records the name the
 * dialog proposed, and clicks the named button. Tests that meet two dialogs in a row queue one
 * Answer for each.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace iTunesVideoBridge.Tests
{
    // What a user does with FormMain, done through the form's own handlers, as Program starts it.
    // The test videos are made by ffmpeg here; the dialogs are answered while they are shown.
    [TestFixture, RequiresSTA]
    public class FormMainTests
    {
        /// <summary>
        /// All generated and copied videos live here; the folder is emptied once per fixture.
        /// </summary>
        string dir = Path.Combine(Path.GetTempPath(), "iTunesVideoBridge.Tests");
        string wide;
        FormMain form;
        Form dialog;
        /// <summary>
        /// Text of the file name box of the last modal dialog a timer looked at, read before any
        /// new name is typed in.
        /// </summary>
        string proposed;

        [TestFixtureSetUp]
        public void MakeVideos()
        {
            // Deleting first removes files an earlier run left behind, such as taken.mp4 or
            // taken(2).mp4, which would change the proposed name.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // Five seconds at 320x180, a 16:9 source that most tests open.
            wide = MakeVideo("wide.avi", "320x180", 5);
        }

        [SetUp]
        public void CreateForm()
        {
            // Show is needed because a child control reports Visible as false while its form is
            // hidden.
            form = new FormMain();
            form.Show();
        }

        [TearDown]
        public void CloseForm()
        {
            form.Dispose();
        }

        [Test]
        public void StartExtractsTheToolsIntoTheTempFolder()
        {
            // Starting the form is expected to have written the three tools, non-empty, to this
            // folder.
            string tmpdir = Path.Combine(Path.GetTempPath(), "iTunesVideoBridge");
            foreach (string name in new string[] { "ffmpeg.exe", "cygwin1.dll", "cygz.dll" })
                Assert.That(new FileInfo(Path.Combine(tmpdir, name)).Length, Is.GreaterThan(0), name);
            Assert.IsTrue(Control<RadioButton>("rbiPod").Checked);
            Assert.IsTrue(Control<PictureBox>("imgiPod").Visible);
        }

        [Test]
        public void OpenShowsTheFirstFrameAndTheLength()
        {
            // Cancelling the open dialog must leave the title at the bare program name.
            Answer(null, "Cancel");
            Call("bSourceVideo_Click", null, EventArgs.Empty);
            Assert.AreEqual("iTunesVideoBridge", form.Text);

            Open(wide);
            Assert.AreEqual(new Size(320, 180), Control<PictureBox>("pbSource").Image.Size);
            Assert.AreSame(Control<PictureBox>("pbSource").Image, Control<PictureBox>("pbTarget").Image);
            // The slider's maximum equals the video's length in whole seconds.
            Assert.AreEqual(5, Control<TrackBar>("trackBarPosition").Maximum);
            Assert.AreEqual("iTunesVideoBridge - " + wide, form.Text);
            Assert.IsTrue(Control<ToolStripButton>("bStart").Enabled);

            // a long comment: more of ffmpeg's output than a pipe holds
            string commented = Path.Combine(dir, "commented.avi");
            string comment = "";
            // Each line is about 31 characters, so the comment adds roughly 62,000 characters and
            // 2000 lines to what ffmpeg prints about this file; the form must still get the first
            // frame.
            for (int i = 0; i < 2000; i++) comment += "line " + i + " of a long description\n";
            Run("ffmpeg", "-v error -y -i \"" + wide + "\" -c copy -metadata comment=\"" + comment + "\" \"" + commented + "\"");
            Open(commented);
            Assert.AreEqual(new Size(320, 180), Control<PictureBox>("pbSource").Image.Size);

            string text = Path.Combine(dir, "text.avi");
            File.WriteAllText(text, "not a video");
            // A text file named .avi yields no frame, and Start must then be disabled.
            Open(text);
            Assert.IsNull(Control<PictureBox>("pbSource").Image);
            Assert.IsFalse(Control<ToolStripButton>("bStart").Enabled);
        }

        [Test]
        public void BrowseTakesTheFrameAtTheSlidersSecond()
        {
            Open(wide);
            TrackBar position = Control<TrackBar>("trackBarPosition");
            // Frames are compared as BMP bytes, so a different picture at second 3 shows the
            // slider was used.
            byte[] first = Pixels(Control<PictureBox>("pbSource").Image);
            position.Value = 3;
            Call("trackBarPosition_MouseUp", null, null);
            Assert.AreNotEqual(first, Pixels(Control<PictureBox>("pbSource").Image));

            // With a maximum of 400, the scroll handler is expected to pull 350 back to 310, which
            // is 90 below the maximum.
            position.Maximum = 400;
            position.Value = 350;
            Call("trackBarPosition_Scroll", null, EventArgs.Empty);
            Assert.AreEqual(310, position.Value);
        }

        [Test]
        public void DeviceChoicePlacesTheTargetScreen()
        {
            Open(wide);
            Panel target = Control<Panel>("panelTarget");
            TrackBar blackBars = Control<TrackBar>("tbBlackBars");
            PictureBox iPod = Control<PictureBox>("imgiPod"), iPhone = Control<PictureBox>("imgiPhone");
            // radio button, iPod picture, iPhone picture, target screen, black bars slider
            object[][] choices = {
                new object[] { "rbiPhone", false, true, new Size(287, 192), true },
                new object[] { "rbIpodBig", true, false, new Size(194, 145), false },
                new object[] { "rbiPhoneBig", false, true, new Size(287, 192), false },
                new object[] { "rbiPod", true, false, new Size(194, 145), true },
            };
            // The black bars slider is set to 50 before each choice so that the check for 0 shows
            // that choosing a device resets it.
            foreach (object[] choice in choices)
            {
                blackBars.Value = 50;
                Control<RadioButton>((string)choice[0]).Checked = true;
                Assert.AreEqual(choice[1], iPod.Visible, (string)choice[0]);
                Assert.AreEqual(choice[2], iPhone.Visible, (string)choice[0]);
                Assert.AreEqual(choice[3], target.Size, (string)choice[0]);
                Assert.AreEqual(choice[4], blackBars.Visible, (string)choice[0]);
                Assert.AreEqual(0, blackBars.Value, (string)choice[0]);
                // The form is expected to end 20 pixels right of whichever device picture is
                // visible.
                Assert.AreEqual((iPod.Visible ? iPod.Right : iPhone.Right) + 20, form.ClientSize.Width, (string)choice[0]);
                // Without zoom the target preview is exactly as wide as the panel.
                Assert.AreEqual(target.ClientSize.Width, Control<PictureBox>("pbTarget").Width, (string)choice[0]);
            }

            Control<RadioButton>("rbBig").Checked = true;
            Assert.IsFalse(iPod.Visible || iPhone.Visible || blackBars.Visible);
            // With rbBig both pictures are hidden and the form ends one pixel left of the iPhone
            // picture.
            Assert.AreEqual(iPhone.Left - 1, form.ClientSize.Width);
        }

        [Test]
        public void BlackBarsZoomTheTargetPreview()
        {
            Open(wide);
            Panel target = Control<Panel>("panelTarget");
            Control<TrackBar>("tbBlackBars").Value = 100;
            Call("tbBlackBars_Scroll", null, EventArgs.Empty);
            // At 100 the preview is twice the panel width and shifted left by half of it; a client
            // width of 190 gives a width of 380 at left -95.
            Assert.AreEqual(2 * target.ClientSize.Width, Control<PictureBox>("pbTarget").Width);
            Assert.AreEqual(-target.ClientSize.Width / 2, Control<PictureBox>("pbTarget").Left);
        }

        [Test]
        public void ReadVideoLengthReadsTheDurationLine()
        {
            // 3723.4 is 3600 + 120 + 3.4, so only the first decimal of .45 is expected to count.
            Assert.AreEqual(3723.4, (float)Call("ReadVideoLength", "Input #0\n  Duration: 01:02:03.45, start: 0.000000"), 0.001);
            // Output without a Duration line gives a length of 0.
            Assert.AreEqual(0f, Call("ReadVideoLength", "/tmp/none.avi: No such file or directory"));
        }

        [Test]
        public void StartConversionWritesTheMp4()
        {
            Open(wide);
            // Save accepts the proposed name next to the source, so the result is wide.mp4.
            Answer(null, "Save");
            Call("bStart_Click", null, EventArgs.Empty);
            // The status is read as soon as the call returns, so the handler runs the whole
            // conversion before returning.
            Assert.AreEqual("Finished", Control<ToolStripStatusLabel>("labelStatus").Text);
            string streams = Run("ffprobe", "-v error -show_entries stream=codec_name,profile,width,height,channels -of compact \"" + Path.ChangeExtension(wide, "mp4") + "\"");
            StringAssert.Contains("codec_name=mpeg4|profile=Simple Profile|width=320|height=180", streams);
            StringAssert.Contains("codec_name=aac|profile=LC|channels=2", streams);
        }

        [Test]
        public void StartProposesAFreeNameAndTheSaveDialogCanBeCancelled()
        {
            string taken = Path.Combine(dir, "taken.avi");
            File.Copy(wide, taken, true);
            // An empty taken.mp4 takes the default name, so the dialog should propose
            // taken(2).mp4.
            File.WriteAllText(Path.ChangeExtension(taken, "mp4"), "");
            Open(taken);
            Answer(null, "Cancel");
            Call("bStart_Click", null, EventArgs.Empty);
            Assert.AreEqual("taken(2).mp4", proposed);
            Assert.AreEqual("Ready", Control<ToolStripStatusLabel>("labelStatus").Text);
        }

        [Test]
        public void FailedConversionShowsFfmpegsOutputAndCancels()
        {
            string gone = Path.Combine(dir, "gone.avi");
            File.Copy(wide, gone, true);
            Open(gone);
            // The file is deleted after opening, so the preview works but the conversion fails.
            File.Delete(gone);
            // Two answers are queued: Save for the save dialog, then OK for the message box that
            // shows ffmpeg's output.
            Answer(null, "Save");
            Answer(null, "OK");
            Call("bStart_Click", null, EventArgs.Empty);
            // msgbox_text is a private field of the message box form that holds its text.
            StringAssert.Contains("No such file", (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
            Assert.AreEqual("Cancelled", Control<ToolStripStatusLabel>("labelStatus").Text);
        }

        [Test]
        public void CancelStopsFfmpegAndRestoresTheToolbar()
        {
            // Thirty seconds at 640x360 keeps ffmpeg running long enough for the timer below to
            // cancel it mid-way.
            Open(MakeVideo("long.avi", "640x360", 30));
            Control<RadioButton>("rbIpodBig").Checked = true;
            Answer(null, "Save");
            int progress = 0, running = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The timer checks every 100 ms; a non-empty time-left label means progress has
                // been reported.
                if (Control<ToolStripStatusLabel>("labelTimeLeft").Text == "") return;
                timer.Dispose();
                progress = Control<ToolStripProgressBar>("progressBar").Value;
                running = Process.GetProcessesByName("ffmpeg").Length;
                Call("bCancel_Click", null, EventArgs.Empty);
            };
            timer.Start();
            // The timer's ticks are handled while this call runs, so the handler keeps processing
            // messages during the conversion.
            Call("bStart_Click", null, EventArgs.Empty);

            Assert.AreEqual("Cancelled", Control<ToolStripStatusLabel>("labelStatus").Text);
            Assert.That(progress, Is.GreaterThan(0));
            Assert.That(running, Is.GreaterThan(0));
            Assert.IsTrue(Control<ToolStripButton>("bStart").Visible && Control<ToolStripButton>("bSourceVideo").Enabled);
            Assert.IsFalse(Control<ToolStripButton>("bCancel").Visible);
            // Waits up to two seconds, 20 times 100 ms, for the killed ffmpeg processes to exit.
            for (int i = 0; i < 20 && Process.GetProcessesByName("ffmpeg").Length > 0; i++) System.Threading.Thread.Sleep(100);
            Assert.AreEqual(0, Process.GetProcessesByName("ffmpeg").Length);

            // Opening a video afterwards shows that the form is usable again after a cancel.
            Open(wide);
            Assert.AreEqual(new Size(320, 180), Control<PictureBox>("pbSource").Image.Size);
        }

        [Test]
        public void CalculateTargetSizeFitsCropsAndRounds()
        {
            // source, device, black bars zoom, expected target size, expected crop
            object[][] cases = {
                new object[] { new Size(320, 180), new Size(320, 240), 1f, new Size(320, 180), new Size(0, 0) },    // wider
                new object[] { new Size(180, 320), new Size(320, 240), 1f, new Size(132, 240), new Size(0, 0) },    // taller, 135 rounded to 132
                new object[] { new Size(1280, 720), new Size(320, 240), 2f, new Size(320, 240), new Size(640, 240) }, // zoom crops
                new object[] { new Size(160, 120), new Size(640, 480), 1f, new Size(160, 120), new Size(0, 0) },    // no bigger than the source
            };
            // In the second case 240 × 180 / 320 = 135, which the expected value brings down to
            // 132, a multiple of 4.
            foreach (object[] c in cases)
            {
                // The last two slots are null so that the method's out or ref results can be read
                // back from the same array after Invoke.
                object[] arguments = { c[0], c[1], c[2], null, null };
                Call("CalculateTargetSize", arguments);
                Assert.AreEqual(c[3], arguments[3], c[0] + " zoom " + c[2]);
                Assert.AreEqual(c[4], arguments[4], c[0] + " zoom " + c[2]);
            }
        }

        T Control<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        object Call(string method, params object[] arguments)
        {
            // Invoke wraps any exception the handler throws in a TargetInvocationException.
            return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
        }

        void Open(string file)
        {
            Answer(file, "Open");
            Call("bSourceVideo_Click", null, EventArgs.Empty);
        }

        // Mono's file dialogs and message boxes are modal forms: a timer answers the next one while it is shown
        void Answer(string fileName, string button)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Only modal forms are dialogs; the main form is skipped.
                    if (!open.Modal) continue;
                    foreach (Control c in open.Controls)
                        if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        {
                            // The editable drop-down combo box is the dialog's file name box.
                            proposed = c.Text;
                            if (fileName != null) c.Text = fileName;
                        }
                    foreach (Control c in open.Controls)
                        if (c is Button && c.Text == button)
                        {
                            timer.Dispose();
                            dialog = open;
                            ((Button)c).PerformClick();
                        }
                    // Returning after the first modal form means each tick handles one dialog; a
                    // timer whose button is not there keeps ticking until its own dialog appears.
                    return;
                }
            };
            timer.Start();
        }

        string MakeVideo(string name, string size, int seconds)
        {
            string file = Path.Combine(dir, name);
            // lavfi's test pattern at 25 fps with a sine tone; -shortest ends the file at the
            // shorter of the two inputs.
            Run("ffmpeg", string.Format("-v error -y -f lavfi -i testsrc=size={0}:rate=25:duration={1} -f lavfi -i sine=duration={1} -shortest \"{2}\"", size, seconds, file));
            return file;
        }

        static string Run(string program, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process process = Process.Start(psi))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot block
                // the child; standard error is not redirected and passes through.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.AreEqual(0, process.ExitCode, program + " " + arguments);
                return output;
            }
        }

        static byte[] Pixels(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // BMP encoding turns the image into plain pixel bytes that can be compared for
                // equality.
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                return stream.ToArray();
            }
        }
    }
}
