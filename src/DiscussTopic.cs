/*
 * A plain data holder for one discussion topic: its title, city, submit time, poster's name and a
 * color. None of its properties notify, so changes made after binding are not shown.
 */
using System;

namespace RecipleModule
{
    /// <summary>
    /// 讨论话题
    /// </summary>
    public class DiscussTopic
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string city;

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        /// <summary>
        /// Kept exactly as given; no time zone conversion is made here.
        /// </summary>
        private DateTime submitTime;

        public DateTime SubmitTime
        {
            get { return submitTime; }
            set { submitTime = value; }
        }

        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private ColorEnum color;

        public ColorEnum Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// RecordList shows each topic through a plain {Binding}, so the title is its text.
        /// </summary>
        public override string ToString()
        {
            // Returns null while no title has been set.
            return title;
        }
    }
}
