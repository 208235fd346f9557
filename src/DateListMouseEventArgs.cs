/*
 * Event arguments that carry a single DateTime, which is DateTime.MinValue until set.
 */
using System;

namespace RecipleModule
{
    public class DateListMouseEventArgs:EventArgs
    {
        DateTime dateTime;

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }
    }
}
