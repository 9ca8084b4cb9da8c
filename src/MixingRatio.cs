/*
 * Dialog that works out whichever one of dew-point temperature, pressure and mixing ratio (g/kg of
 * dry air) is left blank, using the two values that are filled in. The temperature and pressure
 * combo boxes convert the text already entered into the new unit, and four static flags record
 * which pressure unit the box currently holds. btnCalculate_Click parses the boxes into static
 * fields and brings them to °C and MPa(abs). It then computes saturation vapour pressure with a
 * Magnus-type fit and picks a formula by which box is empty. Home reports this form's position
 * through SetOwnerPosition, shows the owner and hides this form; closing this form exits the
 * application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumidityCalculator
{
	/// <summary>
	/// Summary description for MixingRatio.
	/// </summary>
	public class MixingRatio : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button btnCalculate;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TextBox txtPressure;
		private System.Windows.Forms.TextBox txtDewPointTemperature;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnHome;
		private System.Windows.Forms.Label lblPressure;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbmUnit;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblDPTEmperature;
		private System.Windows.Forms.TextBox txtMixingRatio;
		private System.Windows.Forms.ComboBox cmbPressure;
		private System.Windows.Forms.Panel panel2;
        
        /// <summary>
        /// Exactly one of these flags is true at any time, because every assignment sets all four
        /// together. They record the unit the pressure text is currently in.
        /// cmbPressure_SelectedIndexChanged reads them to convert from the old unit before
        /// switching them, and btnCalculate_Click reads them to convert to and from MPa(abs). Being
        /// static, they are shared by every instance of the form.
        /// </summary>
        static bool MpaVal = true;
        static bool PsiaVal = false;
        static bool BargVal = false;
        static bool PsigVal = false;

		/// <summary>
		/// Handler signature for SetOwnerPosition; it receives the sender and a screen position to
		/// hand to the owner form.
		/// </summary>
		public delegate void setPosition(object sender,PositionEventArgs ex);
        /// <summary>
        /// Backing delegate for SetOwnerPosition; it stays null until a handler is added.
        /// </summary>
        setPosition setOwnerPosition;
        /// <summary>
        /// Working values for btnCalculate_Click: td is the dew point, p the pressure and mrt the
        /// mixing ratio parsed from the boxes. They are static, so an empty box leaves the value
        /// from an earlier click in place. Each calculation branch reads only the values whose
        /// boxes are filled. cmbPressure_SelectedIndexChanged also writes p.
        /// </summary>
        static double td = 0.0;
        static double t = 0.0;
        static double p = 0.0;
        static double mrt = 0.0;

        #region " SetOwnerPosition"
        /// <summary>
        /// The add and remove accessors are marked Synchronized, so changes to the handler list
        /// lock on the form instance.
        /// </summary>
        public event setPosition SetOwnerPosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                setOwnerPosition += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                setOwnerPosition -= value;
            }
        }
		#endregion

        #region " Clean up any resources being used."
        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MixingRatio));
			this.btnCalculate = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.txtPressure = new System.Windows.Forms.TextBox();
			this.txtDewPointTemperature = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnHome = new System.Windows.Forms.Button();
			this.lblPressure = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbmUnit = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lblDPTEmperature = new System.Windows.Forms.Label();
			this.txtMixingRatio = new System.Windows.Forms.TextBox();
			this.cmbPressure = new System.Windows.Forms.ComboBox();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCalculate
			// 
			this.btnCalculate.BackColor = System.Drawing.Color.Transparent;
			this.btnCalculate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCalculate.BackgroundImage")));
			this.btnCalculate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCalculate.Location = new System.Drawing.Point(119, 5);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(105, 45);
			this.btnCalculate.TabIndex = 48;
			this.btnCalculate.UseVisualStyleBackColor = false;
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// btnReset
			// 
			this.btnReset.BackColor = System.Drawing.Color.Transparent;
			this.btnReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReset.BackgroundImage")));
			this.btnReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnReset.Location = new System.Drawing.Point(7, 5);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(105, 45);
			this.btnReset.TabIndex = 47;
			this.btnReset.UseVisualStyleBackColor = false;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// txtPressure
			// 
			this.txtPressure.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.txtPressure.Location = new System.Drawing.Point(48, 176);
			this.txtPressure.MaxLength = 10;
			this.txtPressure.Name = "txtPressure";
			this.txtPressure.Size = new System.Drawing.Size(111, 20);
			this.txtPressure.TabIndex = 2;
			this.txtPressure.Leave += new System.EventHandler(this.txtPressure_Leave);
			// 
			// txtDewPointTemperature
			// 
			this.txtDewPointTemperature.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.txtDewPointTemperature.Location = new System.Drawing.Point(48, 116);
			this.txtDewPointTemperature.MaxLength = 10;
			this.txtDewPointTemperature.Name = "txtDewPointTemperature";
			this.txtDewPointTemperature.Size = new System.Drawing.Size(111, 20);
			this.txtDewPointTemperature.TabIndex = 1;
			this.txtDewPointTemperature.Leave += new System.EventHandler(this.txtDewPointTemperature_Leave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.label3.Location = new System.Drawing.Point(5, 220);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(162, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "Mixing Ratio (Air, dry basis)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.label2.Location = new System.Drawing.Point(5, 100);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 13);
			this.label2.TabIndex = 36;
			this.label2.Text = "Dew-Point Temperature";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.label1.Location = new System.Drawing.Point(5, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 35;
			this.label1.Text = "Pressure";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 63);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(306, 25);
			this.pictureBox1.TabIndex = 34;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel1.Controls.Add(this.btnHome);
			this.panel1.Location = new System.Drawing.Point(1, -1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(311, 49);
			this.panel1.TabIndex = 33;
			// 
			// btnHome
			// 
			this.btnHome.BackColor = System.Drawing.Color.Transparent;
			this.btnHome.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHome.BackgroundImage")));
			this.btnHome.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnHome.Location = new System.Drawing.Point(240, 7);
			this.btnHome.Name = "btnHome";
			this.btnHome.Size = new System.Drawing.Size(71, 37);
			this.btnHome.TabIndex = 0;
			this.btnHome.UseVisualStyleBackColor = false;
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			// 
			// lblPressure
			// 
			this.lblPressure.AutoSize = true;
			this.lblPressure.BackColor = System.Drawing.Color.Transparent;
			this.lblPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPressure.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.lblPressure.Location = new System.Drawing.Point(158, 179);
			this.lblPressure.Name = "lblPressure";
			this.lblPressure.Size = new System.Drawing.Size(60, 13);
			this.lblPressure.TabIndex = 44;
			this.lblPressure.Text = "MPa(abs)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.label7.Location = new System.Drawing.Point(160, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(14, 13);
			this.label7.TabIndex = 43;
			this.label7.Text = "o";
			// 
			// cbmUnit
			// 
			this.cbmUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmUnit.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.cbmUnit.FormattingEnabled = true;
			this.cbmUnit.Location = new System.Drawing.Point(195, 115);
			this.cbmUnit.Name = "cbmUnit";
			this.cbmUnit.Size = new System.Drawing.Size(35, 21);
			this.cbmUnit.TabIndex = 46;
			this.cbmUnit.SelectedIndexChanged += new System.EventHandler(this.cbmUnit_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.label6.Location = new System.Drawing.Point(159, 239);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(34, 13);
			this.label6.TabIndex = 42;
			this.label6.Text = "g/kg";
			// 
			// lblDPTEmperature
			// 
			this.lblDPTEmperature.AutoSize = true;
			this.lblDPTEmperature.BackColor = System.Drawing.Color.Transparent;
			this.lblDPTEmperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDPTEmperature.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.lblDPTEmperature.Location = new System.Drawing.Point(169, 121);
			this.lblDPTEmperature.Name = "lblDPTEmperature";
			this.lblDPTEmperature.Size = new System.Drawing.Size(15, 13);
			this.lblDPTEmperature.TabIndex = 41;
			this.lblDPTEmperature.Text = "C";
			// 
			// txtMixingRatio
			// 
			this.txtMixingRatio.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.txtMixingRatio.Location = new System.Drawing.Point(48, 236);
			this.txtMixingRatio.MaxLength = 10;
			this.txtMixingRatio.Name = "txtMixingRatio";
			this.txtMixingRatio.Size = new System.Drawing.Size(111, 20);
			this.txtMixingRatio.TabIndex = 3;
			this.txtMixingRatio.Leave += new System.EventHandler(this.txtMixingRatio_Leave);
			// 
			// cmbPressure
			// 
			this.cmbPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPressure.ForeColor = System.Drawing.Color.FromArgb(44, 58, 126);
			this.cmbPressure.FormattingEnabled = true;
			this.cmbPressure.Location = new System.Drawing.Point(231, 175);
			this.cmbPressure.Name = "cmbPressure";
			this.cmbPressure.Size = new System.Drawing.Size(82, 21);
			this.cmbPressure.TabIndex = 49;
			this.cmbPressure.SelectedIndexChanged += new System.EventHandler(this.cmbPressure_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.btnReset);
			this.panel2.Controls.Add(this.btnCalculate);
			this.panel2.Location = new System.Drawing.Point(36, 350);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(230, 55);
			this.panel2.TabIndex = 50;
			// 
			// MixingRatio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(312, 454);
			this.Controls.Add(this.cmbPressure);
			this.Controls.Add(this.txtPressure);
			this.Controls.Add(this.txtDewPointTemperature);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblPressure);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cbmUnit);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblDPTEmperature);
			this.Controls.Add(this.txtMixingRatio);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MixingRatio";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Mixing Ratio";
			this.Load += new System.EventHandler(this.MixingRatio_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MixingRatio_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        
        #region " fill in the temp. combobox==================="
        /// <summary>
        /// Index 0 is C and index 1 is F, and btnCalculate_Click depends on that order. Setting
        /// SelectedIndex raises cbmUnit_SelectedIndexChanged; at load the box is empty, so only the
        /// unit label changes.
        /// </summary>
        private void FillTemperature()
        {
            this.cbmUnit.Items.Clear();
            this.cbmUnit.Items.Add("C");
            this.cbmUnit.Items.Add("F");
            this.cbmUnit.SelectedIndex=0;
        }
        #endregion
        
        #region " fill in the Pressure combobox ===================="
        /// <summary>
        /// Setting SelectedIndex raises cmbPressure_SelectedIndexChanged. With the box empty, that
        /// sets the label and the unit flags to MPa(abs), whatever the shared flags held before.
        /// </summary>
        private void FillPressure()
        {
            this.cmbPressure.Items.Clear();
            this.cmbPressure.Items.Add("MPa(abs)");
            this.cmbPressure.Items.Add("psia");
            this.cmbPressure.Items.Add("psig");
            this.cmbPressure.Items.Add("barg");
            this.cmbPressure.SelectedIndex=0;
        }
        #endregion

        private System.ComponentModel.IContainer components=null;

		#region " contructor"
        /// <summary>
		/// code to initialize the values in the components
		/// </summary>
        public MixingRatio()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		#endregion
       
        #region " form load"
        /// <summary>
        /// Filling the combo boxes here runs their change handlers while the text boxes are still
        /// empty, so those handlers set only labels and flags. Owner is dereferenced, so an Owner
        /// must be set before the form is shown; the form then opens at the owner's position.
        /// </summary>
        private void MixingRatio_Load(object sender, System.EventArgs e)
        {
            this.txtDewPointTemperature.Focus();
            this.FillPressure();
            this.FillTemperature();
            this.Location = new System.Drawing.Point(Owner.Location.X,Owner.Location.Y); 
        }
        #endregion

        #region " temperature unit===================="
        /// <summary>
        /// convert the dew point temperature to the selected unit
        /// </summary>
        private void cbmUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With an empty box there is nothing to convert, and only the unit label follows the
            // selection.
            if (txtDewPointTemperature.Text.Trim() == "")
            { 
                this.lblDPTEmperature.Text = this.cbmUnit.Text; 
            }
        
            if (txtDewPointTemperature.Text.Trim() != "")
            {
                try
                {
                    // The label is updated only when the text passes Utility.IsNumeric. It then
                    // takes the new unit, and the text goes through Utility.FtoC when C is chosen
                    // or Utility.CtoF when F is chosen, shown to two decimals. If parsing or
                    // conversion throws, the catch shows a message and leaves the text as it was.
                    if (Utility.IsNumeric(txtDewPointTemperature.Text.Trim()))
                    {
                        this.lblDPTEmperature.Text = this.cbmUnit.Text;
                        if (this.lblDPTEmperature.Text == "C")
                        {
                            txtDewPointTemperature.Text = string.Format("{0:0.00}", Utility.FtoC(Convert.ToDouble(txtDewPointTemperature.Text.Trim())));
                        }
                        else if (this.lblDPTEmperature.Text == "F")
                        {
                            txtDewPointTemperature.Text = string.Format("{0:0.00}", Utility.CtoF(Convert.ToDouble(txtDewPointTemperature.Text.Trim())));
                        }
                    }
                }
                catch (Exception )
                {
                  MessageBox.Show("Please enter correct input value", "Information",MessageBoxButtons.OK, MessageBoxIcon.Information );  
                }
            }
        }
        #endregion

        #region " home"
        /// <summary>
        /// click on the Home button as come in first form
        /// </summary>
        private void btnHome_Click(object sender, System.EventArgs e)
        {
            // setOwnerPosition is invoked directly, so a handler must be attached to SetOwnerPosition
            // before Home is clicked. The handler receives this form's position so the owner can open
            // at the same place.
            setOwnerPosition(this,new PositionEventArgs(this.Location.X,this.Location.Y));
            // The owner is shown first, then this form is hidden rather than closed, so
            // FormClosing does not run and the application keeps going.
            this.Owner.Show();
            this.Hide();
        }
        #endregion

        #region " calculate mixing raio================================"

        /// <summary>
        /// Solves for the one blank box from the other two, using the current unit selections.
        /// </summary>
        private void btnCalculate_Click(object sender, System.EventArgs e)
        {
           
            // With all three boxes filled there is nothing to solve. If only one box is filled,
            // none of the branches below matches and the click does nothing.
            if (txtDewPointTemperature.Text != "" && txtMixingRatio.Text != "" && txtPressure.Text != "")
            {
                MessageBox.Show("At least one input field should be blank.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string TempStr =  txtDewPointTemperature.Text;
                string mixRatioStr = txtMixingRatio.Text;
                string PressureStr =  txtPressure.Text;
                double lnPwsIce, lnPwsWater, Pw;
                double stmRatio; // Double preciesion_value;
                double wtDry;
                double mixRatio; // Double preciesion_value;
                double pressurePa, Pws; // Double preciesion_value;

                if (TempStr != "")
                {
                    td = Convert.ToDouble(TempStr);
                }

                if (PressureStr != "")
                {
                    p = Convert.ToDouble(PressureStr);
                }

                if (mixRatioStr != "")
                {
                    mrt = Convert.ToDouble(mixRatioStr);
                }

                // Index 1 is "F", as filled in FillTemperature. The formulas below need °C.
                if (cbmUnit.SelectedIndex == 1)
                {

                    t = (t - 32) * 5 / 9;
                    td = (td - 32) * 5 / 9;
                }
                
                // Brings p to MPa(abs), the unit the formulas use, rounded to four decimals, with
                // 145 psi per MPa, 14.7 psi and 0.101325 MPa for the atmosphere, and 10 bar per
                // MPa. Examples: 100 psia gives 0.6897, 5 barg gives 0.5 + 0.101325 = 0.6013, and
                // 0 psig gives 14.7/145 = 0.1014. MPa(abs) is left as entered.
                if (PsiaVal == true)
                {
                    p = p / 145;
                    p = Convert.ToDouble(string.Format("{0:0.0000}", p));
                }
                else if (BargVal == true)
                {
                    p = p / 10 + 0.101325;
                    p = Convert.ToDouble(string.Format("{0:0.0000}", p));
                }
                else if (PsigVal == true)
                {

                    p = (p + 14.7) / 145;
                    p = Convert.ToDouble(string.Format("{0:0.0000}", p));
                }

                // Two Magnus-type fits of ln(saturation pressure in Pa) against td in °C. The
                // 22.46/272.62 pair, over ice, is used at or below 0 and the 17.62/243.12 pair,
                // over water, above 0, as chosen just below.
                lnPwsIce = Math.Log(611.2) + (22.46 * td / (272.62 + td));
                lnPwsWater = Math.Log(611.2) + (17.62 * td / (243.12 + td));

                // Pws is computed on every click from td, but only the two branches that have a
                // dew point entered use it.
                Pws = 0.0;

                if (td > 0)
                {
                    // 2.30258 is close to ln 10, so 10^(x/2.30258) is about e^x. This turns the
                    // log back into the saturation vapour pressure Pws in Pa. At td = 0 both fits
                    // give ln(611.2), so the result is about 611.2 Pa.
                    Pws = Math.Pow(10,(lnPwsWater/2.30258));
                }
                else if (td <= 0)
                {
                    Pws = Math.Pow(10, (lnPwsIce / 2.30258));
                }

                

                // Mixing ratio from dew point and pressure. The saturation pressure at the dew
                // point is the vapour partial pressure Pw. Pw/(P − Pw) is the mole ratio of vapour
                // to dry air, and 18/29, the molar masses of water and air, makes it a mass ratio;
                // times 1000 gives g/kg. Example: td 20 °C gives Pws about 2333 Pa; at 0.1 MPa,
                // 2333/97667 = 0.02389, times 18/29 is 0.01483, shown as 14.83.
                if (txtDewPointTemperature.Text != "" && txtPressure.Text != "" && txtMixingRatio.Text == "")
                {
                    Pw = Pws;
                    pressurePa = p * 1000000;
                    stmRatio = Pw / (pressurePa - Pw);
                    wtDry = (18.0 * stmRatio) / 29.0;
                    mixRatio = (wtDry * 1000);

                    // The limits are checked after computing and on normalised values: td in °C
                    // and p in MPa(abs). Out-of-range input shows a message and leaves the mixing
                    // ratio box empty. Only this branch checks these limits.
                    if (td < -40 || td > 100)
                    {
                        MessageBox.Show("Enter correct value of temperature -40 to +100°C", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtDewPointTemperature.Focus();
                    }
                    else if (p < 0.1000 || p > 10.0000)
                    {
                        MessageBox.Show("Enter correct value of pressure from 0.1 to 10MPa(abs)", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        txtMixingRatio.Text = string.Format("{0:0.00}", mixRatio);
                    }
                }
                else if (txtDewPointTemperature.Text != "" && txtPressure.Text == "" && txtMixingRatio.Text != "")
                {
                    // Pressure from dew point and mixing ratio, by solving the formula above for
                    // P: mrt·29·(P − Pw) = 18000·Pw gives P = Pw·(18000 + 29·mrt)/(29·mrt) in Pa,
                    // then ÷10^6 for MPa. Example: Pw 2333 Pa and 14.83 g/kg give val1 = 430.07
                    // and P about 99978 Pa, roughly 0.100 MPa.
                    double val1,val2, val3;
                    val1 = 29.0 * mrt;
                    val2 = 18000 + val1;
                    Pw = Pws;
                    val3 = val2 * Pw;
                    double Pressure = val3 / val1;
                    Pressure = Pressure / Math.Pow(10, 6);


                    // The result is converted back into the unit the flags hold, matching
                    // cmbPressure, and shown to three decimals.
                    if (PsiaVal == true)
                    {
                        Pressure = Pressure * 145;
                        txtPressure.Text = string.Format("{0:0.000}", Pressure);
                    }
                    else if (BargVal == true)
                    {
                        Pressure = ((Pressure - 0.101325) * 10);
                        txtPressure.Text = string.Format("{0:0.000}", Pressure);
                    }
                    else if (PsigVal == true)
                    {
                        Pressure = Pressure * 145 - 14.7;
                        txtPressure.Text = string.Format("{0:0.000}", Pressure);
                    }
                    else
                    {
                        txtPressure.Text = string.Format("{0:0.000}", Pressure);
                    }
                }
                else if (txtDewPointTemperature.Text == "" && txtPressure.Text != "" && txtMixingRatio.Text != "")
                {
                    // Dew point from pressure and mixing ratio. val4 inverts the same formula to
                    // get the vapour pressure Pw = P·29·mrt/(18000 + 29·mrt) in Pa. The Magnus fit
                    // is then solved for td: td = b·(ln Pw − ln 611.2)/(a − ln Pw + ln 611.2).
                    double val1, val2, val3,val4;
                    double Temperature=0.0;

                    val1 = 29.0 * mrt;
                    val2 = 18000 + val1;
                    val3 = p * Math.Pow(10, 6) * val1;
                    val4 = val3 / val2;

                    // Vapour pressures at or below this threshold use the ice constants and higher
                    // ones use the water constants, like the td split above.
                    if (val4 <= 611.208673)
                    {
                        Temperature = (272.6 * (Math.Log(val4) - Math.Log(611.2))) / (22.46 - Math.Log(val4) + Math.Log(611.2));
                    }
                    else if (val4 > 611.208673)
                    {
                        Temperature = (243.12 * (Math.Log(val4) - Math.Log(611.2))) / (17.62 - Math.Log(val4) + Math.Log(611.2));
                    }

                    // The temperature is computed in °C and shown in °F when F is selected, the
                    // same unit the input is read in.
                    if (cbmUnit.SelectedIndex == 1)
                    {
                        Temperature = (Temperature * 9/5) + 32;
                    }
                    txtDewPointTemperature.Text = string.Format("{0:0.00}", Temperature);
                }
                else if (txtDewPointTemperature.Text == "" && txtPressure.Text == "" && txtMixingRatio.Text == "")
                {
                    // Reached only when all three boxes are empty, because the outer check has
                    // already rejected the case where all are filled.
                    MessageBox.Show("Not all fields can be empty, please enter value in all required fields.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
              }
            }

        #endregion

        #region " pressure unit"
        /// <summary>
        /// convert the pressure to the selected unit
        /// </summary>
        private void cmbPressure_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With the box empty nothing is converted; the label and flags simply follow the new
            // selection.
            if (txtPressure.Text.Trim() == "")
            {
                this.lblPressure.Text = this.cmbPressure.Text;
                if (cmbPressure.Text == "MPa(abs)")
                {
                    MpaVal = true;
                    PsiaVal = false;
                    BargVal = false;
                    PsigVal = false;
                    lblPressure.Text = "MPa(abs)";
                }
                else if (cmbPressure.Text == "psia")
                {
                    MpaVal = false;
                    PsiaVal = true;
                    BargVal = false;
                    PsigVal = false;
                    lblPressure.Text = "psia";
                }
                else if (cmbPressure.Text == "barg")
                {
                    MpaVal = false;
                    PsiaVal = false;
                    BargVal = true;
                    PsigVal = false;
                    lblPressure.Text = "barg";
                }
                else if (cmbPressure.Text == "psig")
                {
                    MpaVal = false;
                    PsiaVal = false;
                    BargVal = false;
                    PsigVal = true;
                    lblPressure.Text = "psig";
                }
                
            }
            else if (txtPressure.Text.Trim() != "")
            {
                // The text is converted from the unit the flags still hold to the newly selected
                // one, and only afterwards are the flags switched; reversing that order would lose
                // the source unit. Picking the unit already in use changes no text. Example: 1
                // MPa(abs) to psia gives 145.0000, psia to psig gives 130.3000, and psig to barg
                // gives ((130.3 + 14.7)/145 − 0.101325)·10 = 8.98675, shown to four decimals.
                p = Convert.ToDouble(txtPressure.Text.Trim());
                if (cmbPressure.Text == "MPa(abs)")
                {
                    if (PsiaVal == true)
                    {
                        p = p / 145;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (BargVal == true)
                    {
                        p = p / 10 + 0.101325;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (PsigVal == true)
                    {

                        p = (p + 14.7) / 145;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    lblPressure.Text = "MPa(abs)";
                    MpaVal = true;
                    PsiaVal = false;
                    BargVal = false;
                    PsigVal = false;
                }
                else if (cmbPressure.Text == "psia")
                {
                    if (MpaVal == true)
                    {
                        p = p * 145;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (BargVal == true)
                    {
                        p = (p / 10 + 0.101325) * 145;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (PsigVal == true)
                    {

                        p = p + 14.7;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    lblPressure.Text = "psia";
                    MpaVal = false;
                    PsiaVal = true;
                    BargVal = false;
                    PsigVal = false;
                }
                else if (cmbPressure.Text == "barg")
                {
                    if (PsiaVal == true)
                    {
                        p = (p / 145 - 0.101325) * 10;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (MpaVal == true)
                    {
                        p = ((p - 0.101325) * 10);
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (PsigVal == true)
                    {
                        p = ((p + 14.7) / 145 - 0.101325) * 10;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    lblPressure.Text = "barg";
                    MpaVal = false;
                    PsiaVal = false;
                    BargVal = true;
                    PsigVal = false;
                }
                else if (cmbPressure.Text == "psig")
                {
                    if (PsiaVal == true)
                    {
                        p = p - 14.7;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (BargVal == true)
                    {
                        p = (p / 10 + 0.101325) * 145 - 14.7;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    else if (MpaVal == true)
                    {
                        p = p * 145 - 14.7;
                        txtPressure.Text = string.Format("{0:0.0000}", p);
                    }
                    lblPressure.Text = "psig";
                    MpaVal = false;
                    PsiaVal = false;
                    BargVal = false;
                    PsigVal = true;
                }
            }
            
        }
        #endregion

        #region " reset the value"
        /// <summary>
        /// reset mens blank the textboxes
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // Only the boxes are cleared; unit selections, flags and the static working values
            // keep their state.
            txtDewPointTemperature.Text = "";
            txtMixingRatio.Text  = "";
            txtPressure.Text = "";
            txtDewPointTemperature.Focus(); 
        }
        #endregion

        #region " Form Closing"
        private void MixingRatio_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            // Closing this form ends the whole application, not just this window. Application.Exit
            // raises FormClosing again on every open form, so that call must not exit once more.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
            
        }
        #endregion

        #region " lefts"
        /// <summary>
        /// check weather we get numeric values for texboxes - Dtemp , Pressure and mixingratio
        /// if not return message as only numeric value is allowed
        /// </summary>
        private void txtDewPointTemperature_Leave(object sender, System.EventArgs e)
        {
            // Non-numeric text is cleared and focus is sent back, so any text left in the box has
            // passed Utility.IsNumeric.
            if (txtDewPointTemperature.Text != "")
            {
                if (Utility.IsNumeric(txtDewPointTemperature.Text) == false)
                {
                    txtDewPointTemperature.Text = "";
                    MessageBox.Show("Only numeric value is allowed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtDewPointTemperature.Focus();
                    
                }
            }
        }

        /// <summary>
        /// Same rule as for the dew point, applied to the pressure box.
        /// </summary>
        private void txtPressure_Leave(object sender, System.EventArgs e)
        {
            if (txtPressure.Text != "")
            {
                if (Utility.IsNumeric(txtPressure.Text) == false)
                {
                    txtPressure.Text = "";
                    MessageBox.Show("Only numeric value is allowed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPressure.Focus();
                    
                }
            }
        }
        #endregion

        /// <summary>
        /// Same rule as for the dew point, applied to the mixing ratio box.
        /// </summary>
        private void txtMixingRatio_Leave(object sender, System.EventArgs e)
        {
            if (txtMixingRatio.Text != "")
            {
                if (Utility.IsNumeric(txtMixingRatio.Text) == false)
                {
                    txtMixingRatio.Text = "";
                    MessageBox.Show("Only numeric value is allowed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtMixingRatio.Focus();
                }
            }
        }
	}

    #region " PositionEventArgs class"
    /// <summary>
    /// Carries the form's X and Y screen position to SetOwnerPosition handlers.
    /// </summary>
    public class PositionEventArgs : EventArgs
    {
        /// <summary>
        /// Screen coordinates, taken from the form's Location when Home is clicked.
        /// </summary>
        private int x;
        private int y;

        public PositionEventArgs(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int X
        {
            get
            {
                return this.x;
            }
            set
            {
                x = value;
            }
        }
        public int Y
        {
            get
            {
                return this.y;
            }
            set
            {
                y = value;
            }
        }
    }
    #endregion
}
