// Stand-in for the vendor library (Infragistics.Shared): a control that carries its licence.
namespace Infragistics.Shared
{
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}
}
