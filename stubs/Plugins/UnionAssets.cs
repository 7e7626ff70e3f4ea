// Stand-in for the event class of the Union Assets event library; src/UnionAssets/FLE has the delegates that
// take it, and nothing in src raises or reads one.
namespace UnionAssets.FLE
{
	public class CEvent
	{
	}
}
