/*
 * Drives the Home and Mixing Ratio forms through their controls, as a user would. Each test runs
 * its body on a fresh STA thread, looks up text boxes, combo boxes and buttons by name, and
 * asserts on the text the forms leave behind. Message boxes are caught by a timer that finds the
 * open form with a private msgbox_text field, reads that field and closes the form. Most tests go
 * through WithMixingRatio, which opens the Mixing Ratio form from a new Home and disposes every
 * owned form afterwards. The last test runs a real message loop instead, so it can see whether
 * closing the form ends the application.
 */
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
            // The lambda writes this captured variable, and OnThread reads it only after Join, so
            // a failure inside body reaches the caller.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            // Windows Forms controls need a single-threaded apartment, which has to be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // Rethrows on the test's own thread and keeps the original stack trace, so xUnit
            // reports the real assertion failure.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void WithMixingRatio(Action<Home, Form> body)
        {
            OnThread(() =>
            {
                // Home is shown first, so clicking its button opens Mixing Ratio in the same way
                // the running program does.
                Home home = new Home();
                home.Show();
                Click(home, "btnMixingRatio");
                // A fresh Home owns exactly one form after a single click, so index 0 is the
                // Mixing Ratio form just opened.
                try { body(home, home.OwnedForms[0]); }
                finally
                {
                    // Disposes every owned form, because a test may open a second Mixing Ratio
                    // form, as the Home test does.
                    foreach (Form owned in home.OwnedForms) owned.Dispose();
                    home.Dispose();
                }
            });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too. A missing name makes [0] throw, and a control of the
            // wrong type makes the cast throw, so either mistake fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        static void Fill(Form form, string dewPoint, string pressure, string mixingRatio)
        {
            // All three boxes are always written, so passing "" clears a box before the
            // calculation.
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
            // A Windows Forms timer ticks only while this thread pumps messages. A modal message
            // box runs its own loop, so the tick can fire and close it. When act shows no box,
            // shown stays null.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Any form without this private field is skipped, so only the message box is
                    // closed.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        shown = (string)text.GetValue(open);
                        // Closing the box ends its modal loop, which lets act return.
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

        static string Calculate(Form form)
        {
            // Returns null when Calculate completes without showing a message.
            return Message(() => Click(form, "btnCalculate"));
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
                // The new form opens at the spot where Home was.
                Assert.Equal(home.Location, form.Location);
                Assert.Equal("C", Find<ComboBox>(form, "cbmUnit").Text);
                Assert.Equal("MPa(abs)", Find<ComboBox>(form, "cmbPressure").Text);
            });
        }

        [Fact]
        public void MixingRatioFromDewPointAndPressure()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "20", "0.1", "");
                Assert.Null(Calculate(form));
                Assert.Equal("14.82", Box(form, "txtMixingRatio"));
            });
        }

        [Fact]
        public void PressureFromDewPointAndMixingRatio()
        {
            WithMixingRatio((home, form) =>
            {
                // This feeds the result of the previous test back in, so the three tests together
                // check that the calculation runs both ways.
                Fill(form, "20", "", "14.82");
                Assert.Null(Calculate(form));
                Assert.Equal("0.100", Box(form, "txtPressure"));
            });
        }

        [Fact]
        public void DewPointFromPressureAndMixingRatio()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "", "0.1", "14.82");
                Assert.Null(Calculate(form));
                Assert.Equal("20.00", Box(form, "txtDewPointTemperature"));
            });
        }

        [Fact]
        public void MixingRatioTakesEachInputUnit()
        {
            WithMixingRatio((home, form) =>
            {
                Select(form, "cbmUnit", "F");
                // 68 °F gives (68 - 32) * 5 / 9 = 20 °C, so the result matches the Celsius case.
                Fill(form, "68", "0.1", "");
                Assert.Null(Calculate(form));
                Assert.Equal("14.82", Box(form, "txtMixingRatio"));

                Select(form, "cbmUnit", "C");
                // Each pair is a pressure near 0.1 MPa in that unit. For example, 0.1 MPa is 1 bar
                // absolute, and 1 - 1.01325 gives -0.01325 barg.
                foreach (string[] unit in new[] { new[] { "psia", "14.5" }, new[] { "psig", "-0.2" }, new[] { "barg", "-0.01325" } })
                {
                    // The boxes are cleared before the unit changes, so the change handler has no
                    // earlier pressure to convert.
                    Fill(form, "", "", "");
                    Select(form, "cmbPressure", unit[0]);
                    Fill(form, "20", unit[1], "");
                    Assert.Null(Calculate(form));
                    Assert.Equal("14.82", Box(form, "txtMixingRatio"));
                }
            });
        }

        [Fact]
        public void PressureIsWrittenInTheSelectedUnit()
        {
            WithMixingRatio((home, form) =>
            {
                // The results are written with three decimals, while a unit change shows four (see
                // the psia check further down).
                foreach (string[] unit in new[] { new[] { "psia", "14.504" }, new[] { "psig", "-0.196" }, new[] { "barg", "-0.013" } })
                {
                    Fill(form, "", "", "");
                    Select(form, "cmbPressure", unit[0]);
                    Fill(form, "20", "", "14.82");
                    Assert.Null(Calculate(form));
                    Assert.Equal(unit[1], Box(form, "txtPressure"));
                }
            });
        }

        [Fact]
        public void DewPointUsesTheFitBelowOrAboveZeroAndTheSelectedUnit()
        {
            WithMixingRatio((home, form) =>
            {
                // A mixing ratio of 1 gives a dew point below zero, which exercises the other fit.
                Fill(form, "", "0.1", "1");
                Assert.Null(Calculate(form));
                Assert.Equal("-15.29", Box(form, "txtDewPointTemperature"));

                // The boxes are cleared before the switch to F, so the unit change has no dew
                // point to convert.
                Fill(form, "", "", "");
                // 4.47 °F is about -15.29 °C, the same result as before, now shown in Fahrenheit.
                Select(form, "cbmUnit", "F");
                Fill(form, "", "0.1", "1");
                Assert.Null(Calculate(form));
                Assert.Equal("4.47", Box(form, "txtDewPointTemperature"));
                Fill(form, "", "0.1", "14.82");
                Assert.Null(Calculate(form));
                Assert.Equal("67.99", Box(form, "txtDewPointTemperature"));
            });
        }

        [Fact]
        public void OutOfRangeInputShowsItsMessageAndNoResult()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "120", "0.1", "");
                Assert.Equal("Enter correct value of temperature -40 to +100°C", Calculate(form));
                // When a range check fails, the result box stays empty.
                Assert.Equal("", Box(form, "txtMixingRatio"));
                Fill(form, "20", "20", "");
                Assert.Equal("Enter correct value of pressure from 0.1 to 10MPa(abs)", Calculate(form));
                Assert.Equal("", Box(form, "txtMixingRatio"));
            });
        }

        [Fact]
        public void CalculateWithAllBoxesFilledOrAllEmptyShowsItsMessage()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "20", "0.1", "5");
                Assert.Equal("At least one input field should be blank.", Calculate(form));
                // With every box filled, nothing is overwritten.
                Assert.Equal("20", Box(form, "txtDewPointTemperature"));
                Assert.Equal("0.1", Box(form, "txtPressure"));
                Assert.Equal("5", Box(form, "txtMixingRatio"));

                Fill(form, "", "", "");
                Assert.Equal("Not all fields can be empty, please enter value in all required fields.", Calculate(form));
                Assert.Equal("", Box(form, "txtDewPointTemperature") + Box(form, "txtPressure") + Box(form, "txtMixingRatio"));
            });
        }

        [Fact]
        public void PressureUnitChangeConvertsThePressureEntered()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "", "1", "");
                Select(form, "cmbPressure", "psia");
                // Changing the unit converts the pressure already in the box. The barg step then
                // converts from the psia value now shown.
                Assert.Equal("145.0000", Box(form, "txtPressure"));
                Select(form, "cmbPressure", "barg");
                Assert.Equal("8.9868", Box(form, "txtPressure"));
                Assert.Equal("barg", Find<Label>(form, "lblPressure").Text);

                Fill(form, "", "", "");
                Select(form, "cmbPressure", "psig");
                // An empty box stays empty, but the label still follows the selected unit.
                Assert.Equal("", Box(form, "txtPressure"));
                Assert.Equal("psig", Find<Label>(form, "lblPressure").Text);
            });
        }

        [Fact]
        public void TemperatureUnitChangeConvertsTheDewPointEntered()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "20", "", "");
                Select(form, "cbmUnit", "F");
                // Converting 20 °C to °F and back returns exactly 20.00.
                Assert.Equal("68.00", Box(form, "txtDewPointTemperature"));
                Assert.Equal("F", Find<Label>(form, "lblDPTEmperature").Text);
                Select(form, "cbmUnit", "C");
                Assert.Equal("20.00", Box(form, "txtDewPointTemperature"));
            });
        }

        [Fact]
        public void LeavingABoxWithTextClearsItAndSaysOnlyNumeric()
        {
            WithMixingRatio((home, form) =>
            {
                foreach (string name in new[] { "txtDewPointTemperature", "txtPressure", "txtMixingRatio" })
                {
                    TextBox box = Find<TextBox>(form, name);
                    // Moving focus to the combo box makes the text box lose focus, and that is
                    // when the form checks the text.
                    box.Focus();
                    box.Text = "12a";
                    Assert.Equal("Only numeric value is allowed", Message(() => Find<ComboBox>(form, "cmbPressure").Focus()));
                    Assert.Equal("", box.Text);
                }
            });
        }

        [Fact]
        public void ResetEmptiesTheBoxes()
        {
            WithMixingRatio((home, form) =>
            {
                Fill(form, "20", "0.1", "14.82");
                Click(form, "btnReset");
                Assert.Equal("", Box(form, "txtDewPointTemperature") + Box(form, "txtPressure") + Box(form, "txtMixingRatio"));
            });
        }

        [Fact]
        public void HomeShowsTheFirstFormWhereTheMixingRatioFormWas()
        {
            WithMixingRatio((home, form) =>
            {
                // This location is where Home should reappear.
                form.Location = new Point(200, 150);
                Click(form, "btnHome");
                Assert.False(form.Visible);
                Assert.True(home.Visible);
                // Home takes the location that Mixing Ratio sent through its position event.
                Assert.Equal(new Point(200, 150), home.Location);

                Click(home, "btnMixingRatio");
                // The first Mixing Ratio form is hidden but still owned, so the newly opened one
                // is the visible one rather than index 0.
                Form again = Array.Find(home.OwnedForms, owned => owned.Visible);
                Assert.NotNull(again);
                Assert.Equal(new Point(200, 150), again.Location);
            });
        }

        [Fact]
        public void ClosingTheMixingRatioFormEndsTheApplication()
        {
            OnThread(() =>
            {
                Home home = new Home();
                // This stays true unless the guard fires first.
                bool ended = true;
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
                guard.Interval = 5000;
                // If the loop has not ended within 5 seconds, this records the failure and stops
                // the loop, so the test cannot hang.
                guard.Tick += (s, e) => { ended = false; Application.ExitThread(); };
                // The Shown event runs inside the loop that Application.Run starts, so the form is
                // closed while that loop is running.
                home.Shown += (s, e) =>
                {
                    guard.Start();
                    Click(home, "btnMixingRatio");
                    home.OwnedForms[0].Close();
                };
                // Blocks until this thread's message loop ends, either because of the close or
                // because of the guard.
                Application.Run(home);
                guard.Dispose();
                Assert.True(ended);
            });
        }
    }
}
