/*
 * Holds one row of the RecipleBook table: the recipe, the date and time it is set for, and the
 * meal. All three are plain get/set properties with no checks or conversion.
 */
using System;

namespace RecipleModule
{
    /// <summary>
    /// 推荐菜谱：某天某一餐的一道菜，对应RecipleBook表的一行
    /// </summary>
    public class RecipleBook
    {
        private int recipleId;

        public int RecipleId
        {
            get { return recipleId; }
            set { recipleId = value; }
        }

        private DateTime destineDateTime;

        public DateTime DestineDateTime
        {
            get { return destineDateTime; }
            set { destineDateTime = value; }
        }

        private RecipleTimeType recipleTimeType;

        public RecipleTimeType RecipleTimeType
        {
            get { return recipleTimeType; }
            set { recipleTimeType = value; }
        }
    }
}
