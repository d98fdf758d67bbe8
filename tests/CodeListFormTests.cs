/*
 * Fills two combo boxes and a grid value list from the fixed code lists, then checks their item
 * counts and that a chosen item gives its code as the value and its description as the text.
 */
using System.Windows.Forms;
using ra.port.eGatewayLib;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Windows Forms under Mono: needs an X display (.ci/run starts Xvfb).
	/// </summary>
	public class CodeListFormTests
	{
		[Fact]
		public void FixedListsFillComboBoxesAndGridValueLists()
		{
			new SetSysFixArray();
			using (Form form = new Form1())
			{
				ComboBox payment = new ComboBox();
				ComboBox request = new ComboBox();
				form.Controls.Add(payment);
				form.Controls.Add(request);
				SetSysFixArray.SetPaymentCbo(ref payment);
				SetSysFixArray.SetContReqTypeCbo(ref request);
				// The data-bound boxes sit on a shown form so they have a binding context, and
				// SelectedValue is read through it.
				form.Show();

				Assert.Equal(2, payment.Items.Count);
				payment.SelectedIndex = 1;
				Assert.Equal("A", payment.SelectedValue);
				Assert.Equal("Accounts", payment.Text);
				Assert.Equal(5, request.Items.Count);
			}

			Infragistics.Win.ValueList list = SetSysFixArray.ListForGrid("ContReqType");
			Assert.Equal(5, list.ValueListItems.Count);
		}
	}
}
