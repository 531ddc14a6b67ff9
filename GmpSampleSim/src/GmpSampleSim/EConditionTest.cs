/*
 * Comparison operators, numbered 0 to 4, for testing one value against another.
 */
namespace GmpSampleSim
{
    public enum  EConditionTest
    {
        EIsEqual = 0,
        EIsBigger = 1,
        EIsEqualOrBigger = 2,
        EIsSmaller = 3,
        EIsEqualOrSmaller = 4,
    }
}
