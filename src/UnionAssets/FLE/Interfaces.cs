/*
 * Delegate type for handlers that take a CEvent and return nothing.
 */
namespace UnionAssets.FLE
{
    public delegate void DataEventHandlerFunction(CEvent e);
}
