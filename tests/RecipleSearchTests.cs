/*
 * Tests recipe search and detail reading over the Reciples seed data. RecipleDA.GetReciples is
 * filtered by each RecipleQuery condition, alone and combined, and paged. RecipleDA, TasteDA,
 * FoodDA and DiseaseDA read one recipe's details, and FoodManager and DiseaseManager list foods by
 * part of a name and all diseases. Search builds a fresh query, lets the caller set its fields,
 * and returns the matching ids in the order read.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace RecipleModule.Tests
{
    public class RecipleSearchTests
    {
        /// <summary>
        /// Egg (food 1) is in recipes 1 and 3. Disease 1 is marked fit for recipe 2 and unfit for
        /// 4, and disease 2 unfit for 1. Diseases are inserted in reverse id order so the
        /// disease-list ordering is really tested. Rows without MaterialType exercise the default.
        /// </summary>
        private const string Reciples = @"
            insert into Reciple(RecipleId, RecipleName, PicturePath, IsMeat, IsSoup, RecipleTime) values(1, '番茄炒蛋', '\Data\CPP\1.HY', 0, 0, 6);
            insert into Reciple(RecipleId, RecipleName, PicturePath, IsMeat, IsSoup, RecipleTime) values(2, '清炒白菜', '\Data\CPP\2.HY', 0, 0, 6);
            insert into Reciple(RecipleId, RecipleName, PicturePath, IsMeat, IsSoup, RecipleTime) values(3, '鸡蛋汤', '\Data\CPP\3.HY', 0, 1, 4);
            insert into Reciple(RecipleId, RecipleName, PicturePath, IsMeat, IsSoup, RecipleTime) values(4, '红烧肉', '\Data\CPP\4.HY', 1, 0, 6);
            insert into Reciple(RecipleId, RecipleName, PicturePath, IsMeat, IsSoup, RecipleTime) values(5, '白粥', '\Data\CPP\5.HY', 0, 0, 1);
            insert into Food(FoodId, FoodName) values(1, '鸡蛋');
            insert into Food(FoodId, FoodName) values(2, '白菜');
            insert into Food(FoodId, FoodName) values(3, '番茄');
            insert into Food(FoodId, FoodName) values(4, '猪肉');
            insert into Food(FoodId, FoodName) values(5, '鸡肉');
            insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(1, 3, 200, 1);
            insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(1, 1, 100.5, 2);
            insert into Reciple_Food(RecipleId, FoodId, Weight) values(2, 2, 300);
            insert into Reciple_Food(RecipleId, FoodId, Weight) values(3, 1, 50);
            insert into Reciple_Food(RecipleId, FoodId, Weight) values(4, 4, 500);
            insert into Disease(DiseaseId, DiseaseName) values(2, '高血压');
            insert into Disease(DiseaseId, DiseaseName) values(1, '糖尿病');
            insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(2, 1, 1);
            insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(4, 1, 0);
            insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(1, 2, 0);";

        private static int[] Search(Action<RecipleQuery> set)
        {
            RecipleQuery query = new RecipleQuery();
            set(query);
            // Ids are not sorted here, so the ordered comparisons in the tests rely on GetReciples
            // returning rows in id order.
            return new RecipleDA().GetReciples(query).Select(r => r.RecipleId).ToArray();
        }

        [Fact]
        public void GetRecipesMeetsEveryConditionOfTheQueryPageByPage()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(Reciples);

                // An empty query applies no condition and returns all five recipes in id order.
                Collection<Reciple> page = new RecipleDA().GetReciples(new RecipleQuery());
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, page.Select(r => r.RecipleId));
                Assert.Equal("番茄炒蛋", page[0].RecipleName);
                Assert.Equal(@"\Data\CPP\1.HY", page[0].PicturePath);

                Assert.Equal(new[] { 1, 3 }, Search(q => q.FoodName = "鸡蛋"));
                // RecipleTime is a flag set: breakfast matches only recipe 5 (time 1), and supper
                // matches the recipes with times 4 and 6.
                Assert.Equal(new[] { 5 }, Search(q => q.TimeType = RecipleTimeType.BREAKFAST));
                Assert.Equal(new[] { 1, 2, 3, 4 }, Search(q => q.TimeType = RecipleTimeType.SUPPER));
                Assert.Equal(new[] { 4 }, Search(q => q.MeatQuery = RecipleQuery.MeatQueryEnum.Meat));
                Assert.Equal(new[] { 1, 2, 3, 5 }, Search(q => q.MeatQuery = RecipleQuery.MeatQueryEnum.NO_Meat));
                Assert.Equal(new[] { 3 }, Search(q => q.SoupQuery = RecipleQuery.SoupQueryEnum.Soup));
                Assert.Equal(new[] { 1, 2, 4, 5 }, Search(q => q.SoupQuery = RecipleQuery.SoupQueryEnum.NO_Soup));
                // A disease filter keeps only recipes marked CanEat for it. Recipe 4 is marked
                // unfit and 1, 3 and 5 have no mark, so only 2 is left.
                Assert.Equal(new[] { 2 }, Search(q => q.DiseaseIds.Add(1)));
                // A recipe holding any avoided food is left out, whatever else it holds.
                Assert.Equal(new[] { 2, 4, 5 }, Search(q => q.AvoidFoodIds.Add(1)));
                Assert.Equal(new[] { 1 }, Search(q => { q.FoodName = "鸡蛋"; q.SoupQuery = RecipleQuery.SoupQueryEnum.NO_Soup; }));
                // Paging starts after RecipleIdBegin and takes CounOfPage rows, so beginning at 1
                // with a page of two yields 2 and 3.
                Assert.Equal(new[] { 2, 3 }, Search(q => { q.RecipleIdBegin = 1; q.CounOfPage = 2; }));
                Assert.Empty(Search(q => q.FoodName = "牛肉"));
            }
        }

        [Fact]
        public void RecipeDetailReadsTheRecipeItsSeasoningsFoodsAndDiseases()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(Reciples + @"
                    update Reciple set RecipleAlias = '西红柿炒鸡蛋', Effect = '开胃', MakeSteps = '先炒蛋',
                        Energy = 320.5, IsNeedMultiplyFamilyCount = 0 where RecipleId = 1;
                    insert into Seasoning(SeasoningId, SeasoningName) values(7, '盐');
                    insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(1, 7, '2.5g');");

                Reciple reciple = new RecipleDA().GetRecipleById(1);
                Assert.Equal("番茄炒蛋", reciple.RecipleName);
                Assert.Equal("西红柿炒鸡蛋", reciple.RecipleAlias);
                Assert.Equal("开胃", reciple.Effect);
                Assert.Equal("先炒蛋", reciple.MakeSteps);
                Assert.Equal(320.5, reciple.Energy);
                Assert.False(reciple.IsNeedMultiplyFamilyCount);
                // An unknown id gives null rather than an exception.
                Assert.Null(new RecipleDA().GetRecipleById(99));

                SeasoningMaterial seasoning = Assert.Single(new TasteDA().GetTasteMaterial(1));
                Assert.Equal(7, seasoning.SeasoningId);
                Assert.Equal("盐", seasoning.SeasoningName);
                // Seasoning weight is stored and read as text, unit included.
                Assert.Equal("2.5g", seasoning.SeasoningWeight);
                Assert.Empty(new TasteDA().GetTasteMaterial(2));

                Collection<RecipleFood> foods = new FoodDA().GetFoodByRecipleId(1);
                Assert.Equal(new[] { "鸡蛋", "番茄" }, foods.OrderBy(f => f.FoodId).Select(f => f.FoodName));
                RecipleFood egg = foods.Single(f => f.FoodId == 1);
                Assert.Equal(100.5, egg.Weight);
                // Egg's MaterialType 2 in the seed reads back as FU_MATERIAL.
                Assert.Equal(MaterialType.FU_MATERIAL, egg.MaterialType);

                RecipleDisease disease = Assert.Single(new DiseaseDA().GetFitDiseaseByRecipleId(1));
                Assert.Equal("高血压", disease.DiseaseName);
                Assert.False(disease.CanEat);
                // Recipe 2's only disease row is the fit mark for disease 1.
                Assert.True(Assert.Single(new DiseaseDA().GetFitDiseaseByRecipleId(2)).CanEat);
            }
        }

        [Fact]
        public void FoodNamesAreSuggestedByPartAndDiseasesListedInIdOrder()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(Reciples);

                // Food names match on any part of the name. Both foods containing the searched
                // character come back in id order.
                Assert.Equal(new[] { "鸡蛋", "鸡肉" }, new FoodManager().GetFoodByName("鸡").Select(f => f.FoodName));
                Assert.Empty(new FoodManager().GetFoodByName("牛"));
                // Inserted as 2 then 1, yet listed as 1, 2, so the list is ordered by id.
                Assert.Equal(new[] { 1, 2 }, new DiseaseManager().GetAllDisease().Select(d => d.DiseaseId));
                Assert.Equal("糖尿病", new DiseaseManager().GetAllDisease()[0].DiseaseName);
            }
        }
    }
}
