using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace iTunesVideoBridge.Tests
{
    // Each job of FormMain, used through the form's own handlers, as Program starts it.
    [TestFixture, RequiresSTA]
    public class FormMainTests
    {
        FormMain form;

        [SetUp]
        public void CreateForm()
        {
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
            string tmpdir = Path.Combine(Path.GetTempPath(), "iTunesVideoBridge");
            foreach (string name in new string[] { "ffmpeg.exe", "cygwin1.dll", "cygz.dll" })
                Assert.That(new FileInfo(Path.Combine(tmpdir, name)).Length, Is.GreaterThan(0), name);
            Assert.IsTrue(Control<RadioButton>("rbiPod").Checked);
            Assert.IsTrue(Control<PictureBox>("imgiPod").Visible);
        }

        T Control<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
