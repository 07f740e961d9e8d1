// Stand-in for Indy's IdComponent.TIdStatusEvent (not in the tree).
namespace IdComponent
{
    public delegate void TIdStatusEvent(object ASender, TIdStatus AStatus, string AStatusText);
}
