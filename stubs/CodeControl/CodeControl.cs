// Stand-in for the CodeControl plug-in: the game names this namespace only in `using` lines, so it stays empty.
namespace CodeControl
{
}
