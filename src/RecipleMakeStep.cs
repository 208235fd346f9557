/*
 * Holds one cooking step: its text, picture, image path and step id. Each is a plain property over
 * a private field, with no checks and no change notification.
 */
using System;
using System.Windows.Media.Imaging;

namespace RecipleModule
{
    public class RecipleMakeStep
    {
        public String Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// Picture and ImagePath are set independently, and nothing here loads the image from the
        /// path.
        /// </summary>
        public BitmapImage Picture
        {
            get
            {
                return picture;
            }
            set
            {
                picture = value;
            }
        }

        public String ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
            }
        }

        /// <summary>
        /// StepId is stored as given, and this class enforces neither order nor uniqueness.
        /// </summary>
        public int StepId
        {
            get
            {
                return stepId;
            }
            set
            {
                stepId = value;
            }
        }

        #region 成员
        private String content;
        private BitmapImage picture;
        private String imagePath;
        private int stepId;
        #endregion
    }
}
