namespace LanvoZo.Forms
{
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// The About box: title, version, copyright, company and description from the assembly attributes.
	/// </summary>
	public class AboutBox1 : Form
	{
		public AboutBox1()
		{
			this.InitializeComponent();

			Assembly assembly = Assembly.GetExecutingAssembly();
			// Each of these attributes must be present on the assembly, since GetCustomAttribute
			// returns null for a missing one and the property read would then throw.
			string title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
			this.Text = string.Format("About {0}", title);
			this.labelTitle.Text = title;
			this.labelVersion.Text = string.Format("Version {0}", assembly.GetName().Version);
			this.labelCopyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
			this.labelCompanyName.Text = assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;
			this.textBoxDescription.Text = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelTitle = new Label();
			this.labelVersion = new Label();
			this.labelCopyright = new Label();
			this.labelCompanyName = new Label();
			this.textBoxDescription = new TextBox();
			this.okButton = new Button();
			this.SuspendLayout();
			// 
			// labels (docked to the top; the last added is the topmost)
			// 
			this.labelTitle.Dock = DockStyle.Top;
			this.labelTitle.Name = "labelTitle";
			this.labelVersion.Dock = DockStyle.Top;
			this.labelVersion.Name = "labelVersion";
			this.labelCopyright.Dock = DockStyle.Top;
			this.labelCopyright.Name = "labelCopyright";
			this.labelCompanyName.Dock = DockStyle.Top;
			this.labelCompanyName.Name = "labelCompanyName";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Dock = DockStyle.Fill;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ReadOnly = true;
			this.textBoxDescription.TabStop = false;
			// 
			// okButton
			// 
			this.okButton.Dock = DockStyle.Bottom;
			this.okButton.Name = "okButton";
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// AboutBox1
			// 
			this.AcceptButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(400, 220);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.labelCompanyName);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox1";
			this.Padding = new Padding(9);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion

		private Label labelTitle;
		private Label labelVersion;
		private Label labelCopyright;
		private Label labelCompanyName;
		private TextBox textBoxDescription;
		private Button okButton;
	}
}
