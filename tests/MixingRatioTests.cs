using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// MixingRatio keeps its unit flags and values in static fields: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HumidityCalculator.Tests
{
    /// <summary>
    /// Drives the forms as the program joins them: the first form's button opens the Mixing Ratio form.
    /// </summary>
    public class MixingRatioTests
    {
        // Each test runs on a thread of its own, so what Application.Exit leaves there stays there.
        static void OnThread(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void WithMixingRatio(Action<Home, Form> body)
        {
            OnThread(() =>
            {
                Home home = new Home();
                home.Show();
                Click(home, "btnMixingRatio");
                try { body(home, home.OwnedForms[0]); }
                finally
                {
                    foreach (Form owned in home.OwnedForms) owned.Dispose();
                    home.Dispose();
                }
            });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        static void Fill(Form form, string dewPoint, string pressure, string mixingRatio)
        {
            Find<TextBox>(form, "txtDewPointTemperature").Text = dewPoint;
            Find<TextBox>(form, "txtPressure").Text = pressure;
            Find<TextBox>(form, "txtMixingRatio").Text = mixingRatio;
        }

        static string Box(Form form, string name)
        {
            return Find<TextBox>(form, name).Text;
        }

        static void Select(Form form, string name, string item)
        {
            Find<ComboBox>(form, name).SelectedItem = item;
        }

        // Runs act and closes the message box it shows; returns that box's text, or null when none showed.
        static string Message(Action act)
        {
            string shown = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        shown = (string)text.GetValue(open);
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void StartOpensMixingRatioAtTheFirstFormsPlaceWithCAndMPa()
        {
            WithMixingRatio((home, form) =>
            {
                Assert.IsType<MixingRatio>(form);
                Assert.Same(home, form.Owner);
                Assert.True(form.Visible);
                Assert.False(home.Visible);
                Assert.Equal(home.Location, form.Location);
                Assert.Equal("C", Find<ComboBox>(form, "cbmUnit").Text);
                Assert.Equal("MPa(abs)", Find<ComboBox>(form, "cmbPressure").Text);
            });
        }
    }
}
