/*
 * Shows an about dialog with the caller's icon as a bitmap and the product version filled in on
 * load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MosarincoPlus
{
	public partial class Version : Form
	{
		public Version(Icon icon)
		{
			InitializeComponent();
			this.picIcon.Image = icon.ToBitmap();
		}

		private void Version_Load(object sender, EventArgs e)
		{
			this.labelVersion.Text = Application.ProductVersion;
		}
	}
}
