/*
 * Holds the filter settings for a recipe search and turns each one into a fragment of SQL WHERE
 * text that begins with " and ", so a caller can append the fragments after a base condition. Each
 * Condition method reads only its own fields and returns an empty string when its filter is off,
 * so the fragments can be joined in any order. The constructor sets every filter to its widest
 * setting: an empty food name, empty id lists, All for meat, soup and time, RecipleIdBegin 0 and
 * CounOfPage 15.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// 菜谱查询
    /// </summary>
    public class RecipleQuery
    {
        public RecipleQuery()
        {
            diseaseIds =  new Collection<int>();
            avoidFoodIds = new Collection<int>();
            foodName = string.Empty;
            meatQuery = MeatQueryEnum.All;
            soupQuery = SoupQueryEnum.All;
            timeType = RecipleTimeType.All;
            recipleIdBegin = 0;
            counOfPage = 15;
        }

        /// <summary>
        /// In ConditionOfSoup, SoupBegin and All both add no condition. NO_Soup and Soup restrict
        /// IsSoup to False or True.
        /// </summary>
        public enum SoupQueryEnum
        {
            SoupBegin,
            NO_Soup,
            Soup,
            All
        }

        /// <summary>
        /// In ConditionOfMeat, MeatBegin and All add no condition. NO_Meat and Meat restrict IsMeat
        /// to False or True.
        /// </summary>
        public enum MeatQueryEnum
        {
            MeatBegin,
            NO_Meat,
            Meat,
            All
        }

        private string foodName;
        /// <summary>
        /// 食物的名称
        /// </summary>
        public string FoodName
        {
            get { return foodName; }
            set { foodName = value; }
        }
        private Collection<int> diseaseIds;
        /// <summary>
        /// 病症的id
        /// </summary>
        public Collection<int> DiseaseIds
        {
            get { return diseaseIds; }
            set { diseaseIds = value; }
        }
        private RecipleTimeType timeType;
        /// <summary>
        /// 菜谱的时间类型
        /// </summary>
        public RecipleTimeType TimeType
        {
            get { return timeType; }
            set { timeType = value; }
        }
        private MeatQueryEnum meatQuery;
        /// <summary>
        /// 是否查询肉菜
        /// </summary>
        public MeatQueryEnum MeatQuery
        {
            get { return meatQuery; }
            set { meatQuery = value; }
        }
        private SoupQueryEnum soupQuery;
        /// <summary>
        /// 是否查询粥
        /// </summary>
        public SoupQueryEnum SoupQuery
        {
            get { return soupQuery; }
            set { soupQuery= value; }
        }
        
        private Collection<int> avoidFoodIds;
        /// <summary>
        /// 忌用食物ids
        /// </summary>
        public Collection<int> AvoidFoodIds
        {
            get { return avoidFoodIds; }
            set { avoidFoodIds = value; }
        }

        private int recipleIdBegin;

        public int RecipleIdBegin
        {
            get { return recipleIdBegin; }
            set { recipleIdBegin = value; }
        }
        
        private int counOfPage;

        public int CounOfPage
        {
            get { return counOfPage; }
            set { counOfPage = value; }
        }


        #region 动态的sql的拼接
        /// <summary>
        /// 食物名称的条件
        /// </summary>
        /// <returns></returns>
        public string ConditionOfFoodName()
        {
            string str = string.Empty;

            if (!string.IsNullOrEmpty(foodName))
            {
                // Single quotes are doubled before the name goes inside the LIKE pattern, so a'b
                // becomes a''b. The % on each side matches the text anywhere in a food name, and a
                // recipe passes if any linked food in Reciple_Food_View matches.
                str = " and RecipleId in (select RecipleId from Reciple_Food_View where FoodName like '%" + foodName.Replace("'", "''") + "%')";
            }

            return str;
        }
        /// <summary>
        /// 粥的条件
        /// </summary>
        /// <returns></returns>
        public string ConditionOfSoup()
        {
            if (SoupQueryEnum.SoupBegin == soupQuery)
            {
                return string.Empty;
            }

            bool IsSoup = false;
            string condition=string.Empty;
           if(SoupQueryEnum.All != soupQuery)
           {
            if (SoupQueryEnum.Soup == soupQuery)
            {
                IsSoup = true;
            }
            // Concatenating a bool writes True or False, so NO_Soup gives " and IsSoup = False"
            // and Soup gives " and IsSoup = True".
            condition = " and IsSoup = " + IsSoup;
           }
            return condition;
        }
            /// <summary>
        /// 肉菜的条件
        /// </summary>
        /// <returns></returns>
      public string ConditionOfMeat()
      {
          if (MeatQueryEnum.MeatBegin == meatQuery)
          {
              return string.Empty;
          }
          bool IsMeat = false;
          string condition=string.Empty;
          if(MeatQueryEnum.All != meatQuery)
          {
           if (MeatQueryEnum.Meat == meatQuery)
           {
               IsMeat = true;
           }
            // Same pattern as the soup condition: Meat gives " and IsMeat = True" and NO_Meat
            // gives " and IsMeat = False".
            condition = " and IsMeat = " + IsMeat;
          }

          return condition;
      }
        /// <summary>
        /// 病症的条件
        /// </summary>
        /// <returns></returns>
        public string ConditionOfDisease()
        {
            string str = string.Empty;

            if (diseaseIds != null && diseaseIds.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                // The bool concatenates as True, so the subquery keeps only disease links marked
                // CanEat=True. A recipe passes if any one of the listed diseases allows it.
                builder.Append(" and RecipleId in (select RecipleId from Reciple_Disease_View where CanEat=" + true + " and DiseaseId in (");

                foreach (int id in diseaseIds)
                {
                    builder.Append(id);
                    builder.Append(", ");
                }
                // This drops the trailing ", " left by the loop, so ids 4 and 9 end as "DiseaseId
                // in (4, 9))". The Count check above guarantees at least one id was written first.
                builder = builder.Remove(builder.Length - 2, 2);
                builder.Append("))");

                str = builder.ToString();
            }

            return str;
        }

        /// <summary>
        /// 忌口的食物的条件
        /// </summary>
        public string ConditionOfAvoidFood()
        {
            string str = string.Empty;

            if (avoidFoodIds != null && avoidFoodIds.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                // A recipe holding any of the listed foods is left out.
                builder.Append(" and RecipleId not in (select RecipleId from Reciple_Food_View where FoodId in (");

                foreach (int foodId in avoidFoodIds)
                {
                    builder.Append(foodId);
                    builder.Append(", ");
                }
                // The trailing ", " is trimmed the same way as in ConditionOfDisease, so ids 3 and
                // 8 give "FoodId in (3, 8))" inside a not-in subquery.
                builder = builder.Remove(builder.Length - 2, 2);
                builder.Append("))");

                str = builder.ToString();
            }

            return str;
        }
        /// <summary>
        /// 制作时间的条件
        /// </summary>
        public string ConditionOfRecipleTime()
        {
            string str = string.Empty;

            if (RecipleTimeType.All != timeType)
            {
                // Each bit of timeType maps to the RecipleTime codes whose integer has that bit
                // set. A recipe stored with a combined code therefore matches any one of its
                // meals.
                Collection<int> Ids = new Collection<int>();

                // Example: a timeType whose integer value is 3 sets bits 1 and 2. This block adds
                // 1, 3, 5 and 7; the next adds 2 and 6 and skips 3 and 7, which are already
                // present. The result is " and RecipleTime in (1,3,5,7,2,6)".
                if (1 == ((int)timeType & 1))
                {
                    Ids.Add(1);
                    Ids.Add(3);
                    Ids.Add(5);
                    Ids.Add(7);
                }

                if (2 == ((int)timeType & 2))
                {
                    Ids.Add(2);
                    // The Contains checks keep each code listed once when several bits are set.
                    if (!Ids.Contains(3))
                        Ids.Add(3);
                    Ids.Add(6);
                    if (!Ids.Contains(7))
                        Ids.Add(7);
                }

                if (4 == ((int)timeType & 4))
                {
                    Ids.Add(4);
                    if (!Ids.Contains(5))
                        Ids.Add(5);
                    if (!Ids.Contains(6))
                        Ids.Add(6);
                    if (!Ids.Contains(7))
                        Ids.Add(7);
                }

                // If timeType is not All but has none of the bits 1, 2 or 4, the list stays empty
                // and no condition is returned.
                if (Ids.Count > 0)
                {
                    StringBuilder builder = new StringBuilder(" and RecipleTime in (");
                    foreach (int id in Ids)
                    {
                        builder.Append(id.ToString()).Append(",");
                    }
                    // The separator here is a single comma with no space, so only one character is
                    // removed.
                    builder = builder.Remove(builder.Length - 1, 1);
                    builder.Append(")");
                    str = builder.ToString();
                }
            }

            return str;
        }
        #endregion
    }
}
