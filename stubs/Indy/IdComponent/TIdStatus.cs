// Stand-in for Indy's IdComponent.TIdStatus (not in the tree): the states TIdFTP reports.
namespace IdComponent
{
    public enum TIdStatus { hsConnecting, hsConnected, hsStatusText, hsDisconnected }
}
