/*
 * Plain data holder for one food's id and name, filled from the Food table by FoodDA; nothing is
 * validated.
 */
namespace RecipleModule
{
    /// <summary>
    /// 食物
    /// </summary>
    public class Food
    {
        private int foodId;

        public int FoodId
        {
            get { return foodId; }
            set { foodId = value; }
        }

        private string foodName;

        public string FoodName
        {
            get { return foodName; }
            set { foodName = value; }
        }
    }
}
