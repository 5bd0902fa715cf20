/*
 * Runs two window tests. The splash screen must follow the main form's loading and give way once
 * the form is shown. The simple edit control must load a saved period that is not a whole number
 * of days.
 */
using System;
using System.Configuration;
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
            // Close is queued with BeginInvoke so it runs after Shown has finished, which lets the
            // opacity and splash changes happen first.
            form.Shown += (s, e) => form.BeginInvoke(new Action(form.Close));
            Application.Run(form);
            Assert.Equal(1, form.Opacity);
            Assert.True(splash.IsDisposed);
        }

        [Fact]
        public void EditDefaultsLoadsASavedPeriodOfTheMostDaysAndSomeHours()
        {
            var settings = (ApplicationSettingsBase)typeof(JalsaVioForm).Assembly.GetType("JalsaVio.Properties.Settings").GetProperty("Default").GetValue(null);
            object frequency = settings["SimpleFrequency"], period = settings["SimplePeriod"];
            // At 100 Hz the logger holds 207 hours: 8 days and 15 hours.
            settings["SimpleFrequency"] = 100f;
            settings["SimplePeriod"] = 207;
            // The original settings are restored and saved in finally, so a failing assertion
            // cannot leave the test values persisted.
            try
            {
                using (var form = new Form())
                using (var edit = new SimpleEditUI())
                {
                    form.Controls.Add(edit);
                    form.Show();
                    Assert.Equal(207, edit.MeasurementPeriod);
                }
            }
            finally
            {
                settings["SimpleFrequency"] = frequency;
                settings["SimplePeriod"] = period;
                settings.Save();
            }
        }
    }
}
