/*
 * Tests the static helpers in Utility: summing a family's size from member ages, and splitting a
 * leading number off a quantity text. It also tests the SQL fragments that RecipleQuery builds for
 * each condition it is asked for.
 */
using System.Collections.ObjectModel;
using Xunit;

namespace RecipleModule.Tests
{
    public class RuleTests
    {
        private static float FamilyNumber(params int[] ages)
        {
            Collection<Family> families = new Collection<Family>();
            foreach (int age in ages)
            {
                // Only Age is set, since GetFamilyNumber works from ages alone.
                families.Add(new Family { Age = age });
            }
            return Utility.GetFamilyNumber(families);
        }

        [Fact]
        public void UtilitySumsAgeFactorsAndSplitsALeadingNumber()
        {
            // No members gives 0. The other sums are compared to three decimal places because they
            // are float totals, for example ages 3, 10 and 30 give 1.9 and ages 0 and 15 give 2.
            Assert.Equal(0f, FamilyNumber());
            Assert.Equal(1.9f, FamilyNumber(3, 10, 30), 3);
            Assert.Equal(0.2f, FamilyNumber(1, 2), 3);
            Assert.Equal(0.45f + 0.62f + 0.9f, FamilyNumber(6, 9, 14), 3);
            Assert.Equal(2f, FamilyNumber(0, 15), 3);

            float number;
            string rest;
            // The number is taken from the start of the text and the rest is everything after it,
            // so 2.5kg牛肉 gives 2.5 and kg牛肉.
            Assert.True(Utility.ExistNumberInString("2.5kg牛肉", out number, out rest));
            Assert.Equal(2.5f, number);
            Assert.Equal("kg牛肉", rest);
            // A leading dot counts when digits follow, so .5 reads as 0.5. A lone dot does not.
            Assert.True(Utility.ExistNumberInString(".5勺", out number, out rest));
            Assert.Equal(0.5f, number);
            Assert.False(Utility.ExistNumberInString("适量", out number, out rest));
            Assert.False(Utility.ExistNumberInString(".勺", out number, out rest));
            // A second dot anywhere in the number rejects the whole text rather than reading 1.2.
            Assert.False(Utility.ExistNumberInString("1.2.3克", out number, out rest));
            Assert.False(Utility.ExistNumberInString("..5勺", out number, out rest));
            // Null is rejected, and both out values are reset to 0 and an empty string.
            Assert.False(Utility.ExistNumberInString(null, out number, out rest));
            Assert.Equal(0f, number);
            Assert.Equal(string.Empty, rest);
        }

        [Fact]
        public void QueryConditionsAreBuiltOnlyForWhatIsAsked()
        {
            RecipleQuery query = new RecipleQuery();
            Assert.Equal(string.Empty, query.ConditionOfFoodName() + query.ConditionOfSoup() + query.ConditionOfMeat()
                + query.ConditionOfDisease() + query.ConditionOfAvoidFood() + query.ConditionOfRecipleTime());

            // The single quote is doubled inside the LIKE literal, so the name cannot end the SQL
            // string early.
            query.FoodName = "O'Neil";
            Assert.Equal(" and RecipleId in (select RecipleId from Reciple_Food_View where FoodName like '%O''Neil%')", query.ConditionOfFoodName());
            query.SoupQuery = RecipleQuery.SoupQueryEnum.NO_Soup;
            Assert.Equal(" and IsSoup = False", query.ConditionOfSoup());
            // SoupBegin and MeatBegin build no condition, just as the unset defaults do.
            query.SoupQuery = RecipleQuery.SoupQueryEnum.SoupBegin;
            Assert.Equal(string.Empty, query.ConditionOfSoup());
            query.MeatQuery = RecipleQuery.MeatQueryEnum.Meat;
            Assert.Equal(" and IsMeat = True", query.ConditionOfMeat());
            query.MeatQuery = RecipleQuery.MeatQueryEnum.MeatBegin;
            Assert.Equal(string.Empty, query.ConditionOfMeat());
            query.DiseaseIds = new Collection<int> { 2, 5 };
            Assert.Equal(" and RecipleId in (select RecipleId from Reciple_Disease_View where CanEat=True and DiseaseId in (2, 5))", query.ConditionOfDisease());
            query.AvoidFoodIds = new Collection<int> { 7 };
            Assert.Equal(" and RecipleId not in (select RecipleId from Reciple_Food_View where FoodId in (7))", query.ConditionOfAvoidFood());
            // TimeType is a flag set. The condition lists every RecipleTime value that shares a
            // bit with it, each value once: for breakfast or lunch that is 1, 3, 5, 7, then 2 and
            // 6.
            query.TimeType = RecipleTimeType.BREAKFAST | RecipleTimeType.LUNCH;
            Assert.Equal(" and RecipleTime in (1,3,5,7,2,6)", query.ConditionOfRecipleTime());
            query.TimeType = RecipleTimeType.SUPPER;
            Assert.Equal(" and RecipleTime in (4,5,6,7)", query.ConditionOfRecipleTime());
        }
    }
}
