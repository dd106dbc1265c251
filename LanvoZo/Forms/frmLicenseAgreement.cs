namespace LanvoZo.Forms
{
	using System.Reflection;
	using System.Windows.Forms;
	using Garbebex.WinControls.Common;
	using Garbebex.WinControls.Form;

	/// <summary>
	/// Shows the program's copyright notice, taken from its assembly attributes.
	/// </summary>
	public class frmLicenseAgreement : ExForm
	{
		public frmLicenseAgreement()
		{
			this.InitializeComponent();

			Assembly assembly = Assembly.GetExecutingAssembly();
			// Both attributes must exist on the assembly, as a missing one yields null and the
			// property read throws.
			this.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product + " License Agreement";
			this.lblNotice.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblNotice = new ExLabel();
			this.btnOK = new ExButton();
			this.SuspendLayout();
			// 
			// lblNotice
			// 
			this.lblNotice.Dock = DockStyle.Fill;
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Padding = new Padding(12);
			// 
			// btnOK
			// 
			this.btnOK.Dock = DockStyle.Bottom;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmLicenseAgreement
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(400, 160);
			this.Controls.Add(this.lblNotice);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLicenseAgreement";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion

		private ExLabel lblNotice;
		private ExButton btnOK;
	}
}
