/*
 * A WinForms panel for entering a duration as hours and minutes. It is placed on a host form and
 * detaches itself when the user confirms or cancels. Constructors take an optional label or text
 * box as the result target, the host form, and an optional start value in seconds, which is split
 * into two read-only two-digit fields. The +/- buttons change whichever field lastfocused points
 * to, and the two GotFocus handlers keep that field up to date. On confirm, GetTime turns the
 * fields back into seconds for formatting and for event handlers; cancel skips that step.
 */
namespace Peltator.Api.UI
{
    using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    
    /// <summary>
    /// Hours/minutes picker that takes and returns a duration in seconds. OK writes "HH:MM" into
    /// the linked text box or label. Both OK and Abbr remove the panel from the host form.
    /// </summary>
    public class ZeitEingabeControl : System.Windows.Forms.UserControl
    {

        #region Steuer-Elemente

        #region Variablen-Deklaration
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label bezugsLabel;
        private System.Windows.Forms.Button buttonHoch;
        private System.Windows.Forms.Button buttonRunter;
        private System.Windows.Forms.TextBox textBoxStunden;
        private System.Windows.Forms.TextBox textBoxMinuten;
        private System.Windows.Forms.Button btnAbbrechen;
        /// <summary>
        /// Host form whose Controls collection this panel is removed from on OK or cancel; it stays
        /// null with the parameterless constructor, and then removal is skipped.
        /// </summary>
        private System.Windows.Forms.Form parentform;
        private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Field the +/- buttons act on. It starts on hours.
        /// </summary>
        private System.Windows.Forms.TextBox lastfocused;
        /// <summary>
        /// Text box written on OK; it takes priority over bezugsLabel when both are set.
        /// </summary>
        private System.Windows.Forms.TextBox bezugsTBox;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Desktop-Designer-generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonHoch = new System.Windows.Forms.Button();
            this.buttonRunter = new System.Windows.Forms.Button();
            this.textBoxStunden = new System.Windows.Forms.TextBox();
            this.textBoxMinuten = new System.Windows.Forms.TextBox();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // btnOK
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(4, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 20);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(44, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 20);
            this.label2.Text = ":";
            // 
            // buttonHoch
            // 
            this.buttonHoch.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.buttonHoch.Location = new System.Drawing.Point(116, 37);
            this.buttonHoch.Name = "buttonHoch";
            this.buttonHoch.Size = new System.Drawing.Size(30, 29);
            this.buttonHoch.TabIndex = 5;
            this.buttonHoch.Text = "+";
            this.buttonHoch.Click += new System.EventHandler(this.buttonHoch_Click);
            // 
            // buttonRunter
            // 
            this.buttonRunter.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.buttonRunter.Location = new System.Drawing.Point(116, 73);
            this.buttonRunter.Name = "buttonRunter";
            this.buttonRunter.Size = new System.Drawing.Size(30, 30);
            this.buttonRunter.TabIndex = 6;
            this.buttonRunter.Text = "-";
            this.buttonRunter.Click += new System.EventHandler(this.buttonRunter_Click);
            // 
            // textBoxStunden
            // 
            this.textBoxStunden.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
            this.textBoxStunden.Location = new System.Drawing.Point(12, 52);
            this.textBoxStunden.MaxLength = 3;
            this.textBoxStunden.Name = "textBoxStunden";
            this.textBoxStunden.ReadOnly = true;
            this.textBoxStunden.Size = new System.Drawing.Size(28, 27);
            this.textBoxStunden.TabIndex = 7;
            this.textBoxStunden.Text = "0";
            this.textBoxStunden.GotFocus += new System.EventHandler(this.textBoxStunden_GotFocus);
            // 
            // textBoxMinuten
            // 
            this.textBoxMinuten.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
            this.textBoxMinuten.Location = new System.Drawing.Point(60, 52);
            this.textBoxMinuten.Name = "textBoxMinuten";
            this.textBoxMinuten.ReadOnly = true;
            this.textBoxMinuten.Size = new System.Drawing.Size(28, 27);
            this.textBoxMinuten.TabIndex = 8;
            this.textBoxMinuten.Text = "00";
            this.textBoxMinuten.GotFocus += new System.EventHandler(this.textBoxMinuten_GotFocus);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAbbrechen.Location = new System.Drawing.Point(70, 116);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(60, 20);
            this.btnAbbrechen.TabIndex = 9;
            this.btnAbbrechen.Text = "Abbr";
            this.btnAbbrechen.Click += new System.EventHandler(this.buttonAbbrechen_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(160, 20);
            this.labelTitle.Text = "Zeit eingeben";
            // 
            // ZeitEingabeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.textBoxMinuten);
            this.Controls.Add(this.textBoxStunden);
            this.Controls.Add(this.buttonRunter);
            this.Controls.Add(this.buttonHoch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Name = "ZeitEingabeControl";
            this.Size = new System.Drawing.Size(160, 140);
            
            this.ResumeLayout(false);

		}
        #endregion
        #endregion

        #region Ereignisse
        /// <summary>
        /// Raised by OK after the linked control has been written and before the panel is removed;
        /// e is passed as null.
        /// </summary>
        public delegate void OnCloseEventHandler(object sender , System.EventArgs e);
        public event OnCloseEventHandler OnCloseEvent;

        /// <summary>
        /// Raised by cancel in place of OnCloseEvent; e is passed as null, so handlers must not
        /// dereference it.
        /// </summary>
        public delegate void OnCancelEventHandler(object sender, System.EventArgs e);
        public event OnCancelEventHandler OnCancelEvent;
        #endregion

        #region Konstruktoren, Destruktor
		/// <summary>
		/// No host form and no linked control, so OK and cancel only raise events, and the caller
		/// must detach the panel itself.
		/// </summary>
		public ZeitEingabeControl()
		{
			InitializeComponent();
            // Focus may not take effect before the control sits on a form, so lastfocused is set
            // explicitly to make +/- target hours from the start.
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            // Replaces the designer's "0" so both fields start as two digits.
            textBoxStunden.Text = "00";
            textBoxMinuten.Text = "00";
		}
        /// <summary>
        /// The preset seconds are split into hours and minutes. Leftover seconds are dropped, e.g.
        /// 5430 shows as 01:30.
        /// </summary>
        public ZeitEingabeControl(System.Windows.Forms.Label bezug , System.Windows.Forms.Form bezugsform , int sekunden)
        {
            int minuten;
            int stunden;
            // These fields are not touched by InitializeComponent, so assigning them before it is
            // harmless.
            parentform = bezugsform;
            bezugsLabel = bezug;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            SekundenInStundenMinuten(sekunden, out stunden, out minuten);
            // Hours of 100 and more show three digits, e.g. 360000 seconds gives "100" in hours
            // and "00" in minutes.
            textBoxStunden.Text = stunden.ToString("00");
            textBoxMinuten.Text = minuten.ToString("00");
        }
        /// <summary>
        /// Same as the label variant, but OK writes the result into a text box.
        /// </summary>
        public ZeitEingabeControl(System.Windows.Forms.TextBox bezug, System.Windows.Forms.Form bezugsform, int sekunden)
        {
            int minuten;
            int stunden;
            parentform = bezugsform;
            bezugsTBox  = bezug;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            SekundenInStundenMinuten(sekunden, out stunden, out minuten);
            textBoxStunden.Text = stunden.ToString("00");
            textBoxMinuten.Text = minuten.ToString("00");
        }
        /// <summary>
        /// Without a start value both fields begin at "00", so GetTime returns 0 until +/- is used.
        /// </summary>
        public ZeitEingabeControl(System.Windows.Forms.Label bezug, System.Windows.Forms.Form bezugsform)
        {
            parentform = bezugsform;
            bezugsLabel = bezug;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            textBoxStunden.Text = "00";
            textBoxMinuten.Text = "00";
        }
        public ZeitEingabeControl(System.Windows.Forms.TextBox bezug, System.Windows.Forms.Form bezugsform)
        {
            parentform = bezugsform;
            bezugsTBox = bezug;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            textBoxStunden.Text = "00";
            textBoxMinuten.Text = "00";
        }
        /// <summary>
        /// No linked control: the result reaches the caller only through GetTime, e.g. from an
        /// OnCloseEvent handler.
        /// </summary>
        public ZeitEingabeControl(System.Windows.Forms.Form bezugsform, int sekunden)
        {
            int minuten;
            int stunden;
            parentform = bezugsform;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            SekundenInStundenMinuten(sekunden, out stunden, out minuten);
            textBoxStunden.Text = stunden.ToString("00");
            textBoxMinuten.Text = minuten.ToString("00");
        }
        public ZeitEingabeControl(System.Windows.Forms.Form bezugsform)
        {
            parentform = bezugsform;
            InitializeComponent();
            textBoxStunden.Focus();
            lastfocused = textBoxStunden;
            textBoxStunden.Text = "00";
            textBoxMinuten.Text = "00";
        }

		#endregion

        #region Zeit holen
        /// <summary>
        /// Returns whole seconds, e.g. "01" and "30" give 3600 + 1800 = 5400. Both fields are
        /// read-only, so only this class sets their text.
        /// </summary>
        public int GetTime()
        {
            // The fields hold zero-padded text such as "07", which Convert.ToInt32 reads as 7; the
            // result is always a multiple of 60.
            return Convert.ToInt32(textBoxStunden.Text) * 3600 + Convert.ToInt32(textBoxMinuten.Text) * 60;
        }
        #endregion

        #region "Hoch / Runter"
        /// <summary>
        /// Minutes wrap from 59 to 0 without carrying into hours.
        /// </summary>
        private void buttonHoch_Click(object sender, System.EventArgs e)
        {
            // The parse relies on the field holding only digits set by this class; "09" reads as
            // 9.
            UInt16 value = Convert.ToUInt16(this.lastfocused.Text);
            // This is a reference comparison, so it chooses the minute rule only when lastfocused
            // is the minutes box itself.
            if (this.lastfocused == this.textBoxMinuten)
            {
                if (value < 59)
                { value++; }
                else { value = 0; }
            }
            else
            {
                // Hours count up with no limit here, e.g. "99" becomes 100 and is shown as "100".
                value++; // Keine Begrenzung
            }
            // The "00" format keeps two digits, e.g. 5 becomes "05". Hours of 100 and more show
            // three digits.
            this.lastfocused.Text = value.ToString("00");
        }
        /// <summary>
        /// Minutes wrap from 0 to 59 without borrowing from hours. Hours stop at 0.
        /// </summary>
        private void buttonRunter_Click(object sender, System.EventArgs e)
        {
            // The text is parsed the same way as in buttonHoch_Click, so the same digit-only rule
            // applies.
            UInt16 value = Convert.ToUInt16(this.lastfocused.Text);
            if (this.lastfocused == this.textBoxMinuten)
            {
                if (value > 0)
                { value--; }
                else { value = 59; }
            }
            else
            {
                // A value of 0 stays 0, so the duration never becomes negative through this
                // button.
                if (value > 0)
                { value--; }
            }
            // Minutes at "00" become "59" here, while the hours field keeps its value.
            this.lastfocused.Text = value.ToString("00");
            
        }
        #endregion

        #region Gotfocus von TextBoxMinuten/Stunden
        /// <summary>
        /// Clicking + or - moves focus to the button but does not reset lastfocused, so repeated
        /// clicks keep working on the field last entered.
        /// </summary>
        private void textBoxMinuten_GotFocus(object sender, System.EventArgs e)
        {
            this.lastfocused = this.textBoxMinuten;
        }

        private void textBoxStunden_GotFocus(object sender, System.EventArgs e)
        {
            this.lastfocused = this.textBoxStunden;
        }
        #endregion

        #region Methoden zur Resultatsdarstellung

        /// <summary>
        /// Formats seconds as "HH:MM", e.g. 5430 gives "01:30".
        /// </summary>
        private void ZeitFormatieren(int sekunden, out string zeitString)
        {
            // When called from OK, the seconds come from GetTime, so no leftover seconds are lost
            // at this point.
            int stunden;
            int minuten;
            SekundenInStundenMinuten(sekunden, out stunden, out minuten);
            zeitString = stunden.ToString("00");
            zeitString += ":";
            zeitString += minuten.ToString("00");
        }
        /// <summary>
        /// Uses integer division. For 5430, 5430 / 3600 = 1 hour, 5430 - 3600 = 1830, and 1830 / 60
        /// = 30 minutes. The remaining 30 seconds are lost. Negative input truncates toward zero.
        /// </summary>
        private void SekundenInStundenMinuten(int sekunden, out int stunden, out int minuten)
        {
            int stundenAnteil = sekunden;
            stundenAnteil /= 60;
            stundenAnteil /= 60;
            stunden = stundenAnteil;
            int minutenAnteil = sekunden;
            // stundenAnteil holds whole hours here and is scaled back to seconds, so the
            // subtraction leaves only the seconds within the current hour.
            stundenAnteil *= 60;
            stundenAnteil *= 60;
            minutenAnteil -= stundenAnteil;
            minutenAnteil /= 60;
            minuten = minutenAnteil;
        }

        #endregion

        #region Eigene Methoden
        /// <summary>
        /// Replaces the header caption "Zeit eingeben".
        /// </summary>
        public void SetzeTitel(string titelString)
        {
            this.labelTitle.Text = titelString;
        }
        /// <summary>
        /// Replaces the "OK" and "Abbr" captions; the button sizes stay as the designer set them.
        /// </summary>
        public void SetzeButtons(string buttonOK, string buttonAbbrechen)
        {
            this.btnOK.Text = buttonOK;
            this.btnAbbrechen.Text = buttonAbbrechen;
        }
        #endregion

        private void ZeitEingabeControl_LostFocus(object sender, EventArgs e)
        {
            this.buttonAbbrechen_Click(sender, e);
        }

        /// <summary>
        /// If both a text box and a label were linked, only the text box would be written. Each
        /// constructor sets at most one of them.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (this.bezugsTBox != null)
            {
                string s;
                // For fields "05" and "07", GetTime gives 18000 + 420 = 18420, and formatting that
                // yields "05:07".
                ZeitFormatieren(this.GetTime(), out s);
                this.bezugsTBox.Text = s;
            }
            else if (this.bezugsLabel != null)
            {
                string s;
                this.ZeitFormatieren(this.GetTime(), out s);
                this.bezugsLabel.Text = s;
            }
            // The linked control is written before OnCloseEvent, and the panel is removed
            // afterwards.
            if (this.OnCloseEvent != null)
            {
                // Handlers run while the panel is still on the host form, so they can still call
                // GetTime.
                this.OnCloseEvent(this, null);
            }
            if (this.parentform != null)
            {
                // Controls.Remove only detaches the panel from the form; it is not disposed here.
                this.parentform.Controls.Remove(this);
            }
        }

        /// <summary>
        /// Leaves the linked control unchanged and raises OnCancelEvent instead of OnCloseEvent.
        /// </summary>
        private void buttonAbbrechen_Click(object sender, System.EventArgs e)
        { 
            // Cancel never calls GetTime, so whatever the fields show is discarded.
            if (this.OnCancelEvent != null)
            {
                this.OnCancelEvent(this, null);
            }
            // Removal follows the event, as on OK, so cancel handlers also see the panel still
            // attached.
            if (this.parentform != null)
            {
                this.parentform.Controls.Remove(this);
            }
        }


    }
}
