/*
 * Two enums: function codes 61200 to 61206 naming kinds of info, and four status values.
 */
namespace GmpSampleSim
{
    public enum EInfo
    {
        TLV_FUNC_INFO_DEVICE = 61200,
        TLV_FUNC_INFO_FISCAL = 61201,
        TLV_FUNC_INFO_FRAM = 61202,
        TLV_FUNC_INFO_DB = 61203,
        TLV_FUNC_INFO_DAILY = 61204,
        TLV_FUNC_INFO_EVENT = 61205,
        TLV_FUNC_INFO_EKU = 61206
    }

    public enum EKU_STATUS_t
    {
        EKU_STATUS_VIRGIN = 0,
        /// <summary>
        /// Implicit values continue from zero: ACTIVE is 1, CLOSED 2, UNDEFINED 3.
        /// </summary>
        EKU_STATUS_ACTIVE,
        EKU_STATUS_CLOSED,
        EKU_STATUS_UNDEFINED
    }
}
