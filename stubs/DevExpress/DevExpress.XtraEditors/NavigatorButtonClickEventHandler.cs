// Stand-in for DevExpress.XtraEditors.NavigatorButtonClickEventHandler.
namespace DevExpress.XtraEditors
{
	public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
}
