/*
 * Pairs a disease name with a flag for whether someone with that disease may eat the recipe; both
 * are plain properties with no checks.
 */
namespace RecipleModule
{
    /// <summary>
    /// 菜谱与疾病的关系：患该病的人能否吃这道菜
    /// </summary>
    public class RecipleDisease
    {
        private string diseaseName;

        public string DiseaseName
        {
            get { return diseaseName; }
            set { diseaseName = value; }
        }

        private bool canEat;

        public bool CanEat
        {
            get { return canEat; }
            set { canEat = value; }
        }
    }
}
