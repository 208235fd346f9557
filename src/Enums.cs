/*
 * Numeric codes for food choices, labour levels, sex and meal times.
 */
namespace RecipleModule
{
    #region Food
    public enum StapleKind
    {
        Rice = 1,
        Flour = 2,
        All = 3,
    }

    public enum MaterialType
    {
        MAIN_MATERIAL = 1,

        FU_MATERIAL = 2
    }

    public enum Labor
    {
        Light_Labor = 1,

        Middle_Labor = 2,

        /// <summary>
        /// The value 3 is skipped here.
        /// </summary>
        High_Labor = 4,
    }

    public enum SEX
    {
        Man = 1,
        Woman = 2
    }
    #endregion

    #region Time
    public enum RecipleTimeType
    {
        TIMEBEGIN = 0,

        BREAKFAST = 1,

        LUNCH = 1 << 1,

        SUPPER = 1 << 2,

        /// <summary>
        /// All is 7, the bitwise OR of BREAKFAST 1, LUNCH 2 and SUPPER 4, so meal times can be
        /// combined as flags.
        /// </summary>
        All = 7,
    }
    #endregion
}
