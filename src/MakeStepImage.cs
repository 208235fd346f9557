/*
 * Serves one process-wide instance that lazily loads ten default make-step images from the
 * application's Data\SYS folder. Instance creates the object under a static lock with a double
 * null check. On first read, each DefaultMakeStepImageN property loads its own image through the
 * shared CFile and caches it in its field. All ten properties share one instance lock, so two
 * threads loading different images wait on each other. Reads after a successful load skip the lock
 * entirely.
 */
using System.Windows.Media.Imaging;

namespace RecipleModule
{
    /// <summary>
    /// 制作步骤的单例
    /// </summary>
    public class MakeStepImage
    {
        /// <summary>
        /// Static lock used only while creating the single instance, never for the image loads.
        /// </summary>
        private static object lockObject = new object();
        private static MakeStepImage instance;

        /// <summary>
        /// One CFile, created in the constructor, serves all ten image loads.
        /// </summary>
        private CFile file;
        /// <summary>
        /// Each image field stays null until its property is first read and the load succeeds.
        /// Nothing resets it, so a loaded image is kept for the life of the instance.
        /// </summary>
        private BitmapImage defaultMakeStepImage1;
        private BitmapImage defaultMakeStepImage2;
        private BitmapImage defaultMakeStepImage3;
        private BitmapImage defaultMakeStepImage4;
        private BitmapImage defaultMakeStepImage5;
        private BitmapImage defaultMakeStepImage6;
        private BitmapImage defaultMakeStepImage7;
        private BitmapImage defaultMakeStepImage8;
        private BitmapImage defaultMakeStepImage9;
        private BitmapImage defaultMakeStepImage10;

        /// <summary>
        /// Shared by all ten image properties, so only one image load runs at a time across all of
        /// them.
        /// </summary>
        private object lockObjectMakeStepImage = new object();

        #region 构造函数

        /// <summary>
        /// Private so that Instance is the only way to obtain an object.
        /// </summary>
        private MakeStepImage()
        {
            this.file = new CFile();
        }

        #endregion

        /// <summary>
        /// 获取制作步骤图片的单例
        /// </summary>
        public static MakeStepImage Instance
        {
            get
            {
                // Fast path: once the instance exists, readers return it without taking the lock.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        // Checked again inside the lock because a second thread may pass the outer
                        // check while the first is still creating the instance.
                        if (instance == null)
                        {
                            instance = new MakeStepImage();
                        }
                    }
                }

                return instance;
            }
        }

        #region 默认图片的属性

        public BitmapImage DefaultMakeStepImage1
        {
            get
            {
                if (this.defaultMakeStepImage1 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        // Rechecked under the lock so two threads reading at the same moment load
                        // the file only once.
                        if (this.defaultMakeStepImage1 == null)
                        {
                            // With StartupPath C:\App the path becomes
                            // C:\App\Data\SYS\DefaultMakeStep1.HY. If LoadImage returns null, the
                            // field stays null and the next read tries the file again. An
                            // exception leaves the field null and passes out of the getter.
                            this.defaultMakeStepImage1 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep1.HY");
                        }
                    }
                }

                return defaultMakeStepImage1;
            }
        }

        /// <summary>
        /// Same lazy, locked load as DefaultMakeStepImage1, reading DefaultMakeStep2.HY instead.
        /// </summary>
        public BitmapImage DefaultMakeStepImage2
        {
            get
            {
                if (this.defaultMakeStepImage2 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage2 == null)
                        {
                            this.defaultMakeStepImage2 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep2.HY");
                        }
                    }
                }

                return defaultMakeStepImage2;
            }
        }

        /// <summary>
        /// Same pattern again, reading DefaultMakeStep3.HY under the shared image lock.
        /// </summary>
        public BitmapImage DefaultMakeStepImage3
        {
            get
            {
                if (this.defaultMakeStepImage3 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage3 == null)
                        {
                            this.defaultMakeStepImage3 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep3.HY");
                        }
                    }
                }

                return defaultMakeStepImage3;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep4.HY; a null result is retried on the next read.
        /// </summary>
        public BitmapImage DefaultMakeStepImage4
        {
            get
            {
                if (this.defaultMakeStepImage4 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage4 == null)
                        {
                            this.defaultMakeStepImage4 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep4.HY");
                        }
                    }
                }

                return defaultMakeStepImage4;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep5.HY from the Data\SYS folder.
        /// </summary>
        public BitmapImage DefaultMakeStepImage5
        {
            get
            {
                if (this.defaultMakeStepImage5 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage5 == null)
                        {
                            this.defaultMakeStepImage5 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep5.HY");
                        }
                    }
                }

                return defaultMakeStepImage5;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep6.HY under the shared image lock.
        /// </summary>
        public BitmapImage DefaultMakeStepImage6
        {
            get
            {
                if (this.defaultMakeStepImage6 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage6 == null)
                        {
                            this.defaultMakeStepImage6 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep6.HY");
                        }
                    }
                }

                return defaultMakeStepImage6;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep7.HY; a null result is retried on the next read.
        /// </summary>
        public BitmapImage DefaultMakeStepImage7
        {
            get
            {
                if (this.defaultMakeStepImage7 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage7 == null)
                        {
                            this.defaultMakeStepImage7 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep7.HY");
                        }
                    }
                }

                return defaultMakeStepImage7;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep8.HY from the Data\SYS folder.
        /// </summary>
        public BitmapImage DefaultMakeStepImage8
        {
            get
            {
                if (this.defaultMakeStepImage8 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage8 == null)
                        {
                            this.defaultMakeStepImage8 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep8.HY");
                        }
                    }
                }

                return defaultMakeStepImage8;
            }
        }

        /// <summary>
        /// Same pattern, reading DefaultMakeStep9.HY under the shared image lock.
        /// </summary>
        public BitmapImage DefaultMakeStepImage9
        {
            get
            {
                if (this.defaultMakeStepImage9 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage9 == null)
                        {
                            this.defaultMakeStepImage9 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep9.HY");
                        }
                    }
                }

                return defaultMakeStepImage9;
            }
        }

        /// <summary>
        /// Last of the ten, reading DefaultMakeStep10.HY the same way.
        /// </summary>
        public BitmapImage DefaultMakeStepImage10
        {
            get
            {
                if (this.defaultMakeStepImage10 == null)
                {
                    lock (this.lockObjectMakeStepImage)
                    {
                        if (this.defaultMakeStepImage10 == null)
                        {
                            this.defaultMakeStepImage10 = this.file.LoadImage(EnvironmentContainer.StartupPath + "\\Data\\SYS\\DefaultMakeStep10.HY");
                        }
                    }
                }

                return defaultMakeStepImage10;
            }
        }

        #endregion
    }
}
