// Stand-in for DevExpress.XtraEditors.DataNavigator: a row of buttons moving through and editing
// the records of its DataSource (the same current record as other controls bound to it).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class DataNavigator : FlowLayoutPanel
	{
		public event NavigatorButtonClickEventHandler ButtonClick;

		public DataNavigator()
		{
			WrapContents = false;
			Buttons = new DataNavigatorButtons(this);
		}

		public DataNavigatorButtons Buttons { get; }
		public object DataSource { get; set; }

		internal CurrencyManager List => DataSource == null || BindingContext == null ? null : (CurrencyManager)BindingContext[DataSource];

		internal void OnButtonClick(NavigatorButtonClickEventArgs e) { ButtonClick?.Invoke(this, e); }
	}
}
