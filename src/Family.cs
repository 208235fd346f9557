using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 家庭成员
    /// </summary>
    public class Family
    {
        #region 家庭成员信息

        private int familyId;

        public int FamilyId
        {
            get { return familyId; }
            set { familyId = value; }
        }

        private string nickName;

        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        private int age;

        public int Age
        {
            get { return age; }
            set { age = value; }
        }

        private SEX sex;

        public SEX Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        private Labor labor;

        public Labor Labor
        {
            get { return labor; }
            set { labor = value; }
        }

        private double weigth;

        /// <summary>
        /// Body weight in kilograms.
        /// </summary>
        public double Weigth
        {
            get { return weigth; }
            set { weigth = value; }
        }

        private StapleKind stapleKind;

        public StapleKind StapleKind
        {
            get { return stapleKind; }
            set { stapleKind = value; }
        }

        private Collection<Disease> diseases;

        public Collection<Disease> Diseases
        {
            get { return diseases; }
            set { diseases = value; }
        }

        #endregion

        /// <summary>
        /// 每天需要的热量（千卡）
        /// Body weight times the kilocalories one kilogram needs a day at this labor level: 30
        /// for light, 35 for middle and 40 for high labor. For example, 60 kg at middle labor
        /// needs 2100 kcal.
        /// </summary>
        public double GetNeedEnergy()
        {
            double energyPerKilogram = 30;
            switch (labor)
            {
                case Labor.Middle_Labor:
                    energyPerKilogram = 35;
                    break;
                case Labor.High_Labor:
                    energyPerKilogram = 40;
                    break;
            }
            return weigth * energyPerKilogram;
        }
    }
}
