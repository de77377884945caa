/*
 * A WinForms user control that lets the user pick a true or false value by clicking one of two
 * link labels. The setter of RueckgabeWert highlights the chosen label, and each click stores the
 * value and then runs CloseControl. CloseControl copies the chosen label's text into an optional
 * target label, raises OnCloseEvent and removes the control from an optional host form.
 */
namespace Peltator.Api.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Peltator.Api;

    public class BoolEingabe : System.Windows.Forms.UserControl
    {

        #region Steuer-Elemente

        #region Variablen-Deklaration
		private System.ComponentModel.IContainer components;
        #endregion

        #region Desktop-Designer-generierter Code
		private void InitializeComponent()
		{
            this.lblControlText = new System.Windows.Forms.Label();
            this.llbTrue = new System.Windows.Forms.LinkLabel();
            this.llbFalse = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblControlText
            // 
            this.lblControlText.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblControlText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblControlText.ForeColor = System.Drawing.Color.White;
            this.lblControlText.Location = new System.Drawing.Point(-1, 0);
            this.lblControlText.Name = "lblControlText";
            this.lblControlText.Size = new System.Drawing.Size(158, 20);
            this.lblControlText.Text = "Wahrheitswert eingeben";
            // 
            // llbTrue
            // 
            this.llbTrue.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.llbTrue.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.llbTrue.ForeColor = System.Drawing.Color.Black;
            this.llbTrue.Location = new System.Drawing.Point(18, 37);
            this.llbTrue.Name = "llbTrue";
            this.llbTrue.Size = new System.Drawing.Size(59, 20);
            this.llbTrue.TabIndex = 3;
            this.llbTrue.Text = "True";
            this.llbTrue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.llbTrue.Click += new System.EventHandler(this.llbTrue_Click);
            // 
            // llbFalse
            // 
            this.llbFalse.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.llbFalse.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.llbFalse.ForeColor = System.Drawing.Color.Black;
            this.llbFalse.Location = new System.Drawing.Point(79, 37);
            this.llbFalse.Name = "llbFalse";
            this.llbFalse.Size = new System.Drawing.Size(59, 20);
            this.llbFalse.TabIndex = 4;
            this.llbFalse.Text = "False";
            this.llbFalse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.llbFalse.Click += new System.EventHandler(this.llbFalse_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(16, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(124, 24);
            // 
            // BoolEingabe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.llbFalse);
            this.Controls.Add(this.llbTrue);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblControlText);
            this.Name = "BoolEingabe";
            this.Size = new System.Drawing.Size(156, 72);
            this.ResumeLayout(false);

		}
		protected override void Dispose(bool disposing)
		{

            if (disposing && components != null)
            {
                components.Dispose();
            }


            base.Dispose(disposing);
		}
        private System.Windows.Forms.Label lblControlText;
        private System.Windows.Forms.LinkLabel llbTrue;
        private System.Windows.Forms.LinkLabel llbFalse;
        private System.Windows.Forms.Panel panel1;

		#endregion
        #endregion


        #region Zusätzliche Deklarationen
        /// <summary>
        /// Backing value for RueckgabeWert; it stays false until the setter runs.
        /// </summary>
        private bool m_boolWert;
        private System.Windows.Forms.Label m_bezugsobject;
        private System.Windows.Forms.Form m_parentform;
        #endregion

        #region Konstruktoren
        public BoolEingabe()
        {
			InitializeComponent();
        }
        /// <summary>
        /// Fields are set before InitializeComponent, but RueckgabeWert is assigned after it,
        /// because its setter recolours llbTrue and llbFalse, which are null until
        /// InitializeComponent creates them.
        /// </summary>
        public BoolEingabe(System.Windows.Forms.Label Bezug, System.Windows.Forms.Form Bezugsform, bool Wert)
        {
            m_parentform = Bezugsform;
            m_bezugsobject = Bezug;
			InitializeComponent();
            this.RueckgabeWert = Wert;
        }
        /// <summary>
        /// Without an initial value the setter never runs, so m_boolWert is false but neither label
        /// is highlighted.
        /// </summary>
        public BoolEingabe(System.Windows.Forms.Label Bezug, System.Windows.Forms.Form Bezugsform)
        {
            m_parentform = Bezugsform;
            m_bezugsobject = Bezug;
			InitializeComponent();
        }
        private void llbTrue_Click(object sender, System.EventArgs e)
        {
            this.RueckgabeWert = true;
            CloseControl();
        }
        #endregion

        #region Eigenschaften 
        /// <summary>
        /// The setter gives the chosen label an ActiveCaption background with white text and resets
        /// the other label to black on white.
        /// </summary>
        public bool RueckgabeWert
        {
            get
            {
                return m_boolWert;
            }
            set
            {
                this.m_boolWert = value;
                if (m_boolWert)
                {
                    this.llbTrue.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    this.llbTrue.ForeColor = System.Drawing.Color.White;
                    this.llbFalse.BackColor = System.Drawing.Color.White;
                    this.llbFalse.ForeColor = System.Drawing.Color.Black;
                    return;
                }
                this.llbTrue.BackColor = System.Drawing.Color.White;
                this.llbTrue.ForeColor = System.Drawing.Color.Black;
                this.llbFalse.BackColor = System.Drawing.SystemColors.ActiveCaption;
                this.llbFalse.ForeColor = System.Drawing.Color.White;


            }
        }
        private void llbFalse_Click(object sender, System.EventArgs e)
        {
            this.RueckgabeWert = false;
            CloseControl();
        }
        #endregion
        #region Ereignisse
        public delegate void OnCloseEventHandler(object sender , System.EventArgs e);
        public event OnCloseEventHandler OnCloseEvent;
        /// <summary>
        /// The target label receives the chosen label's current text, so custom texts from
        /// SetzeTexte show up there. Handlers get null EventArgs. Removing the control from the
        /// form's Controls does not dispose it.
        /// </summary>
        private void CloseControl()
        {
            if (this.m_bezugsobject != null)
            {
                if (!this.m_boolWert)
                {
                    this.m_bezugsobject.Text = this.llbFalse.Text;
                }
                else
                {
                    this.m_bezugsobject.Text = this.llbTrue.Text;
                }
            }
            if (this.OnCloseEvent != null)
            {
                this.OnCloseEvent(this, null);
            }
            if (this.m_parentform != null)
            {
                this.m_parentform.Controls.Remove(this);
            }

        }


        #endregion

        #region Eigene Methoden
        /// <summary>
        /// Changes only the displayed texts, not the stored value, and should be called before the
        /// user clicks so the target label receives the new wording.
        /// </summary>
        public void SetzeTexte(string TextTrue, string TextFalse , string ControlText)
        {
            this.llbTrue.Text = TextTrue;
            this.llbFalse.Text = TextFalse;
            lblControlText.Text = ControlText;
        }


        #endregion 
    }
}
