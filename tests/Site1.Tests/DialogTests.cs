using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace Site1.Tests
{
    public class DialogTests
    {
        /// <summary>Puts text in the box and runs its Validating handler; returns the error shown, or null.</summary>
        static string Validate(Form form, string box, string handler, string text)
        {
            TextBox textBox = Reach.Field<TextBox>(form, box);
            textBox.Text = text;
            CancelEventArgs e = new CancelEventArgs();
            Reach.Call(form, handler, textBox, e);
            string error = Reach.Field<ErrorProvider>(form, "errorProvider1").GetError(textBox);
            Assert.Equal(e.Cancel, error != "");
            return e.Cancel ? error : null;
        }

        [Theory]
        [InlineData("textBoxLowDanger", "abc", "Input string was not in a correct format.")]
        [InlineData("textBoxLowDanger", "-1", "Value must be between 0 and 100")]
        [InlineData("textBoxLowDanger", "30", null)]
        [InlineData("textBoxLowDanger", "40", "LowDanger must be less than or equal to LowWarning")]
        [InlineData("textBoxLowDanger", "70", "LowDanger must be less than HighWarning")]
        [InlineData("textBoxLowDanger", "90", "LowDanger must be less than HighDanger")]
        [InlineData("textBoxLowWarning", "70", "LowWarning must be less than HighWarning")]
        [InlineData("textBoxLowWarning", "90", "LowWarning must be less than HighDanger")]
        [InlineData("textBoxHighWarning", "90", null)]
        [InlineData("textBoxHighWarning", "95", "HighWarning must be less than or equal to HighDanger")]
        [InlineData("textBoxHighDanger", "101", "Value must be between 0 and 100")]
        public void Gauge_limits_keep_their_order(string box, string text, string error)
        {
            using (GaugeCalForm form = new GaugeCalForm()) {
                form.LowDangerValue = 20;
                form.LowWarningValue = 30;
                form.HighWarningValue = 70;
                form.HighDangerValue = 90;
                Assert.Equal(error, Validate(form, box, "textBoxDanger_Validating", text));
            }
        }

        [Fact]
        public void Gauge_limits_that_are_not_ticked_take_no_part()
        {
            using (GaugeCalForm form = new GaugeCalForm()) {
                form.LowDangerValue = 50;
                form.HighDangerValue = 60;
                Assert.Equal(-1000, form.LowWarningValue);
                Assert.Null(Validate(form, "textBoxLowDanger", "textBoxDanger_Validating", "55"));
            }
        }

        [Theory]
        [InlineData(typeof(GaugeCalForm), "textBoxMaximum", "x1", "Input string was not in a correct format.")]
        [InlineData(typeof(GaugeCalForm), "textBoxMaximum", "5.00", "Minimum and Maximum must be different")]
        [InlineData(typeof(GaugeCalForm), "textBoxMinimum", "4", null)]
        [InlineData(typeof(DialCalForm), "textBoxMinimum", "1e99", "Value was either too large or too small for a Single.")]
        [InlineData(typeof(DialCalForm), "textBoxMaximum", "5", "Minimum and Maximum must be different")]
        public void Minimum_and_maximum_must_be_numbers_and_differ(System.Type type, string box, string text, string error)
        {
            using (Form form = (Form) System.Activator.CreateInstance(type)) {
                Reach.Field<TextBox>(form, "textBoxMinimum").Text = "5";
                Reach.Field<TextBox>(form, "textBoxMaximum").Text = "10";
                Assert.Equal(error, Validate(form, box, "textBoxFloat_Validating", text));
            }
        }

        static void Click(Form form, string bar, int newValue)
        {
            Reach.Call(form, bar, null, new ScrollEventArgs(ScrollEventType.SmallIncrement, newValue));
        }

        [Fact]
        public void Gauge_spinners_stop_at_their_floors_and_size_at_its_clamps()
        {
            using (GaugeCalForm form = new GaugeCalForm()) {
                form.Size = 100;
                Assert.Equal(136, form.Size);
                Click(form, "vScrollBarSize_Scroll", 6);
                Assert.Equal(136, form.Size);
                form.Size = 300;
                Assert.Equal(256, form.Size);
                Click(form, "vScrollBarSize_Scroll", 4);
                Assert.Equal(256, form.Size);
                Click(form, "vScrollBarSize_Scroll", 6);
                Assert.Equal(252, form.Size);

                form.LargeTicks = 3;
                Click(form, "vScrollBarLargeTicks_Scroll", 6);
                Click(form, "vScrollBarLargeTicks_Scroll", 6);
                Assert.Equal(2, form.LargeTicks);
                form.SmallTicks = 0;
                Click(form, "vScrollBarSmallTicks_Scroll", 6);
                Assert.Equal(0, form.SmallTicks);
                Click(form, "vScrollBarSmallTicks_Scroll", 4);
                Assert.Equal(1, form.SmallTicks);
                form.ScalePrecision = 0;
                form.ScaledMinimum = 0;
                form.ScaledMaximum = 10;
                Click(form, "vScrollBarPrecision_Scroll", 6);
                Assert.Equal(0, form.ScalePrecision);
                Click(form, "vScrollBarPrecision_Scroll", 4);
                Assert.Equal(1, form.ScalePrecision);
                Assert.Equal("10.0", Reach.Field<TextBox>(form, "textBoxMaximum").Text);
            }
        }

        [Fact]
        public void Dial_spinners_stop_at_their_floors_and_size_at_its_clamps()
        {
            using (DialCalForm form = new DialCalForm()) {
                form.Size = 300;
                Assert.Equal(256, form.Size);
                Click(form, "vScrollBarSize_Scroll", 4);
                Assert.Equal(256, form.Size);
                form.Size = 100;
                Assert.Equal(136, form.Size);
                Click(form, "vScrollBarSize_Scroll", 6);
                Assert.Equal(136, form.Size);

                form.LargeTicks = 2;
                Click(form, "vScrollBarLargeTicks_Scroll", 6);
                Assert.Equal(2, form.LargeTicks);
                form.SmallTicks = 1;
                Click(form, "vScrollBarSmallTicks_Scroll", 6);
                Click(form, "vScrollBarSmallTicks_Scroll", 6);
                Assert.Equal(0, form.SmallTicks);
                form.ScalePrecision = 0;
                form.ScaledMinimum = 0;
                form.ScaledMaximum = 10;
                Click(form, "vScrollBarPrecision_Scroll", 6);
                Assert.Equal(0, form.ScalePrecision);
            }
        }
    }
}
