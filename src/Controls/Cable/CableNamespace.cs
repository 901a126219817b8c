// The cable classes' namespace, which StruWalkerControl imports; none of its types are used.
namespace TALLENEX.Applications.StruWalker.Controls.Cable
{
}
