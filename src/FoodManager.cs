/*
 * Food lookups that create a new FoodDA on every call and return its collection unchanged.
 */
using System.Collections.ObjectModel;

namespace RecipleModule {
    public class FoodManager {
        public System.Collections.ObjectModel.Collection<Food> GetAllFood() {
            FoodDA foodDA = new FoodDA();
            return foodDA.GetAllFood();
        }
        public System.Collections.ObjectModel.Collection<Food> GetFoodByName(string foodName) {
            FoodDA foodDA = new FoodDA();
            return foodDA.GetFoodByName(foodName);
        }
    }
}
