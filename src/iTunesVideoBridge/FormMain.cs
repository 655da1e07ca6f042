/*
 * Writes an embedded ffmpeg executable and two DLLs into a temporary folder, then runs ffmpeg as a
 * hidden child process to grab preview frames and to convert the chosen video to MP4 for the
 * selected device. Opening a file runs UpdateSourcePosition, which extracts a frame and sets
 * `length` from ffmpeg's "Duration:" output; `length` then bounds the position trackbar and scales
 * the progress bar. The device radio buttons move the target preview panel and resize the form,
 * and the black-bars trackbar is a zoom factor used by both the preview and CalculateTargetSize.
 * Conversion runs on the UI thread: Execute_ffmpeg pumps messages with Application.DoEvents and
 * polls the shared `cancel` flag, which the Cancel button and ffmpeg failures set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Media;


namespace iTunesVideoBridge
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Folder path that always ends in a directory separator, so plain concatenation like
        /// tmpdir + "ffmpeg.exe" forms a valid path; it is also ffmpeg's working directory.
        /// </summary>
        string tmpdir;
        /// <summary>
        /// Process started by the latest Execute_ffmpeg call; it is disposed before that call
        /// returns.
        /// </summary>
        Process ffmpeg;
        string sourcefile;
        /// <summary>
        /// Video duration in seconds, refreshed by every frame extraction; 0 when ffmpeg printed no
        /// "Duration: ". Used as the position trackbar maximum and as the divisor for progress.
        /// </summary>
        float length;
        /// <summary>
        /// Set by the Cancel button or by a nonzero ffmpeg exit in status mode; while true,
        /// Execute_ffmpeg returns "" at once, so the second pass is skipped. bStart_Click clears it
        /// before and after a conversion.
        /// </summary>
        bool cancel;
        /// <summary>
        /// DateTime ticks at conversion start, the base for the time-left estimate.
        /// </summary>
        long ticksStart;
        /// <summary>
        /// Ticks of the last time-left refresh; with 100 ns ticks, the 30,000,000 threshold below
        /// limits refreshes to one every 3 seconds.
        /// </summary>
        long lastUpdate;

        public FormMain()
        {
            InitializeComponent();

            // create temporary folder and extract needed files
            tmpdir = Path.GetTempPath();
            if (!tmpdir.EndsWith(Path.DirectorySeparatorChar.ToString())) tmpdir += Path.DirectorySeparatorChar;
            tmpdir += "iTunesVideoBridge" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(tmpdir);

            // extract needed files
            Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Each of the three resources is copied the same way: the whole stream is read into a
            // buffer sized by its Length and written to tmpdir, with FileMode.Create overwriting
            // any copy from an earlier run.
            Stream contentsof = thisAssembly.GetManifestResourceStream("iTunesVideoBridge.app.ffmpeg.exe");
            FileStream ff = new FileStream(tmpdir + "ffmpeg.exe", FileMode.Create);
            byte[] bb = new byte[contentsof.Length];
            contentsof.Read(bb, 0, (int)contentsof.Length);
            ff.Write(bb, 0, (int)contentsof.Length);
            contentsof.Close();
            ff.Flush();
            ff.Close();

            contentsof = thisAssembly.GetManifestResourceStream("iTunesVideoBridge.app.cygwin1.dll");
            ff = new FileStream(tmpdir + "cygwin1.dll", FileMode.Create);
            bb = new byte[contentsof.Length];
            contentsof.Read(bb, 0, (int)contentsof.Length);
            ff.Write(bb, 0, (int)contentsof.Length);
            contentsof.Close();
            ff.Flush();
            ff.Close();

            contentsof = thisAssembly.GetManifestResourceStream("iTunesVideoBridge.app.cygz.dll");
            ff = new FileStream(tmpdir + "cygz.dll", FileMode.Create);
            bb = new byte[contentsof.Length];
            contentsof.Read(bb, 0, (int)contentsof.Length);
            ff.Write(bb, 0, (int)contentsof.Length);
            contentsof.Close();
            ff.Flush();
            ff.Close();
        
        }

        // ----- BUTTON EVENTS -----


        private void bSourceVideo_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Cleared first so the check at the end reflects only the new file:
                // UpdateSourcePosition leaves the image null when ffmpeg produces an empty frame
                // file.
                pbSource.Image = null;
                sourcefile = fd.FileName;
                // Position 0 selects the first frame; the extraction also fills `length`, which
                // the next lines need.
                trackBarPosition.Value = 0;
                UpdateSourcePosition(true);

                this.Text = "iTunesVideoBridge - " + sourcefile;

                trackBarPosition.Minimum = 0;
                // Truncates to whole seconds, e.g. a length of 125.4 gives a maximum of 125.
                trackBarPosition.Maximum = (int)length;
                trackBarPosition.Visible = true;

                bStart.Enabled = pbSource.Image != null;
            }
            fd.Dispose();
        }




        // read the video length (in seconds) from ffmpeg's output
        private float ReadVideoLength(string result)
        {
            // Example: "Duration: 01:02:03.4" gives 3600 + 120 + 3 + 0.4 = 3723.4 from the fixed
            // offsets 10, 13, 16 and 19. A parse failure keeps the sum built so far; a missing
            // marker gives 0.
            float tempLength = 0;
            int index = result.IndexOf("Duration: ");
            if (index == -1) return tempLength;
            try
            {
                tempLength += 3600 * int.Parse(result.Substring(index + 10, 2));
                tempLength += 60 * int.Parse(result.Substring(index + 13, 2));
                tempLength += int.Parse(result.Substring(index + 16, 2));
                tempLength += 0.1f * int.Parse(result.Substring(index + 19, 1));
            }
            catch { }
            return tempLength;
        }




        // execute ffmpeg with specified parameters
        // will run ffmpeg and report in progress bar and progress label
        // returns the stderr (ffmpeg's output)
        private string Execute_ffmpeg(string source, string target, string param, bool status, int minProgress, int maxProgress)
        {
            // A cancelled run stops later calls here, so pass 2 never starts after pass 1 was
            // cancelled or failed.
            if (cancel) return "";

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.FileName = tmpdir + @"ffmpeg.exe";
            psi.WorkingDirectory = tmpdir;


            // With no source and no target, only the raw parameters are passed; otherwise the
            // input path and output path are quoted around them.
            if (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(target)) psi.Arguments = " " + param;
            else psi.Arguments = " -i \"" + source + "\" " + param + " \"" + target + "\"";

            ffmpeg = Process.Start(psi);
            // Only stderr is read, because ffmpeg writes both its stream information and its
            // progress lines there.
            StreamReader sro = ffmpeg.StandardError;



            string res = "";
            if (status)
            {

                // report progress of first pass
                while (!ffmpeg.HasExited)
                {
                    // Lets the Cancel button and repaints run while this loop holds the UI thread.
                    Application.DoEvents();
                    if (cancel) break;

                    // ReadLine returns null at end of stream, which becomes "" so the parsing
                    // below stays safe.
                    string result = sro.ReadLine() ?? "";
                    res += result;
                    // Example: for "... time=12.5 bitrate=...", the substring runs from index+6 up
                    // to and including the next space, giving "12.5 "; float.Parse's default style
                    // accepts the trailing space.
                    int index = result.IndexOf(" time=");
                    if (index != -1)
                    {
                        int end = result.IndexOf(" ", index + 1);
                        try
                        {
                            float time = float.Parse(result.Substring(index + 6, end - index - 6 + 1), CultureInfo.InvariantCulture);
                            // Maps this pass onto its share of the bar, e.g. min 0, max 50, time
                            // 30, length 120 gives 0 + 50*30/120 = 12.
                            progressBar.Value = (int)(minProgress + (maxProgress - minProgress) * time / length);

                            long ticks = DateTime.Now.Ticks;
                            long timeSpent = ticks - ticksStart;
                            // Estimates only after 3 seconds of total run time and at most once
                            // every 3 seconds.
                            if (timeSpent > 30000000 && ticks - lastUpdate > 30000000)
                            {
                                lastUpdate = ticks;
                                // Elapsed ticks times the remaining percent over the finished
                                // percent, in seconds: 60 s elapsed at 25% gives 60*75/25 = 180 s.
                                // A Value of 0 throws DivideByZeroException, which the empty catch
                                // swallows.
                                long timeLeft = timeSpent * (100 - progressBar.Value) / progressBar.Value / TimeSpan.TicksPerSecond;
                                // Minutes are taken modulo 60, so 3725 s shows as "02:05".
                                labelTimeLeft.Text = string.Format(" Time left: {0:00}:{1:00}", timeLeft / 60 % 60, timeLeft % 60);
                            }
                        }
                        catch { }
                    }
                    this.statusStrip1.Refresh();
                }

                // Kill is reached only when the loop was left through cancel.
                if (cancel)
                {
                    ffmpeg.Kill();
                }
                else
                {
                    // Drains the rest of stderr after exit so that res holds the whole output for
                    // the error message.
                    while (!sro.EndOfStream)
                    {
                        res += sro.ReadLine();
                    }

                    // On failure, the output is shown and cancel is set, so pass 2 is skipped and
                    // the status reads "Cancelled".
                    if (ffmpeg.ExitCode != 0)
                    {
                        MessageBox.Show(res);
                        cancel = true;
                    }
                }
            }
            else
            {
                // Reads everything before waiting for exit, so the process is not left waiting on
                // a full stderr pipe.
                res += ffmpeg.StandardError.ReadToEnd();
                ffmpeg.WaitForExit();
            }
            ffmpeg.Dispose();
            return res;
        }




        // a position has been changed in the source position trackbar
        // update display accordingly
        private void trackBarPosition_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateSourcePosition(true);
        }
        private void trackBarPosition_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateSourcePosition(true);
        }
        /// <summary>
        /// With loadFrame true, runs ffmpeg to grab the frame at the trackbar's second and
        /// refreshes `length`; with false, re-lays out the current image, e.g. after a device or
        /// zoom change.
        /// </summary>
        private void UpdateSourcePosition(bool loadFrame)
        {
            Bitmap bmp = pbSource.Image as Bitmap;

            if (loadFrame)
            {
                if (string.IsNullOrEmpty(sourcefile)) return;

                // GetTempFileName creates an empty file; -y lets ffmpeg overwrite it, so a length
                // of 0 afterwards means no frame was written.
                string tempfile = Path.GetTempFileName();

                // extract the desired frame and display it
                string result = Execute_ffmpeg(sourcefile, tempfile, "-y -vframes 1 -f mjpeg -ss " + trackBarPosition.Value, false, 0, 0);

                length = this.ReadVideoLength(result);

                // no frame when ffmpeg can't read the file
                if (new FileInfo(tempfile).Length == 0)
                {
                    File.Delete(tempfile);
                    return;
                }

                // The frame is drawn into a new bitmap and the file-backed one is disposed,
                // because a Bitmap opened from a file keeps the file locked and would block the
                // delete.
                Bitmap tempbmp = new Bitmap(tempfile);
                bmp = new Bitmap(tempbmp.Width, tempbmp.Height);

                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(tempbmp, 0, 0);
                g.Dispose();
                tempbmp.Dispose();
                File.Delete(tempfile);
            }

            if (bmp == null) return;

            // original image
            // This is complicated because we want to keep the aspect ratio - we don't want to stretch. But PictureBox's SizeMode can't do that.
            if (bmp.Width * panelSource.ClientSize.Height / panelSource.ClientSize.Width > bmp.Height)
            {
                pbSource.Width = panelSource.ClientSize.Width;
                pbSource.Height = panelSource.ClientSize.Width * bmp.Height / bmp.Width;
            }
            else
            {
                pbSource.Height = panelSource.ClientSize.Height;
                pbSource.Width = panelSource.ClientSize.Height * bmp.Width / bmp.Height;
            }
            pbSource.Top = (panelSource.ClientSize.Height - pbSource.Height) / 2;
            pbSource.Left = (panelSource.ClientSize.Width - pbSource.Width) / 2;
            pbSource.Image = bmp;



            // target image
            if (bmp.Width * panelTarget.ClientSize.Height / panelTarget.ClientSize.Width > bmp.Height)
            {
                pbTarget.Width = panelTarget.ClientSize.Width * (tbBlackBars.Value + 100) / 100;
                pbTarget.Height = pbTarget.Width * bmp.Height / bmp.Width;
            }
            else
            {
                pbTarget.Height = panelTarget.ClientSize.Height * (tbBlackBars.Value + 100) / 100;
                pbTarget.Width = pbTarget.Height * bmp.Width / bmp.Height;
            }
            pbTarget.Top = (panelTarget.ClientSize.Height - pbTarget.Height) / 2;
            pbTarget.Left = (panelTarget.ClientSize.Width - pbTarget.Width) / 2;
            pbTarget.Image = bmp;
        }




        // destination device change
        // show corresponding image
        // resize panels
        private void rbiPod_CheckedChanged(object sender, EventArgs e)
        {
            // Puts the target panel over the iPod picture and sizes the form to 20 pixels past the
            // picture. The zoom is reset to 0 (factor 1.0) and the current frame is re-laid out
            // without running ffmpeg.
            imgiPhone.Visible = false;
            imgiPod.Visible = true;
            this.ClientSize = new Size(imgiPod.Right + 20, this.ClientSize.Height);
            panelTarget.Left = 309;
            panelTarget.Top = 51;
            panelTarget.Width = 194;
            panelTarget.Height = 145;
            labelBlackBars.Visible = true;
            tbBlackBars.Visible = true;
            tbBlackBars.Value = 0;
            UpdateSourcePosition(false);
        }
        /// <summary>
        /// Same panel placement as the iPod-only layout, but the black-bars control is hidden; its
        /// value is forced to 0 so bStart_Click passes a zoom of exactly 1.
        /// </summary>
        private void rbIpodBig_CheckedChanged(object sender, EventArgs e)
        {
            imgiPhone.Visible = false;
            imgiPod.Visible = true;

            panelTarget.Left = 309;
            panelTarget.Top = 51;
            panelTarget.Width = 194;
            panelTarget.Height = 145;
            this.ClientSize = new Size(imgiPod.Right + 20, this.ClientSize.Height);
            labelBlackBars.Visible = false;
            tbBlackBars.Visible = false;
            tbBlackBars.Value = 0;
            UpdateSourcePosition(false);
        }
        /// <summary>
        /// Puts the target panel over the landscape iPhone picture; the form widens to that
        /// picture's right edge plus 20.
        /// </summary>
        private void rbiPhone_CheckedChanged(object sender, EventArgs e)
        {
            imgiPod.Visible = false;
            imgiPhone.Visible = true;
            panelTarget.Left = 364;
            panelTarget.Top = 118;
            panelTarget.Width = 287;
            panelTarget.Height = 192;
            this.ClientSize = new Size(imgiPhone.Right + 20, this.ClientSize.Height);
            labelBlackBars.Visible = true;
            tbBlackBars.Visible = true;
            tbBlackBars.Value = 0;
            UpdateSourcePosition(false);
        }
        /// <summary>
        /// iPhone layout with the black-bars control hidden and the zoom held at 1.
        /// </summary>
        private void rbiPhoneBig_CheckedChanged(object sender, EventArgs e)
        {
            imgiPod.Visible = false;
            imgiPhone.Visible = true;
            panelTarget.Left = 364;
            panelTarget.Top = 118;
            panelTarget.Width = 287;
            panelTarget.Height = 192;
            this.ClientSize = new Size(imgiPhone.Right + 20, this.ClientSize.Height);
            labelBlackBars.Visible = false;
            tbBlackBars.Visible = false;
            tbBlackBars.Value = 0;
            UpdateSourcePosition(false);
        }
        /// <summary>
        /// Narrows the form to just left of the picture column, which hides the target preview, so
        /// no re-layout is needed.
        /// </summary>
        private void rbBig_CheckedChanged(object sender, EventArgs e)
        {
            imgiPhone.Visible = false;
            imgiPod.Visible = false;
            this.ClientSize = new Size(imgiPhone.Left - 1, this.ClientSize.Height);
            labelBlackBars.Visible = false;
            tbBlackBars.Visible = false;
            tbBlackBars.Value = 0;
        }




        // update images when zoom trackbar is changed
        private void tbBlackBars_Scroll(object sender, EventArgs e)
        {
            // A zoom change only needs the preview re-laid out, not a new frame.
            UpdateSourcePosition(false);
        }
        private void trackBarPosition_Scroll(object sender, EventArgs e)
        {
            // because of a bug in ffmpeg we have to limit the range we can extract
            if (trackBarPosition.Value > 310) trackBarPosition.Value = 310;
        }





        // ready to roll
        private void bStart_Click(object sender, EventArgs e)
        {
            // set default target filename
            int i = 1;
            // Picks the first unused name, e.g. "clip.avi" tries "clip.mp4", then "clip(2).mp4",
            // "clip(3).mp4"; i starts at 1, so the first suffix is 2.
            string targetfile = Path.ChangeExtension(sourcefile, null) + ".mp4";
            while (File.Exists(targetfile))
            {
                i++;
                targetfile = Path.ChangeExtension(sourcefile, null) + "(" + i + ").mp4";
            }


            // ask target filename
            SaveFileDialog fd;
            fd = new SaveFileDialog();
            fd.DefaultExt = "mp4";
            fd.Filter = "MPEG4 files (*.mp4)|*.mp4|All files (*.*)|*.*";
            fd.FileName = targetfile;
            // A cancelled dialog returns before any GUI state is changed.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                targetfile = fd.FileName;
            }
            else
            {
                fd.Dispose();
                return;
            }
            fd.Dispose();


            // configure gui
            bStart.Visible = false;
            // Disabling Open keeps sourcefile unchanged during the run, since DoEvents lets other
            // clicks through.
            bCancel.Visible = true;
            bSourceVideo.Enabled = false;
            cancel = false;
            progressBar.Value = 0;
            progressBar.Visible = true;
            labelStatus.Text = "Processing...";
            ticksStart = DateTime.Now.Ticks;


            // configure ffmpeg parameters
            int targetAudioBitrate = 128;
            int targetVideoBitrate = 700;
            // Temporary path given to both passes as -passlogfile, so pass 2 reads the statistics
            // that pass 1 wrote.
            string logfile = Path.GetTempFileName();


            // calculate target size for video stream (for ffmpeg)
            Size sizeOriginal = pbSource.Image.Size;    // original size which will be cropped
            // For "only on TV" none of the four calls below runs, so the video keeps its original
            // size with no crop.
            Size sizeTarget = sizeOriginal; // size that ffmpeg will resize to
            Size sizeCrop = new Size(0, 0); // amount to be cropped
            // Zoom is (Value+100)/100f, e.g. a black-bars value of 30 gives 1.3.
            if (rbiPod.Checked) CalculateTargetSize(pbSource.Image.Size, new Size(320, 240), (tbBlackBars.Value + 100) / 100f, out sizeTarget, out sizeCrop);
            if (rbIpodBig.Checked) CalculateTargetSize(pbSource.Image.Size, new Size(640, 480), (tbBlackBars.Value + 100) / 100f, out sizeTarget, out sizeCrop);
            if (rbiPhone.Checked) CalculateTargetSize(pbSource.Image.Size, new Size(480, 320), (tbBlackBars.Value + 100) / 100f, out sizeTarget, out sizeCrop);
            if (rbiPhoneBig.Checked) CalculateTargetSize(pbSource.Image.Size, new Size(720, 480), (tbBlackBars.Value + 100) / 100f, out sizeTarget, out sizeCrop);

            //using normal aac
            string global_parameters =
                " -y -b " + targetVideoBitrate + "k" +
                " -vcodec xvid -vtag mp4v -vprofile SP -4mv -f mp4" +
                " -croptop " + sizeCrop.Height / 2 + " -cropbottom " + sizeCrop.Height / 2 +
                " -cropleft " + sizeCrop.Width / 2 + " -cropright " + sizeCrop.Width / 2 +
                " -s " + sizeTarget.Width + "x" + sizeTarget.Height + "";	// ffmpeg adapts the original video to make it fit within the target size, crop and not stretch (black bars if needed). 


            // Pass 1 drops audio (-an) and only gathers statistics for pass 2.
            string pass1_parameters = global_parameters +
                " -an -pass 1 -passlogfile \"" + logfile + "\"";    // bits and pieces from http://developer.apple.com/documentation/QuickTime/QTFF/FlatMPEG4/chapter_5_section_2.html

            // Pass 2 adds stereo AAC audio at 128 kbit/s.
            string pass2_parameters = global_parameters +
                " -acodec aac -ac 2 -ab " + targetAudioBitrate +
                " -pass 2 -passlogfile \"" + logfile + "\"";




            // convert the video in two steps, collecting statistics in the first step to improve the quality of the second step
            // this requires libxvid compiled with the --enable-2pass option
            Execute_ffmpeg(sourcefile, targetfile, pass1_parameters, true, 0, 50);
            // Pass 1 fills the bar from 0 to 50 and pass 2 from 50 to 100; both write the same
            // target, which pass 2 overwrites because of -y.
            Execute_ffmpeg(sourcefile, targetfile, pass2_parameters, true, 50, 100);

            // clean up
            File.Delete(logfile);

            // finished
            if (!cancel)
            {
                // Plays the system beep only on success; a failure or cancel sets the status text
                // instead.
                System.Media.SystemSounds.Beep.Play();
                labelStatus.Text = "Finished";
            }
            else
                labelStatus.Text = "Cancelled";

            // restore GUI
            bStart.Visible = true;
            bCancel.Visible = false;
            bSourceVideo.Enabled = true;
            progressBar.Visible = false;
            labelTimeLeft.Text = "";
            // Cleared so the next frame extraction is not stopped by a stale flag.
            cancel = false;
        }



        /// <summary>
        /// Wide 640x360 to 320x240 at zoom 1: target 320x180 (bars above and below), no crop. At
        /// zoom 1.3: target height 1.3*360*320/640 = 234, crop width (int)(640*0.3/1.3) = 147,
        /// rounded to 320x232 with a crop of 144 (72 per side). At zoom 2, 320 is cropped from the
        /// width, which leaves 320x360, narrower than 4:3, so the height is cropped to 360 -
        /// 320*480/640 = 120 and the target becomes 320x240. Sizes larger than the source are
        /// scaled back, e.g. 320x180 into 720x480 gives 320x180. All results are rounded down to
        /// multiples of 4, and negative crops become 0.
        /// </summary>
        private void CalculateTargetSize(Size originalSize, Size constraintSize, float zoom, out Size targetSize, out Size crop)
        {
            crop = new Size(0, 0);

            Size targetSizeTemp = constraintSize; // not influenced by zoom factor
            constraintSize.Width = (int)(constraintSize.Width * zoom); // constraint size must be calculated with zoom factor
            constraintSize.Height = (int)(constraintSize.Height * zoom);

            // A source wider than the zoomed constraint fills the target width; the else branch
            // handles taller sources by filling the height.
            if ((float)originalSize.Width / originalSize.Height > (float)constraintSize.Width / constraintSize.Height)
            {
                targetSize = new Size(targetSizeTemp.Width, (int)(zoom * originalSize.Height * targetSizeTemp.Width / originalSize.Width));
                crop.Width = (int)(originalSize.Width * (zoom - 1) / zoom);
                // If cropping the width has made the frame narrower than the constraint, the
                // height is cropped to restore the constraint's aspect, and the full target height
                // is used.
                if ((float)(originalSize.Width - crop.Width) / originalSize.Height < (float)constraintSize.Width / constraintSize.Height)
                {
                    crop.Height = originalSize.Height - (originalSize.Width - crop.Width) * constraintSize.Height / constraintSize.Width;
                    targetSize.Height = targetSizeTemp.Height;
                }
            }
            else
            {
                targetSize = new Size((int)(zoom * originalSize.Width * targetSizeTemp.Height / originalSize.Height), targetSizeTemp.Height);
                crop.Height = (int)(originalSize.Height * (zoom - 1) / zoom);
                // Mirror of the width case: if cropping the height has made the frame too tall,
                // the width is cropped and the full target width is used.
                if ((float)(originalSize.Height - crop.Height) / originalSize.Width < (float)constraintSize.Height / constraintSize.Width)
                {
                    crop.Width = originalSize.Width - (originalSize.Height - crop.Height) * constraintSize.Width / constraintSize.Height;
                    targetSize.Width = targetSizeTemp.Width;
                }
            }


            // make sure the ffmpeg aspec ratio distorsion is not bigger than the one we calcutated before
            if (targetSize.Width > originalSize.Width)
            {
                // Scales down proportionally so the target never exceeds the source's width; the
                // else branch does the same for height.
                targetSize.Height = targetSize.Height * originalSize.Width / targetSize.Width;
                targetSize.Width = originalSize.Width;
            }
            else if (targetSize.Height > originalSize.Height)
            {
                targetSize.Width = targetSize.Width * originalSize.Height / targetSize.Height;
                targetSize.Height = originalSize.Height;
            }


            // round numbers to closest divisor by 4 (because of ffmpeg limitations)
            targetSize.Width = targetSize.Width / 4 * 4;
            // Integer division drops the remainder, e.g. 234 becomes 232 and 147 becomes 144.
            targetSize.Height = targetSize.Height / 4 * 4;
            crop.Width = crop.Width / 4 * 4;
            crop.Height = crop.Height / 4 * 4;
            if (crop.Width < 0) crop.Width = 0;
            if (crop.Height < 0) crop.Height = 0;

            return;
        }




        /// <summary>
        /// Only sets the flag; the running pass sees it on its next loop turn after DoEvents and
        /// kills ffmpeg.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            cancel = true;
        }




    }
}
