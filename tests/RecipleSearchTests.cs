using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace RecipleModule.Tests
{
    public class RecipleSearchTests
    {
        [Fact]
        public void GetRecipesFindsThoseWithTheFoodNamedInIdOrder()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(@"
                    insert into Reciple(RecipleId, RecipleName, PicturePath) values(1, '番茄炒蛋', '\Data\CPP\1.HY');
                    insert into Reciple(RecipleId, RecipleName, PicturePath) values(2, '清炒白菜', '\Data\CPP\2.HY');
                    insert into Reciple(RecipleId, RecipleName, PicturePath) values(3, '鸡蛋汤', '\Data\CPP\3.HY');
                    insert into Food(FoodId, FoodName) values(1, '鸡蛋');
                    insert into Food(FoodId, FoodName) values(2, '白菜');
                    insert into Reciple_Food(RecipleId, FoodId, Weight) values(3, 1, 50);
                    insert into Reciple_Food(RecipleId, FoodId, Weight) values(1, 1, 100);
                    insert into Reciple_Food(RecipleId, FoodId, Weight) values(2, 2, 300);");
                RecipleQuery query = new RecipleQuery();
                query.FoodName = "鸡蛋";

                Collection<Reciple> reciples = new RecipleDA().GetReciples(query);

                Assert.Equal(new[] { 1, 3 }, reciples.Select(r => r.RecipleId));
                Assert.Equal("番茄炒蛋", reciples[0].RecipleName);
                Assert.Equal(@"\Data\CPP\1.HY", reciples[0].PicturePath);
            }
        }
    }
}
