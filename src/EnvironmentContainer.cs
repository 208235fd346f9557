/*
 * Holds the application's fixed data file paths and a set of process-wide values: the startup
 * path, the picture and advertisement directories, and the default images. The constants are
 * relative paths under a Data folder. The static properties are plain get/set wrappers with no
 * checks. Each value is null until some caller assigns it, and any later assignment replaces it
 * for every reader in the process.
 */
using System.Windows.Media.Imaging;
using System.Windows;

namespace RecipleModule
{
    public class EnvironmentContainer
    {
        #region Constant Fields
        /// <summary>
        /// These paths start with a backslash, so they join by plain concatenation to a directory
        /// that has no trailing separator; Path.Combine would treat them as rooted and return them
        /// without the directory.
        /// </summary>
        public const string DataBaseName = "\\Data\\Info.HY"; 
        public const string DefualtRecipleImagePath = "\\Data\\SYS\\DefaultReciple.HY";
        public const string DefualtFoodImagePath = "\\Data\\SYS\\DefaultFood.HY";
        public const string DefualtSeasoningImagePath = "\\Data\\SYS\\DefaultSeasoning.HY";
        public const string DefualtMakeStepImagePath = "\\Data\\SYS\\DefaultMakeStep.HY";
        /// <summary>
        /// This is the same extension that each default image path above ends with.
        /// </summary>
        public const string ImageExtention = ".HY";
        public const string FoodWeightScale = "克";  
        #endregion

        #region Static fields
        private static string startupPath;
        private static string reciplePictureDirectory;
        private static string foodPictureDirectory;
        private static string tastePictureDirectory;
        private static string advertisementDirectory;

        /// <summary>
        /// Each BitmapImage here is one object shared by every reader of these properties; nothing
        /// in this class loads them from the default image paths above.
        /// </summary>
        private static BitmapImage defaultRecipleImage;
        private static BitmapImage defaultFoodImage;
        private static BitmapImage defaultSeasoningImage;  
        #endregion

        #region Public POs
        public static string StartupPath
        {
            get { return startupPath; }
            set { startupPath = value; }
        }

        public static string ReciplePictureDirectory
        {
            get { return reciplePictureDirectory; }
            set { reciplePictureDirectory = value; }
        }

        public static string FoodPictureDirectory
        {
            get { return foodPictureDirectory; }
            set { foodPictureDirectory = value; }
        }

        public static string TastePictureDirectory
        {
            get { return tastePictureDirectory; }
            set { tastePictureDirectory = value; }
        }

        public static string AdvertisementDirectory
        {
            get { return advertisementDirectory; }
            set { advertisementDirectory = value; }
        }

        public static BitmapImage DefaultRecipleImage 
        {
            get { return defaultRecipleImage; }
            set { defaultRecipleImage = value; }
        }

        public static BitmapImage DefaultFoodImage 
        {
            get { return defaultFoodImage; }
            set { defaultFoodImage = value; }
        }

        public static BitmapImage DefaultSeasoningImage 
        {
            get { return defaultSeasoningImage; }
            set { defaultSeasoningImage = value; }
        }  
        #endregion
    }
}
