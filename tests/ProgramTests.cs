using System;
using System.Windows.Forms;
using Xunit;

namespace JalsaVio.Tests
{
    [Collection("Loggers")]
    public class ProgramTests
    {
        [Fact]
        public void SplashFollowsTheLoadAndThenShowsTheMainWindow()
        {
            var form = new JalsaVioForm();
            var splash = new ProgressBar(form);
            splash.Show();
            Assert.Equal(0, form.Opacity);
            form.Shown += (s, e) => form.BeginInvoke(new Action(form.Close));
            Application.Run(form);
            Assert.Equal(1, form.Opacity);
            Assert.True(splash.IsDisposed);
        }
    }
}
