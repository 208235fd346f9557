/*
 * Navigation states numbered implicitly 0 to 5 in declaration order.
 */
namespace RecipleModule
{
    public enum RecipleNavigationStatus
    {
        RECIPLE,
        RECOMMEND_RECIPLE,
        DIET_ANALYSIS,
        SHARE_RECIPLE,
        SETTING,
        CONNECT
    }
}
