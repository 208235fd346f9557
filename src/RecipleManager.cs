/*
 * Combines the recipe, food, disease and seasoning data access classes into recipe queries that
 * come back with their pictures loaded. A list query fetches the recipes and then gives each one
 * an image read from disk, or the shared default image. A full lookup does the same for one
 * recipe, then fills its seasonings, foods and diseases with three further queries, each run by
 * its own data access object.
 */
using System.Data.OleDb;
using System.Collections.ObjectModel;
using System.IO;

namespace RecipleModule
{
    public class RecipleManager
    {
        #region 成员变量定义
        private RecipleDA recipleDA;
        private FoodDA foodDA;
        private DiseaseDA diseaseDA;
        private TasteDA tasteDA;
        #endregion

        public RecipleManager()
        {
            this.recipleDA = new RecipleDA();
            this.foodDA = new FoodDA();
            this.diseaseDA = new DiseaseDA();
            this.tasteDA = new TasteDA();
        }

        /// <summary>
        /// 根据相应条件查询菜谱
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>符合条件的菜谱列表</returns>
        public Collection<Reciple> GetReciples(RecipleQuery condition)
        {
            // Images are set in place on the returned collection, so the caller gets the recipes
            // with RecipleImage already filled.
            Collection<Reciple> reciples = recipleDA.GetReciples(condition);
            LoadRecipleImages(reciples);
            return reciples;
        }

        /// <summary>
        /// Also used for the recommended recipes, so every list shows its pictures the same way.
        /// </summary>
        public static void LoadRecipleImages(Collection<Reciple> reciples)
        {
            // The picture path is appended to the startup path with no separator inserted, so the
            // stored path must supply its own. A missing file gets the shared default image. A
            // file that fails to decode still gets whatever LoadImage returns after showing its
            // message box.
            CFile cfile = new CFile();
            //读取相应菜谱图像信息
            foreach (Reciple reciple in reciples)
            {
                if (File.Exists(EnvironmentContainer.StartupPath + reciple.PicturePath))
                {
                    reciple.RecipleImage = cfile.LoadImage(EnvironmentContainer.StartupPath + reciple.PicturePath);
                }
                else
                {
                    reciple.RecipleImage = EnvironmentContainer.DefaultRecipleImage;
                }
            }
        }

        /// <summary>
        /// 根据id查询菜谱的详细信息
        /// </summary>
        /// <param name="recipleId">菜谱的Id编号</param>
        /// <returns>返回所查询的菜谱</returns>
        public Reciple GetRecipleFull(int recipleId)
        {
            CFile cfile = new CFile();
            Reciple reciple = recipleDA.GetRecipleById(recipleId);
            // No stored recipe has this id.
            if (reciple == null)
            {
                return null;
            }

            //读取相应菜谱图像信息
            if (File.Exists(EnvironmentContainer.StartupPath + reciple.PicturePath))
            {
                reciple.RecipleImage = cfile.LoadImage(EnvironmentContainer.StartupPath + reciple.PicturePath);
            }
            else
            {
                reciple.RecipleImage = EnvironmentContainer.DefaultRecipleImage;
            }
            // These three queries run only once the recipe is known to exist, so an unknown id
            // costs a single query.
            reciple.TasteMeterail = tasteDA.GetTasteMaterial(recipleId);
            reciple.Foods = foodDA.GetFoodByRecipleId(recipleId);
            reciple.Disease = diseaseDA.GetFitDiseaseByRecipleId(recipleId);

            return reciple;
        }

    }
}
