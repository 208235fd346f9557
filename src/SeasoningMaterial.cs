/*
 * Plain data holder for one seasoning, of the kind Reciple lists in TasteMeterail: an id, a name
 * and a weight. The weight is kept as a string, so nothing here checks or parses it as a number.
 */
namespace RecipleModule
{
    public class SeasoningMaterial
    {
        #region 调味品信息

        private int seasoningId;

        public int SeasoningId
        {
            get { return seasoningId; }
            set { seasoningId = value; }
        }
        private string seasoningName;

        public string SeasoningName
        {
            get { return seasoningName; }
            set { seasoningName = value; }
        }
        private string seasoningWeight;

        public string SeasoningWeight
        {
            get { return seasoningWeight; }
            set { seasoningWeight = value; }
        }

        #endregion
    }
}
