namespace frmMain
{
	public partial class TMainForm
	{
		// The designer part of the main form (its controls and their handlers) is not in the tree
		// yet; until it is written this only lets the form compile.
		private void InitializeComponent()
		{
		}
	}
}
