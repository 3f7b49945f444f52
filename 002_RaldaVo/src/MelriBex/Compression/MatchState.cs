/*
 * Internal state values: symbol is 1, match is 2, and both is 3, their bitwise union.
 */
namespace MelriBex.Compression
{
    internal enum MatchState
    {
        HasSymbol = 1,
        HasMatch = 2,
        HasSymbolAndMatch = 3,
    }
}
