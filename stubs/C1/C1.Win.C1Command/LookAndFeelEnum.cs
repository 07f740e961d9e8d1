// Stand-in for the look-and-feel choice of C1.Win.C1Command.C1CommandHolder (one plain look).
namespace C1.Win.C1Command
{
	public enum LookAndFeelEnum { Classic }
}
