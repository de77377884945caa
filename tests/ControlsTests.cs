/*
 * Tests BoolEingabe and ZeitEingabeControl by raising their child controls' protected On* methods
 * through reflection, so the wired handlers run as on real input. Each test links a picker to a
 * Label or TextBox and a host Form, then checks the text written back, the events raised and that
 * the picker left the form.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Peltator.Api.UI;
using Xunit;

namespace Tests
{
    // Drives the controls through the event handlers their designer code wires, as a user's click would.
    public class ControlsTests
    {
        /// <summary>
        /// Finds the private child by field name and invokes the protected method declared on
        /// Control; since On* methods are virtual, a child's override still runs. A wrong field
        /// name makes GetField return null, and the call throws.
        /// </summary>
        static void Raise(Control owner, string field, string onEvent)
        {
            var child = (Control)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(child, new object[] { EventArgs.Empty });
        }

        static string Text(Control owner, string field)
        {
            return ((Control)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text;
        }

        [Fact]
        public void BoolEingabeWritesLinkTextClosesAndHighlightsOneLink()
        {
            var form = new Form();
            var label = new Label();
            var picker = new BoolEingabe(label, form, true);
            form.Controls.Add(picker);
            picker.SetzeTexte("Ja", "Nein", "Trächtig?");
            string seen = null;
            // Recording the label text at close time proves the text is written before
            // OnCloseEvent fires.
            picker.OnCloseEvent += (s, e) => seen = label.Text;

            Raise(picker, "llbFalse", "OnClick");

            Assert.False(picker.RueckgabeWert);
            Assert.Equal("Nein", label.Text);
            Assert.Equal("Nein", seen);
            Assert.False(form.Controls.Contains(picker));
            // Controls[...] looks children up by Name, so each link's Name must match its field
            // name.
            var yes = picker.Controls["llbTrue"]; var no = picker.Controls["llbFalse"];
            Assert.Equal(SystemColors.ActiveCaption, no.BackColor);
            Assert.Equal(Color.White, yes.BackColor);

            // The picker is already off the form, yet a second click still writes the label and
            // swaps the highlight.
            Raise(picker, "llbTrue", "OnClick");
            Assert.Equal("Ja", label.Text);
            Assert.Equal(SystemColors.ActiveCaption, yes.BackColor);
            Assert.Equal(Color.White, no.BackColor);
        }

        [Fact]
        public void ZeitEingabePresetPlusMinusAndOk()
        {
            var form = new Form();
            var box = new TextBox { Text = "old" };
            // 5430 seconds is 1 h 30 min 30 s, so the fields show 01 and 30, and GetTime returns
            // 5400 because the seconds are dropped.
            var picker = new ZeitEingabeControl(box, form, 5430);
            form.Controls.Add(picker);
            Assert.Equal("01", Text(picker, "textBoxStunden"));
            Assert.Equal("30", Text(picker, "textBoxMinuten"));
            Assert.Equal(5400, picker.GetTime());

            // Here the down clicks act on the hours: from 01, two clicks end at 00, so the hours
            // do not wrap below zero.
            Raise(picker, "buttonRunter", "OnClick");
            Raise(picker, "buttonRunter", "OnClick");
            Assert.Equal("00", Text(picker, "textBoxStunden"));

            // Focusing the minutes box moves the buttons to the minutes. Thirty up clicks take 30
            // past 59 to 00 without carrying into the hours, and one down click wraps 00 to 59.
            Raise(picker, "textBoxMinuten", "OnGotFocus");
            for (int i = 0; i < 30; i++) Raise(picker, "buttonHoch", "OnClick");
            Assert.Equal("00", Text(picker, "textBoxMinuten"));
            Assert.Equal("00", Text(picker, "textBoxStunden"));
            Raise(picker, "buttonRunter", "OnClick");
            Assert.Equal("59", Text(picker, "textBoxMinuten"));

            int closed = 0;
            picker.OnCloseEvent += (s, e) => closed++;
            Raise(picker, "btnOK", "OnClick");
            Assert.Equal("00:59", box.Text);
            Assert.Equal(1, closed);
            Assert.False(form.Controls.Contains(picker));
        }

        [Fact]
        public void ZeitEingabeOkWritesLinkedLabel()
        {
            var label = new Label();
            // 7260 seconds is 2 h 1 min, shown as 02:01. OK writes the label even though the
            // picker was never added to the form.
            var picker = new ZeitEingabeControl(label, new Form(), 7260);
            Raise(picker, "btnOK", "OnClick");
            Assert.Equal("02:01", label.Text);
        }

        [Fact]
        public void ZeitEingabeAbbrCancelsAndLeavesLinkedControl()
        {
            var form = new Form();
            var box = new TextBox { Text = "12:00" };
            var picker = new ZeitEingabeControl(box, form, 60);
            form.Controls.Add(picker);
            int closed = 0, cancelled = 0;
            picker.OnCloseEvent += (s, e) => closed++;
            picker.OnCancelEvent += (s, e) => cancelled++;
            Raise(picker, "btnAbbrechen", "OnClick");
            Assert.Equal("12:00", box.Text);
            Assert.Equal(0, closed);
            Assert.Equal(1, cancelled);
            Assert.False(form.Controls.Contains(picker));
        }
    }
}
