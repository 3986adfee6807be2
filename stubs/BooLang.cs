// Stand-in for the Boo.Lang library (not the real one): game/FPS.cs imports the namespace and uses
// nothing from it, so this file only makes the namespace exist.
namespace Boo.Lang
{
	internal static class Builtins
	{
	}
}
