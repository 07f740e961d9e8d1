// Stand-in for Indy's IdFTPCommon.TIdFTPTransferType (not in the tree).
namespace IdFTPCommon
{
    public enum TIdFTPTransferType { ftASCII, ftBinary }
}
