using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace RecipleModule.Tests
{
    public class PlanningFaultTests
    {
        private static int[] PlanLunch(string sql)
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(RecommendationTests.Plan + sql);
                Collection<RecipleBook> lunch = new RecommendStrategy().StartRecommendLunch(DateTime.Today.AddDays(1));
                return RecommendationTests.AssertMealKeepsTheRules(lunch.Select(b => b.RecipleId).ToArray());
            }
        }

        [Fact]
        public void StapleEnergyOfTheWholeFamilyComesOffTheMealsBudget()
        {
            // 40% of 2 x 1800 kcal, less 2 x 600 for the staple, leaves 240: one 100 kcal dish.
            Assert.Single(PlanLunch("update Reciple set Energy = 600 where RecipleId in (1, 2);"));
        }

        [Fact]
        public void MealGetsAsManyDishesAsTheCountRuleAllows()
        {
            // Info.sql's count rule gives two members two dishes.
            Assert.Equal(2, PlanLunch(string.Empty).Length);
        }

        [Fact]
        public void DeletingADishTakesOnlyThatRecipeOfThatMealOff()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(RecommendationTests.Plan);
                DateTime day = DateTime.Today.AddDays(1);
                new RecommandRecipleDA().AddRecommandReciple(new Collection<RecipleBook>
                {
                    new RecipleBook { DestineDateTime = day, RecipleId = 10, RecipleTimeType = RecipleTimeType.LUNCH },
                    new RecipleBook { DestineDateTime = day, RecipleId = 11, RecipleTimeType = RecipleTimeType.LUNCH },
                    new RecipleBook { DestineDateTime = day, RecipleId = 10, RecipleTimeType = RecipleTimeType.SUPPER },
                    new RecipleBook { DestineDateTime = day.AddDays(1), RecipleId = 10, RecipleTimeType = RecipleTimeType.LUNCH },
                });

                new RecommandRecipleManager().DeleteRecommandReciple(day, RecipleTimeType.LUNCH, 10);

                RecommandRecipleDA da = new RecommandRecipleDA();
                Assert.Equal(11, Assert.Single(da.GetLunch(day)).RecipleId);
                Assert.Equal(10, Assert.Single(da.GetSupper(day)).RecipleId);
                Assert.Equal(10, Assert.Single(da.GetLunch(day.AddDays(1))).RecipleId);
            }
        }
    }
}
