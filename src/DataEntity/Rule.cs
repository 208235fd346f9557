using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace DataEntity
{
    /// <summary>
    /// 系统推荐规则
    /// </summary>
    public class Rule
    {
        private Collection<RecipleCountRule> coutRule;

        /// <summary>
        /// How many dishes a meal gets, by family size.
        /// </summary>
        [DataMember]
        public Collection<RecipleCountRule> CoutRule
        {
            get { return coutRule; }
            set { coutRule = value; }
        }

        private int fit;

        /// <summary>
        /// The percent chance that a dish is drawn from those that fit the family's diseases.
        /// </summary>
        [DataMember]
        public int Fit
        {
            get { return fit; }
            set { fit = value; }
        }
    }

    /// <summary>
    /// 菜数规则：一家几口人时，一餐几个菜
    /// </summary>
    public class RecipleCountRule
    {
        private int familyNumber;

        [DataMember]
        public int FamilyNumber
        {
            get { return familyNumber; }
            set { familyNumber = value; }
        }

        private int countOfSupper;

        [DataMember]
        public int CountOfSupper
        {
            get { return countOfSupper; }
            set { countOfSupper = value; }
        }
    }
}
