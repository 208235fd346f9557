/*
 * Tests RecommendStrategy's lunch planning on the RecommendationTests.Plan data, changing one
 * thing at a time: the staple's share of the energy budget, the count rule, draws that run out of
 * usable dishes, and deleting one planned dish. PlanLunch seeds the plan plus extra SQL, plans
 * tomorrow's lunch and returns the dishes after the shared meal-rule check.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace RecipleModule.Tests
{
    public class PlanningFaultTests
    {
        private static int[] PlanLunch(string sql)
        {
            // Each call opens its own TestDatabase, so the extra SQL of one test never reaches
            // another.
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
        public void AMealEndsWhenNoDishLeftCanBeAdded()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // No dish is for lunch: the lunch is the staple alone.
                db.Execute(RecommendationTests.Plan + "update Reciple set RecipleTime = 1 where RecipleId >= 10;");
                // Run on a task with a 30 second wait, so a draw that never ends fails the test
                // instead of hanging the run.
                Task<Collection<RecipleBook>> lunch = Task.Run(() => new RecommendStrategy().StartRecommendLunch(DateTime.Today.AddDays(1)));
                Assert.True(lunch.Wait(TimeSpan.FromSeconds(30)), "the draw never ended");
                // The lunch must be exactly one recipe, either staple 1 or staple 2.
                Assert.InRange(Assert.Single(lunch.Result).RecipleId, 1, 2);

                // Four dishes allowed, but only a meat dish and a soup can be had.
                db.Execute("delete from RecipleBook; update Reciple set RecipleTime = 6 where RecipleId in (13, 15, 16);"
                    + "update CountRule set CountOfSupper = 4;");
                lunch = Task.Run(() => new RecommendStrategy().StartRecommendLunch(DateTime.Today.AddDays(1)));
                Assert.True(lunch.Wait(TimeSpan.FromSeconds(30)), "the draw never ended");
                int[] dishes = RecommendationTests.AssertMealKeepsTheRules(lunch.Result.Select(b => b.RecipleId).ToArray());
                Assert.Equal(2, dishes.Length);
            }
        }

        [Fact]
        public void DeletingADishTakesOnlyThatRecipeOfThatMealOff()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(RecommendationTests.Plan);
                DateTime day = DateTime.Today.AddDays(1);
                // The four bookings differ in recipe, meal and day, so the delete below is checked
                // against each of those keys.
                new RecommandRecipleDA().AddRecommandReciple(new Collection<RecipleBook>
                {
                    new RecipleBook { DestineDateTime = day, RecipleId = 10, RecipleTimeType = RecipleTimeType.LUNCH },
                    new RecipleBook { DestineDateTime = day, RecipleId = 11, RecipleTimeType = RecipleTimeType.LUNCH },
                    new RecipleBook { DestineDateTime = day, RecipleId = 10, RecipleTimeType = RecipleTimeType.SUPPER },
                    new RecipleBook { DestineDateTime = day.AddDays(1), RecipleId = 10, RecipleTimeType = RecipleTimeType.LUNCH },
                });

                // Deleting by day, meal and recipe removes only the lunch row for recipe 10 on
                // that day. Recipe 11, the supper and the next day's lunch all remain.
                new RecommandRecipleManager().DeleteRecommandReciple(day, RecipleTimeType.LUNCH, 10);

                RecommandRecipleDA da = new RecommandRecipleDA();
                Assert.Equal(11, Assert.Single(da.GetLunch(day)).RecipleId);
                Assert.Equal(10, Assert.Single(da.GetSupper(day)).RecipleId);
                Assert.Equal(10, Assert.Single(da.GetLunch(day.AddDays(1))).RecipleId);
            }
        }
    }
}
