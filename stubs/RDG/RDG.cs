// Stand-in for the RDG plug-in: the game names this namespace only in `using` lines, so it stays empty.
namespace RDG
{
}
