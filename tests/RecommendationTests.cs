/*
 * Tests the meal planner end to end. RecommandRecipleManager.AutoRecommendReciple fills eight
 * days, and manual picks made through MannelRecommandRecipleManager are read back by
 * RecommandRecipleDA. A single meal is deleted and planned again with RecommendStrategy, and the
 * shipped Content.sql is planned for a large family. Plan seeds the data shared with
 * PlanningFaultTests, and AssertMealKeepsTheRules is the lunch and supper check both classes use.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace RecipleModule.Tests
{
    public class RecommendationTests
    {
        // Two members, one with disease 1. Staples 1 (rice) and 2 (flour) and breakfasts 3 and 4
        // have weight 0, so only dishes 10 to 17 are drawn for lunch and supper: 13 and 14 are
        // meat, 15 and 16 soup drawn three times as often, 12 fit and 17 unfit for disease 1.
        internal const string Plan = @"
            update SystemRule set Fit = 20;
            insert into Disease(DiseaseId, DiseaseName) values(1, '糖尿病');
            insert into Family(NickName, Age, Sex, Labor, BodyWeight, Staple) values('爸爸', 40, 1, 1, 60, 1);
            insert into Family(NickName, Age, Sex, Labor, BodyWeight, Staple) values('妈妈', 38, 2, 1, 60, 2);
            insert into Family_Disease(FamilyId, DiseaseId) values(1, 1);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, Weight) values(1, '米饭', 200, 6, 0);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, Weight) values(2, '馒头', 200, 6, 0);
            insert into Staple(RecipleId, NeedDish, Kind) values(1, 1, 1);
            insert into Staple(RecipleId, NeedDish, Kind) values(2, 1, 2);
            insert into Reciple(RecipleId, RecipleName, RecipleTime, Weight) values(3, '白粥', 1, 0);
            insert into Reciple(RecipleId, RecipleName, RecipleTime, Weight) values(4, '豆浆', 1, 0);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime) values(10, '清炒白菜', 100, 6);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime) values(11, '凉拌黄瓜', 100, 6);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime) values(12, '炒豆芽', 100, 6);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, IsMeat) values(13, '红烧肉', 100, 6, 1);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, IsMeat) values(14, '宫保鸡丁', 100, 6, 1);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, IsSoup, Weight) values(15, '紫菜汤', 100, 6, 1, 3);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime, IsSoup, Weight) values(16, '冬瓜汤', 100, 6, 1, 3);
            insert into Reciple(RecipleId, RecipleName, Energy, RecipleTime) values(17, '拔丝山药', 100, 6);
            insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(12, 1, 1);
            insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(17, 1, 0);";

        private static int[] Ids(Collection<Reciple> reciples)
        {
            // Sorted so meals can be compared as ordered arrays whatever order they are stored in.
            return reciples.Select(r => r.RecipleId).OrderBy(id => id).ToArray();
        }

        /// <summary>
        /// A lunch or supper holds one staple and dishes that keep every rule of the plan.
        /// </summary>
        internal static int[] AssertMealKeepsTheRules(int[] meal)
        {
            // Exactly one of the two staples, never both and never none.
            Assert.Single(meal, id => id == 1 || id == 2);
            // Every id above 2 counts as a dish. There must be at least one, and each must be in
            // 10–16: 17 is unfit for disease 1, and 3 and 4 are breakfasts.
            int[] dishes = meal.Where(id => id > 2).ToArray();
            Assert.NotEmpty(dishes);
            Assert.All(dishes, id => Assert.InRange(id, 10, 16));
            Assert.True(dishes.Count(id => id == 15 || id == 16) <= 1, "more than one soup");
            Assert.True(dishes.Count(id => id == 13 || id == 14) <= 1, "over the meat cap");
            return dishes;
        }

        [Fact]
        public void AutoPlanFillsTodayAndTheComingWeekOnceKeepingTheRules()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(Plan);
                RecommandRecipleDA da = new RecommandRecipleDA();
                DateTime today = DateTime.Today;

                // The plan covers today and the seven days after it, eight days in all. Yesterday
                // and the ninth day stay empty.
                new RecommandRecipleManager().AutoRecommendReciple();

                Assert.Empty(da.GetBreakfast(today.AddDays(-1)));
                Assert.Empty(da.GetLunch(today.AddDays(8)));
                for (int day = 0; day <= 7; day++)
                {
                    DateTime date = today.AddDays(day);
                    Assert.InRange(Assert.Single(da.GetBreakfast(date)).RecipleId, 3, 4);
                    AssertMealKeepsTheRules(Ids(da.GetLunch(date)));
                    AssertMealKeepsTheRules(Ids(da.GetSupper(date)));
                }
                // Snapshot of the week's lunches, used to show that a second run leaves the
                // planned days as they are.
                int[] week = Ids(da.GetLunch(today, today.AddDays(7)));

                new RecommandRecipleManager().AutoRecommendReciple();

                Assert.Equal(week, Ids(da.GetLunch(today, today.AddDays(7))));
                // Still eight breakfasts after the second run, so days that already have a plan
                // are not filled again.
                Assert.Equal(8, da.GetBreakfast(today, today.AddDays(7)).Count);
            }
        }

        [Fact]
        public void PickedRecipesAreReadBackAndAMealIsPlannedAgain()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(Plan);
                RecommandRecipleDA da = new RecommandRecipleDA();
                DateTime day = DateTime.Today.AddDays(1);
                // Manual picks are stored as given, with no rule check: breakfast recipes 3 and 4
                // are booked as a lunch and a supper.
                MannelRecommandRecipleManager.Instance.AddRecommandReciple(new Collection<RecipleBook>
                {
                    new RecipleBook { DestineDateTime = day, RecipleId = 3, RecipleTimeType = RecipleTimeType.LUNCH },
                    new RecipleBook { DestineDateTime = day, RecipleId = 4, RecipleTimeType = RecipleTimeType.SUPPER },
                    new RecipleBook { DestineDateTime = day.AddDays(2), RecipleId = 4, RecipleTimeType = RecipleTimeType.LUNCH },
                });

                Assert.Equal("白粥", Assert.Single(da.GetLunch(day)).RecipleName);
                // Date ranges include both ends. day to day+2 catches the pick two days on, while
                // day-1 to day+1 catches only recipe 3.
                Assert.Equal(new[] { 3, 4 }, Ids(da.GetLunch(day, day.AddDays(2))));
                Assert.Equal(new[] { 3 }, Ids(da.GetLunch(day.AddDays(-1), day.AddDays(1))));
                Assert.Empty(da.GetBreakfast(day));

                // Deleting with no recipe id clears the whole lunch of that day. The supper and
                // the later lunch are kept, as the last two asserts check.
                new RecommandRecipleManager().DeleteRecommandReciple(day, RecipleTimeType.LUNCH);
                Assert.Empty(da.GetLunch(day));
                Collection<RecipleBook> lunch = new RecommendStrategy().StartRecommendLunch(day);

                int[] planned = lunch.Select(b => b.RecipleId).OrderBy(id => id).ToArray();
                // StartRecommendLunch both returns the meal and stores it, so the stored lunch
                // equals the returned one.
                Assert.Equal(planned, Ids(da.GetLunch(day)));
                AssertMealKeepsTheRules(planned);
                Assert.All(lunch, b => Assert.Equal(RecipleTimeType.LUNCH, b.RecipleTimeType));
                Assert.Equal(new[] { 4 }, Ids(da.GetSupper(day)));
                Assert.Equal(new[] { 4 }, Ids(da.GetLunch(day.AddDays(2))));
            }
        }

        [Fact]
        public void ShippedContentPlansEightDaysForAFamilyOfEightWithEveryDisease()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // Content.sql is read from the test output folder through
                // AppContext.BaseDirectory.
                db.Execute(System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Content.sql")));
                for (int member = 1; member <= 8; member++)
                {
                    // Members are aged 10 to 80 in steps of ten. Sex and staple are 2 for odd
                    // members and 1 for even ones.
                    db.Execute("insert into Family(NickName, Age, Sex, Labor, BodyWeight, Staple) values('成员" + member + "', "
                        + (10 * member) + ", " + (member % 2 + 1) + ", 1, 60, " + (member % 2 + 1) + ");");
                }
                // Members 1 and 4 have disease 1, member 2 disease 2 and member 3 disease 3. The
                // recipes excluded below must stay out of every lunch and supper.
                db.Execute("insert into Family_Disease(FamilyId, DiseaseId) values(1, 1); insert into Family_Disease(FamilyId, DiseaseId) values(2, 2);"
                    + "insert into Family_Disease(FamilyId, DiseaseId) values(3, 3); insert into Family_Disease(FamilyId, DiseaseId) values(4, 1);");
                RecommandRecipleDA da = new RecommandRecipleDA();

                new RecommandRecipleManager().AutoRecommendReciple();

                // Content.sql marks 10 unfit for 高血脂 and 18 and 19 unfit for 糖尿病.
                for (int day = 0; day <= 7; day++)
                {
                    DateTime date = DateTime.Today.AddDays(day);
                    Assert.NotEmpty(da.GetBreakfast(date));
                    Assert.All(new[] { Ids(da.GetLunch(date)), Ids(da.GetSupper(date)) }, meal =>
                    {
                        Assert.Contains(meal, id => id > 4);
                        Assert.DoesNotContain(meal, id => id == 10 || id == 18 || id == 19);
                    });
                }
            }
        }
    }
}
