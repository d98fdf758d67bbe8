/*
 * Form that builds its designer components; its Load handler does nothing.
 */
namespace ra.port.eGatewayLib
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		public Form1()
		{
			InitializeComponent();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
		}
	}
}
