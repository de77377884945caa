/*
 * Shows a WinForms window whose two buttons each open a picker over the form: BoolEingabe linked
 * to the label, ZeitEingabeControl linked to the text box. Each click builds a new picker from the
 * linked control's current value, adds it at (150, 10) and raises it in the z-order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Peltator.Api.UI;

// A host form doing the caller's part: each button opens a picker over the form, linked to a control.
class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "Peltator.Api.UI example", ClientSize = new Size(360, 200) };
        var label = new Label { Location = new Point(10, 10), Size = new Size(120, 20), Text = "Ja" };
        var box = new TextBox { Location = new Point(10, 40), Size = new Size(120, 20), Text = "01:30" };
        var boolButton = new Button { Location = new Point(10, 80), Size = new Size(120, 25), Text = "Ja/Nein..." };
        var zeitButton = new Button { Location = new Point(10, 110), Size = new Size(120, 25), Text = "Zeit..." };

        boolButton.Click += (s, e) =>
        {
            // The picker starts as true only when the label reads exactly "Ja"; any other text,
            // "Nein" included, gives false.
            var picker = new BoolEingabe(label, form, label.Text == "Ja") { Location = new Point(150, 10) };
            picker.SetzeTexte("Ja", "Nein", "Auswahl");
            form.Controls.Add(picker);
            picker.BringToFront();
        };
        zeitButton.Click += (s, e) =>
        {
            // "01:30" splits into "01" and "30", giving 1 * 3600 + 30 * 60 = 5400 seconds; text
            // without a colon, or with non-digits, throws at hm[1] or in int.Parse.
            string[] hm = box.Text.Split(':');
            var picker = new ZeitEingabeControl(box, form, int.Parse(hm[0]) * 3600 + int.Parse(hm[1]) * 60) { Location = new Point(150, 10) };
            picker.OnCloseEvent += (o, a) => Console.WriteLine("Zeit: {0} s", picker.GetTime());
            form.Controls.Add(picker);
            picker.BringToFront();
        };

        form.Controls.AddRange(new Control[] { label, box, boolButton, zeitButton });
        Application.Run(form);
    }
}
