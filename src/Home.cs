using System;
using System.Drawing;
using System.Windows.Forms;

namespace HumidityCalculator
{
	/// <summary>
	/// The first form: opens the Mixing Ratio form, which comes back here with Home.
	/// </summary>
	public class Home : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnMixingRatio;

		public Home()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnMixingRatio = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnMixingRatio
			// 
			this.btnMixingRatio.Location = new System.Drawing.Point(86, 40);
			this.btnMixingRatio.Name = "btnMixingRatio";
			this.btnMixingRatio.Size = new System.Drawing.Size(140, 30);
			this.btnMixingRatio.TabIndex = 0;
			this.btnMixingRatio.Text = "Mixing Ratio";
			this.btnMixingRatio.Click += new System.EventHandler(this.btnMixingRatio_Click);
			// 
			// Home
			// 
			this.ClientSize = new System.Drawing.Size(312, 110);
			this.Controls.Add(this.btnMixingRatio);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Home";
			this.Text = "Humidity Calculator";
			this.ResumeLayout(false);
		}
		#endregion

		#region " open the Mixing Ratio form"
		private void btnMixingRatio_Click(object sender, System.EventArgs e)
		{
			MixingRatio frm = new MixingRatio();
			frm.Owner = this;
			frm.SetOwnerPosition += new MixingRatio.setPosition(this.MixingRatio_SetOwnerPosition);
			frm.Show();
			this.Hide();
		}

		/// <summary>
		/// Home on the Mixing Ratio form: take its position before this form is shown again
		/// </summary>
		private void MixingRatio_SetOwnerPosition(object sender, PositionEventArgs ex)
		{
			this.Location = new System.Drawing.Point(ex.X, ex.Y);
		}
		#endregion
	}
}
