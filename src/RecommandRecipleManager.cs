using System;
using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 推荐菜谱管理：自动推荐以后几天的菜谱，读取、删除和重新推荐某天某一餐的菜谱
    /// </summary>
    public class RecommandRecipleManager
    {
        /// <summary>
        /// 自动推荐的天数，从明天算起；今天另外推荐
        /// </summary>
        private const int DaysToRecommand = 7;

        private RecommandRecipleDA recommandRecipleDA;

        public RecommandRecipleManager()
        {
            this.recommandRecipleDA = new RecommandRecipleDA();
        }

        /// <summary>
        /// 为今天和明天起七天中还没有推荐菜谱的每一天推荐菜谱。
        /// These are the days RecipleRecommendToday and RecipleRecommendAfter list. A day that
        /// already has a plan is left as it is, so calling this again adds nothing.
        /// </summary>
        public void AutoRecommendReciple()
        {
            DateTime today = DateTime.Today;
            Collection<DateTime> recommandedDates = this.recommandRecipleDA.GetRecommandedDateTime(today);
            RecommendStrategy strategy = new RecommendStrategy();
            for (int day = 0; day <= DaysToRecommand; day++)
            {
                DateTime date = today.AddDays(day);
                if (!recommandedDates.Contains(date))
                {
                    strategy.AutoRecommendReciple(date);
                }
            }
        }

        #region 读取推荐菜谱
        public Collection<Reciple> GetBreakfast(DateTime date)
        {
            return WithImages(this.recommandRecipleDA.GetBreakfast(date));
        }

        public Collection<Reciple> GetBreakfast(DateTime beginDate, DateTime endDate)
        {
            return WithImages(this.recommandRecipleDA.GetBreakfast(beginDate, endDate));
        }

        public Collection<Reciple> GetLunch(DateTime date)
        {
            return WithImages(this.recommandRecipleDA.GetLunch(date));
        }

        public Collection<Reciple> GetLunch(DateTime beginDate, DateTime endDate)
        {
            return WithImages(this.recommandRecipleDA.GetLunch(beginDate, endDate));
        }

        public Collection<Reciple> GetSupper(DateTime date)
        {
            return WithImages(this.recommandRecipleDA.GetSupper(date));
        }

        public Collection<Reciple> GetSupper(DateTime beginDate, DateTime endDate)
        {
            return WithImages(this.recommandRecipleDA.GetSupper(beginDate, endDate));
        }

        private static Collection<Reciple> WithImages(Collection<Reciple> reciples)
        {
            RecipleManager.LoadRecipleImages(reciples);
            return reciples;
        }
        #endregion

        /// <summary>
        /// 删除某天某一餐的推荐菜谱
        /// </summary>
        public void DeleteRecommandReciple(DateTime date, RecipleTimeType timeType)
        {
            this.recommandRecipleDA.DeleteRecommandReciple(date, timeType);
        }

        /// <summary>
        /// 删除某天某一餐推荐菜谱中的一个菜谱
        /// </summary>
        public void DeleteRecommandReciple(DateTime date, RecipleTimeType timeType, int recipleId)
        {
            this.recommandRecipleDA.DeleteRecommandReciple(date, timeType, recipleId);
        }

        #region 重新推荐
        /// <summary>
        /// Plans the meal of that date afresh and returns its recipes as they are now stored.
        /// </summary>
        public Collection<Reciple> StartRecommendBreakfast(DateTime date)
        {
            new RecommendStrategy().StartRecommendBreakfast(date);
            return this.GetBreakfast(date);
        }

        public Collection<Reciple> StartRecommendLunch(DateTime date)
        {
            new RecommendStrategy().StartRecommendLunch(date);
            return this.GetLunch(date);
        }

        public Collection<Reciple> StartRecommendSupper(DateTime date)
        {
            new RecommendStrategy().StartRecommendSupper(date);
            return this.GetSupper(date);
        }
        #endregion
    }
}
