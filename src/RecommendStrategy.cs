/*
 * Builds meal recommendations for the stored families and saves them as RecipleBook entries. The
 * constructor loads the data: families with their diseases, every recipe repeated by its weight,
 * the disease-fit ids, the staple pools and rates, the daily energy total, the count rule and the
 * breakfast ids. If no families exist, loading stops and nothing can be recommended. Breakfast is
 * one random breakfast id. Lunch and supper each draw a staple and then, if that staple needs
 * dishes, random dishes under energy, count, soup and meat limits. The public methods recommend
 * one meal or a whole day and save any non-empty result through RecommandRecipleDA.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;
using DataEntity;
using DataAccessObject;

namespace RecipleModule
{
    /// <summary>
    /// 推荐策略，智能推荐的核心，在此实现菜谱的推荐策略
    /// </summary>
    public class RecommendStrategy
    {
        #region Fields
        private RecommandRecipleDA recommandRecipleDA;
        private RecipleDA recipleDA;
        private Collection<Family> families;
        /// <summary>
        /// This value comes from Utility.GetFamilyNumber for the loaded families. It multiplies a
        /// staple's energy to give the staple's share of a meal budget.
        /// </summary>
        private float familyNumber;
        /// <summary>
        /// Holds the ids of recipes the database marks as fitting the families' diseases. It stays
        /// null until InitFitReciple gets a non-null result.
        /// </summary>
        private Collection<int> fitRecipleIds;
        /// <summary>
        /// This is the sum of GetNeedEnergy over all families; lunch and supper each budget 40% of
        /// it.
        /// </summary>
        private double energyEveryDay;
        private DataEntity.Rule rule;
        /// <summary>
        /// InitStapleRate sets this as a percent; RecommandStaple compares a draw from 0 to 98
        /// against it.
        /// </summary>
        private float riceRate;
        private float flourRate;
        private Collection<int> breakfastIds;
        /// <summary>
        /// Each staple appears Rate times in its pool, so a random index favours higher rates;
        /// staples of neither exact kind sit in both pools.
        /// </summary>
        private Collection<Staple> riceStaple;
        private Collection<Staple> flourStaple;
        /// <summary>
        /// This is set only when loading finishes, and the public methods check it to tell whether
        /// recommending can run.
        /// </summary>
        private bool initRecommandInfoInvoked;
        /// <summary>
        /// Each recipe appears Weight times, in database order, so all copies of one recipe are
        /// adjacent. GetNormalReciple draws from this list, and InitFitReciple depends on the
        /// copies being adjacent.
        /// </summary>
        private Collection<Reciple> allReciples;
        /// <summary>
        /// Holds one entry per recipe with Weight above zero, in the same order as allReciples. It
        /// is used to test what is left and to find a recipe by id.
        /// </summary>
        private Collection<Reciple> singleReciples;
        /// <summary>
        /// The lock is static, so all instances share it, while the loaded flag belongs to each
        /// instance; two loads therefore never run at the same time.
        /// </summary>
        private static object lockObject = new object();
        #endregion

        #region Constructor
        public RecommendStrategy()
        {
            this.recommandRecipleDA = new RecommandRecipleDA();
            this.recipleDA = new RecipleDA();
            // When no families exist, loading returns early and leaves this object unloaded; the
            // Start methods retry loading, but AutoRecommendReciple does not.
            InitRecommandInfo();
        }

        #endregion

        #region Recommand Grand Method

        /// <summary>
        /// Recommends a whole day by collecting breakfast, then lunch, then supper into one list,
        /// which is saved in a single call only when something was picked.
        /// </summary>
        private void RecommandReciple(DateTime date)
        {
            Collection<RecipleBook> recommandReciple = new Collection<RecipleBook>();
            this.RecommandBreakfast(date, recommandReciple);
            this.RecommandLunch(date, recommandReciple);
            this.RecommandSupper(date, recommandReciple);
            if (null != recommandReciple && recommandReciple.Count > 0)
            {
                this.recommandRecipleDA.AddRecommandReciple(recommandReciple);
            }
        }

        #endregion

        #region Recommand Stategys
        /// <summary>
        /// 推荐主食
        /// </summary>
        /// <returns></returns>
        private Staple RecommandStaple()
        {
            Staple staple = null;
            Random r = new Random();
            // Next(99) yields 0 to 98, so with riceRate 90 the rice pool is tried for 91 of 99
            // values. An empty rice pool falls through to the flour pool. If the flour pool is
            // also empty the result is null, and the meal then gets no staple and no dishes.
            int rateRandom = r.Next(99);
            if (rateRandom <= this.riceRate && this.riceStaple.Count > 0)
            {
                rateRandom = r.Next(this.riceStaple.Count);
                staple = this.riceStaple[rateRandom];
            }
            else if (this.flourStaple.Count > 0)
            {
                rateRandom = r.Next(this.flourStaple.Count);
                staple = flourStaple[rateRandom];
            }
            return staple;
        }

        /// <summary>
        /// 根据用餐时段推荐菜数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetCountOfReciple(RecipleTimeType type)
        {
            int count = 0;
            // Uses the first count rule whose FamilyNumber equals the number of loaded families,
            // not familyNumber. When no rule matches, or the type is neither lunch nor supper, the
            // count stays 0 and Recommand adds no dish.
            foreach (RecipleCountRule r in this.rule.CoutRule)
            {
                if (this.families.Count == r.FamilyNumber)
                {
                    if (type == RecipleTimeType.LUNCH)
                    {
                        count = r.CountOfSupper;
                        break;
                    }
                    else if (type == RecipleTimeType.SUPPER)
                    {
                        count = r.CountOfSupper;
                        break;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 推荐菜谱
        /// </summary>
        /// <param name="energy"></param>
        /// <param name="recipleTimeType"></param>
        /// <param name="destineDateTime"></param>
        /// <returns></returns>
        private Collection<RecipleBook> Recommand(double energy, RecipleTimeType recipleTimeType, DateTime destineDateTime)
        {
            // Draws dishes until the energy left is 200 or less, the count limit is reached, or no
            // dish left could be added.
            RecipleBook book = null;
            Reciple reciple = null;
            Collection<RecipleBook> recommandRecipleBook = new Collection<RecipleBook>();
            Collection<Reciple> reciples = new Collection<Reciple>();
            Random random = new Random();
            while (true)
            {
                // Example: a budget of 900 with dishes of 400 and 350 leaves 150, so the loop
                // stops after those two dishes.
                if (energy <= 200)
                {
                    break;
                }

                // The limit is read again on each pass, and a limit of 0 ends the loop before any
                // draw.
                if (recommandRecipleBook.Count >= this.GetCountOfReciple(recipleTimeType))
                {
                    break;
                }

                // This check applies the same duplicate, meal, soup and meat tests as the code
                // below; without it the loop could keep drawing dishes that are all rejected.
                if (false == this.ExistFitReciple(recommandRecipleBook, reciples, recipleTimeType))
                {
                    break;
                }

                // rule.Fit is compared as a percent against a draw from 0 to 98. With Fit 30, 31
                // of 99 draws go to disease-fit recipes when any exist, and the rest go to the
                // weighted pool.
                int rateRandom = random.Next(99);
                if (rateRandom <= this.rule.Fit && this.fitRecipleIds.Count > 0)
                {
                    // This returns null when the chosen id is not in singleReciples; the null is
                    // skipped below and the loop draws again.
                    reciple = this.GetDiseaseReciple();
                }
                else
                {
                    reciple = this.GetNormalReciple();
                }

                if (null != reciple && false == this.ExistReciple(recommandRecipleBook, reciple.RecipleId))
                {
                    // RecipleTime is treated as flags, and the dish is kept only if every bit of
                    // this meal's type is set in it.
                    RecipleTimeType timeType = reciple.RecipleTime & recipleTimeType;
                    if (timeType == recipleTimeType)
                    {
                        // A second soup, or a meat dish past the families' limit, is dropped;
                        // continue skips the pause below and goes straight to the next draw.
                        if ((reciple.IsSoup && this.ExistSoup(reciples)) || (reciple.IsMeat && this.IsOverMeat(reciples)))
                        {
                            continue;
                        }
                        
                        book = new RecipleBook();
                        book.RecipleId = reciple.RecipleId;
                        book.RecipleTimeType = recipleTimeType;
                        book.DestineDateTime = destineDateTime;
                        recommandRecipleBook.Add(book);
                        reciples.Add(reciple);
                        // The energy left can drop below 200, or below zero after a large dish;
                        // the loop then ends at the next check.
                        energy -= reciple.Energy;
                    }
                }
                //让循环稍微停一停，以便随机数变化
                Thread.Sleep(100);
            }
            return recommandRecipleBook;
        }

        /// <summary>
        /// 一般病人
        /// </summary>
        /// <returns></returns>
        private Reciple GetNormalReciple()
        {
            Random r = new Random();
            // Each recipe fills Weight slots here, so a recipe of weight 3 is drawn three times as
            // often as one of weight 1. Recommand calls this only after ExistFitReciple found an
            // entry, so the list is not empty.
            int recipleIndex = r.Next(this.allReciples.Count);
            return this.allReciples[recipleIndex];
        }

        private bool ExistReciple(Collection<RecipleBook> reciples, int recipleId)
        {
            // This is a linear scan by id over one meal's books, so a dish is kept unique within a
            // meal but lunch and supper can share it.
            bool isExist = false;
            foreach (RecipleBook r in reciples)
            {
                if (r.RecipleId == recipleId)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }

        /// <summary>
        /// Whether any dish that can be drawn would still be kept by the checks in Recommand, so
        /// the draw ends when none would.
        /// </summary>
        private bool ExistFitReciple(Collection<RecipleBook> books, Collection<Reciple> reciples, RecipleTimeType recipleTimeType)
        {
            foreach (Reciple r in this.singleReciples)
            {
                if (false == this.ExistReciple(books, r.RecipleId) && (r.RecipleTime & recipleTimeType) == recipleTimeType
                    && !(r.IsSoup && this.ExistSoup(reciples)) && !(r.IsMeat && this.IsOverMeat(reciples)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否已经存在汤菜
        /// </summary>
        /// <param name="reciples"></param>
        /// <returns></returns>
        private bool ExistSoup(Collection<Reciple> reciples)
        {
            bool isExist = false;
            foreach (Reciple r in reciples)
            {
                if (r.IsSoup)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }


        /// <summary>
        /// 判断肉是否超过
        /// </summary>
        /// <param name="reciples"></param>
        /// <returns></returns>
        private bool IsOverMeat(Collection<Reciple> reciples)
        {
            bool isOverMeat = false;
            // The counter starts at 1 so that the meat dish being tested is counted too; callers
            // ask only when that candidate is meat.
            int meatCounter = 1;
            int meatCount = 0;

            // Sets the meat dishes allowed in a meal by the number of families: 1 for one or two,
            // 2 for three, 3 for four to six, and the count minus 3 above six (seven families give
            // 4).
            switch (this.families.Count)
            {
                case 1:
                    meatCount = 1;
                    break;
                case 2:
                    meatCount = 1;
                    break;
                case 3:
                    meatCount = 2;
                    break;
                case 4:
                    meatCount = 3;
                    break;
                case 5:
                    meatCount = 3;
                    break;
                case 6:
                    meatCount = 3;
                    break;
                default:
                    meatCount = this.families.Count - 3;
                    break;
            }

            // Example with three families, where the limit is 2: no meat so far leaves the counter
            // at 1, one meat dish makes it 2 and is still allowed, and two meat dishes make it 3,
            // over the limit.
            foreach (Reciple r in reciples)
            {
                if (r.IsMeat)
                {
                    meatCounter++;

                    if (meatCounter > meatCount)
                    {
                        isOverMeat = true;
                        break;
                    }
                }
            }
            return isOverMeat;
        }
 
        /// <summary>
        /// 患病病人
        /// </summary>
        /// <returns></returns>
        private Reciple GetDiseaseReciple()
        {
            Reciple reciple = null;
            Random r = new Random();
            // fitRecipleIds holds only ids, so the recipe object is looked up in singleReciples;
            // the result is null when the id is not there, as for a recipe of weight 0.
            int recipleIndex = r.Next(this.fitRecipleIds.Count);
            int recipleId = this.fitRecipleIds[recipleIndex];
            foreach (Reciple rp in this.singleReciples)
            {
                if (recipleId == rp.RecipleId)
                {
                    reciple = rp;
                    break;
                }
            }
            return reciple;
        }
        #endregion

        #region Init Methonds

        /// <summary>
        /// 初始化适合疾病的菜数
        /// </summary>
        private void InitFitReciple()
        {
            // Collects each disease id of all families once, so the recipes tied to them come back
            // in a single query.
            Collection<int> diseaseIds = new Collection<int>();
            
            foreach (Family f in this.families)
            {
                foreach (Disease d in f.Diseases)
                {
                    if (diseaseIds.Contains(d.DiseaseId) == false)
                    {
                        diseaseIds.Add(d.DiseaseId);
                    }
                }
            }
            
            // Each recipe id in the result is marked true or false. True ids are added to
            // fitRecipleIds, and false ids are taken out of both recipe lists so they are never
            // drawn.
            Dictionary<int, bool> fitReciples = this.recipleDA.GetRecipleByDiseaseId(diseaseIds);
            if (null != fitReciples)
            {
                this.fitRecipleIds = new Collection<int>();
                foreach (int i in fitReciples.Keys)
                {
                    if (true == fitReciples[i])
                    {
                        if (false == this.fitRecipleIds.Contains(i))
                        {
                            this.fitRecipleIds.Add(i);
                        }
                    }
                    else
                    {
                        // startIndex counts the entries before the recipe's first copy in
                        // allReciples. singleIndex counts the distinct recipe objects seen before
                        // it, which is the recipe's position in singleReciples.
                        int startIndex = 0;
                        int singleIndex = 0;
                        Reciple reciple = null;
                        Reciple foundReciple = null;
                        foreach (Reciple r in this.allReciples)
                        {
                            if (r.RecipleId == i)
                            {
                                foundReciple = r;
                                break;
                            }
                            startIndex++;
                            // Adjacent copies are the same object, so a change of reference marks
                            // the start of the next recipe.
                            if (reciple != r)
                            {
                                singleIndex++;
                            }
                            reciple = r;
                        }

                        // A false id that is not among the drawable recipes is ignored.
                        if (foundReciple != null)
                        {
                            // Removing from the last copy down keeps the remaining indices valid.
                            // Example: in [A, A, B, C, C, C], removing C gives startIndex 3 and
                            // singleIndex 2, so positions 5, 4 and 3 are removed, then
                            // singleReciples[2].
                            for (int j = (foundReciple.Weight - 1); j >= 0; j--)
                            {
                                this.allReciples.RemoveAt(startIndex + j);
                            }
                            this.singleReciples.RemoveAt(singleIndex);
                        }
                    }
                }
            }
        }

        private void InitStapleRate()
        {
            int riceCount = 0;
            foreach (Family f in this.families)
            {
                // StapleKind is tested as flags here, so a family whose kind includes rice counts
                // as a rice family.
                if ((f.StapleKind & StapleKind.Rice) == StapleKind.Rice)
                {
                    riceCount++;
                }
            }

            // All rice gives 90/10 and no rice gives 10/90, which leaves some chance for the other
            // kind. A mix follows the share: for example, 2 rice families of 3 give 66.7 and 33.3.
            if (riceCount == this.families.Count)
            {
                this.riceRate = 90f;
                this.flourRate = 10f;
            }
            else if (riceCount == 0)
            {
                this.riceRate = 10f;
                this.flourRate = 90f;
            }
            else
            {
                this.riceRate = 100f * riceCount / this.families.Count;
                this.flourRate = 100f - this.riceRate;
            }
        }

        private void InitStaple()
        {
            Collection<Staple> staples = this.recipleDA.GetStaple();
            if (null != staples)
            {
                this.riceStaple = new Collection<Staple>();
                this.flourStaple = new Collection<Staple>();
                foreach (Staple s in staples)
                {
                    // Unlike InitStapleRate, this compares kinds exactly, so a staple whose kind
                    // is neither exactly rice nor exactly flour, including a combined kind, goes
                    // into both pools.
                    if (StapleKind.Rice == s.Kind)
                    {
                        // Adding Rate copies weights the pool; a Rate of 0 or less leaves the
                        // staple out.
                        for (int i = 0; i < s.Rate; i++)
                        {
                            this.riceStaple.Add(s);
                        }
                    }
                    else if (StapleKind.Flour == s.Kind)
                    {
                        for (int i = 0; i < s.Rate; i++)
                        {
                            this.flourStaple.Add(s);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < s.Rate; i++)
                        {
                            this.riceStaple.Add(s);
                            this.flourStaple.Add(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitRecommandInfo()
        {
            // The flag is checked both before and after taking the lock, so a loaded instance
            // skips the lock and two threads cannot both load.
            if (false == this.initRecommandInfoInvoked)
            {
                lock (lockObject)
                {
                    if (false == this.initRecommandInfoInvoked)
                    {
                        FamilyManager familyManager = new FamilyManager();
                        this.families = familyManager.GetFamily();
                        if (null == families || families.Count <= 0)
                        {
                            // Returning here leaves initRecommandInfoInvoked false, so each Start
                            // method will try loading again.
                            return;
                        }
                        this.familyNumber = Utility.GetFamilyNumber(this.families);
                        this.singleReciples = new Collection<Reciple>();
                        this.allReciples = new Collection<Reciple>();
                        Collection<Reciple> reciples = recipleDA.GetAllReciples();
                        // Each recipe is added Weight times to allReciples, and once to
                        // singleReciples when its Weight is above zero, so recipes of weight 0 are
                        // never drawn.
                        foreach (Reciple r in reciples)
                        {
                            for (int i = 0; i < r.Weight; i++)
                            {
                                allReciples.Add(r);
                            }

                            if (r.Weight > 0)
                            {
                                this.singleReciples.Add(r);
                            }
                        }
                        // This call must come after both recipe lists are built, since it removes
                        // unfit recipes from them; it also needs the diseases that FamilyManager
                        // loaded for each family.
                        this.InitFitReciple();
                        this.InitStapleRate();
                        this.InitStaple();

                        this.energyEveryDay = 0;
                        foreach (Family f in this.families)
                        {
                            this.energyEveryDay += f.GetNeedEnergy();
                        }
                        SystemDA systemDA = new SystemDA();
                        this.rule = systemDA.GetRule();

                        this.breakfastIds = recipleDA.GetBreakfastIds();
                        // The flag is set last, so an exception in any load above leaves the
                        // instance unloaded.
                        this.initRecommandInfoInvoked = true;
                    }
                }
            }
        }
        #endregion

        #region 推荐菜谱
        private void RecommandBreakfast(DateTime date, Collection<RecipleBook> recommandReciple)
        {
            // Breakfast is a single id chosen uniformly from breakfastIds, with no energy or
            // weight rules, and nothing is added when the list is empty.
            if (this.breakfastIds.Count > 0)
            {
                Random r = new Random();
                int i = r.Next(this.breakfastIds.Count);
                RecipleBook recommandRecipleBook = new RecipleBook();
                recommandRecipleBook.DestineDateTime = date;
                recommandRecipleBook.RecipleId = this.breakfastIds[i];
                recommandRecipleBook.RecipleTimeType = RecipleTimeType.BREAKFAST;
                recommandReciple.Add(recommandRecipleBook);
            }
        }

        private void RecommandLunch(DateTime date, Collection<RecipleBook> recommandReciple)
        {
            // A drawn staple is booked first. Dishes follow only when the staple has NeedDish set.
            // With no staple, lunch gets nothing at all.
            Staple staple = this.RecommandStaple();

            if (null != staple)
            {
                RecipleBook recommandRecipleBook = new RecipleBook();
                recommandRecipleBook.RecipleId = staple.RecipleId;
                recommandRecipleBook.RecipleTimeType = RecipleTimeType.LUNCH;
                recommandRecipleBook.DestineDateTime = date;
                recommandReciple.Add(recommandRecipleBook);
            }

            if (null != staple && true == staple.NeedDish)
            {
                // Lunch and supper each get 40% of the daily energy minus the staple, counted
                // once for each member by the age factors of familyNumber.
                Collection<RecipleBook> l = this.Recommand(this.energyEveryDay * 0.4 - this.familyNumber * staple.Energy, RecipleTimeType.LUNCH, date);
                if (null != l)
                {
                    foreach (RecipleBook book in l)
                    {
                        recommandReciple.Add(book);
                    }
                }
            }
        }

        private void RecommandSupper(DateTime date, Collection<RecipleBook> recommandReciple)
        {
            Collection<RecipleBook> l = null;
            // Supper draws its own staple, independent of lunch's, and uses the same budget rule
            // as RecommandLunch.
            Staple staple = this.RecommandStaple();
            
            if (null != staple)
            {
                RecipleBook recommandRecipleBook = new RecipleBook();
                recommandRecipleBook.RecipleId = staple.RecipleId;
                recommandRecipleBook.RecipleTimeType = RecipleTimeType.SUPPER;
                recommandRecipleBook.DestineDateTime = date;
                recommandReciple.Add(recommandRecipleBook);
            }

            if (null != staple && true == staple.NeedDish)
            {
                l = this.Recommand(this.energyEveryDay * 0.4 - this.familyNumber * staple.Energy, RecipleTimeType.SUPPER, date);
                if (null != l)
                {
                    foreach (RecipleBook book in l)
                    {
                        recommandReciple.Add(book);
                    }
                }
            }
        }
        #endregion

        #region History Recommand API
        public void AutoRecommendReciple(DateTime date)
        {
            // Unlike the Start methods, this does not retry loading; if the constructor found no
            // families, it does nothing and gives no sign of it.
            if (true == this.initRecommandInfoInvoked)
            {
                this.RecommandReciple(date);
            }
        }

        public Collection<RecipleBook> StartRecommendBreakfast(DateTime date)
        {
            // Loading is retried on each call. A null result means loading did not complete, while
            // an empty collection means loading worked but nothing was picked.
            this.InitRecommandInfo();
            if (false == this.initRecommandInfoInvoked)
            {
                return null;
            }
            Collection<RecipleBook> reciple = new Collection<RecipleBook>();
            this.RecommandBreakfast(date, reciple);
            // Only a non-empty result is saved, and the same books are returned either way.
            if (null != reciple && reciple.Count > 0)
            {
                this.recommandRecipleDA.AddRecommandReciple(reciple);
            }
            return reciple;
        }

        public Collection<RecipleBook> StartRecommendLunch(DateTime date)
        {
            // Follows the same load, save and return rules as StartRecommendBreakfast, for lunch
            // only.
            this.InitRecommandInfo();
            if (false == this.initRecommandInfoInvoked)
            {
                return null;
            }
            Collection<RecipleBook> reciple = new Collection<RecipleBook>();
            this.RecommandLunch(date, reciple);
            if (null != reciple && reciple.Count > 0)
            {
                this.recommandRecipleDA.AddRecommandReciple(reciple);
            }
            return reciple;
        }

        public Collection<RecipleBook> StartRecommendSupper(DateTime date)
        {
            // Follows the same load, save and return rules as StartRecommendBreakfast, for supper
            // only.
            this.InitRecommandInfo();
            if (false == this.initRecommandInfoInvoked)
            {
                return null;
            }
            Collection<RecipleBook> reciple = new Collection<RecipleBook>();
            this.RecommandSupper(date, reciple);
            if (null != reciple && reciple.Count > 0)
            {
                this.recommandRecipleDA.AddRecommandReciple(reciple);
            }
            return reciple;
        }
        #endregion
    }
}
