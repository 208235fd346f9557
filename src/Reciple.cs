/*
 * Recipe data objects for WPF binding. Reciple holds a recipe's fields, and some of its setters
 * raise PropertyChanged so bound views refresh when those values change. Other setters, such as
 * the alias, effect, steps, the collections, the weight and the multiply flag, change silently.
 * Staple extends Reciple with three more plain values that have no change notification.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 菜谱基本信息
    /// </summary>
    public class Reciple:INotifyPropertyChanged
    {
        #region 菜谱基本信息

        private int recipleId;

        public int RecipleId
        {
            get { return recipleId; }
            set 
            { 
                recipleId = value;
                this.OnPropertyChanged("RecipleId");

            }
        }
        private string recipleName;

        public string RecipleName
        {
            get { return recipleName; }
            set
            {
                recipleName = value;
                this.OnPropertyChanged("RecipleName");
            }
        }

        private string picturePath;

        public string PicturePath
        {
            get { return picturePath; }
            set 
            { 
                picturePath = value;
                this.OnPropertyChanged("PicturePath");
            }
        }

        /// <summary>
        /// This image is stored separately from PicturePath, and setting one does not update the
        /// other.
        /// </summary>
        private BitmapImage recipleImage;

        public BitmapImage RecipleImage
        {
            get { return recipleImage; }
            set 
            { 
                recipleImage = value;
                this.OnPropertyChanged("RecipleImage");
            }
        }

        private string recipleAlias;

        /// <summary>
        /// There is no notification here or for Effect and MakeSteps, so a bound view does not show
        /// a later change until something else refreshes it.
        /// </summary>
        public string RecipleAlias
        {
            get { return recipleAlias; }
            set { recipleAlias = value; }
        }

        private string effect;

        public string Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        private string makeSteps;

        public string MakeSteps
        {
            get { return makeSteps; }
            set { makeSteps = value; }
        }

        private double energy;

        public double Energy
        {
            get { return energy; }
            set 
            { 
                energy = value;
                this.OnPropertyChanged("Energy");
            }
        }
        private bool isMeat;

        public bool IsMeat
        {
            get { return isMeat; }
            set 
            { 
                isMeat = value;
                this.OnPropertyChanged("IsMeat");
            }
        }

        private bool isSoup;

        public bool IsSoup
        {
            get { return isSoup; }
            set 
            { 
                isSoup = value;
                this.OnPropertyChanged("IsSoup");
            }
        }

        private bool isHomeCook;

        public bool IsHomeCook
        {
            get { return isHomeCook; }
            set 
            { 
                isHomeCook = value;
                this.OnPropertyChanged("IsHomeCook");
            }
        }


        private RecipleTimeType recipleTime;

        /// <summary>
        /// This can hold several meal-time bits at once, such as the BREAKFAST, LUNCH and SUPPER
        /// combination that the query window builds with OR.
        /// </summary>
        public RecipleTimeType RecipleTime
        {
            get { return recipleTime; }
            set 
            {
                recipleTime = value;
                this.OnPropertyChanged("RecipleTime");
            }
        }

        private Collection<RecipleDisease> disease;

        /// <summary>
        /// This is a plain Collection, so adding or removing entries raises nothing.
        /// DiseaseToString reads this type to build its list of names.
        /// </summary>
        public Collection<RecipleDisease> Disease
        {
            get { return disease; }
            set { disease = value; }
        }
        private Collection<RecipleFood> foods;

        public Collection<RecipleFood> Foods
        {
            get { return foods; }
            set { foods = value; }
        }

         private CommentLevel commentLevel;

        public CommentLevel CommentLevel
        {
            get { return commentLevel; }
            set 
            { 
                commentLevel = value;
                this.OnPropertyChanged("CommentLevel");
            }
        }
        private Collection<SeasoningMaterial> tasteMeterail;

        public Collection<SeasoningMaterial> TasteMeterail
        {
            get { return tasteMeterail; }
            set { tasteMeterail = value; }
        }

        private bool isNeedMultiplyFamilyCount;

        public bool IsNeedMultiplyFamilyCount
        {
            get { return isNeedMultiplyFamilyCount; }
            set { isNeedMultiplyFamilyCount = value; }
        }
        private int weight;

        public int Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        #endregion

        #region 实现绑定功能

        public event PropertyChangedEventHandler PropertyChanged;
        

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Because the method is protected
        /// and virtual, a subclass can override it to act on every notification.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged!=null)
            {
                this.PropertyChanged(this,e);
            }
        }

        /// <summary>
        /// Each setter passes its own name as a literal, so renaming a property without updating
        /// its string stops bindings from refreshing. A null or empty name raises nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

	
        #endregion
    }

    /// <summary>
    /// 主食菜谱基本信息
    /// </summary>
    public class Staple : Reciple
    {
        #region 推荐时需要的主食信息

        /// <summary>
        /// Staple inherits the notification mechanism, but none of its own three setters raise
        /// PropertyChanged.
        /// </summary>
        private bool needDish;

        public bool NeedDish
        {
            get { return needDish; }
            set { needDish = value; }
        }

        private StapleKind kind;

        public StapleKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        private int rate;

        public int Rate
        {
            get { return rate; }
            set { rate = value; }
        }
        #endregion
    }
}
