/*
 * An internal interface that requires only ToString, which every object already inherits.
 */
namespace UniRx
{
    internal interface ITuple
    {
        string ToString();
    }
}
