/*
 * Marks an item promotion as a discount (1) or an increase (2).
 */
namespace GmpSampleSim
{
    public enum EItemPromotionType
    {
        ITEM_PROMOTION_DISCOUNT = 1,
        ITEM_PROMOTION_INCREASE = 2,
    }
}
