/*
 * Declares small shared types: event args carrying a text value, an observable collection of
 * CheckItem, and event args carrying a navigation status.
 */
using System;

namespace RecipleModule
{

    public class TextValueChangeEventArgs : EventArgs
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    public class CheckItemCollection : System.Collections.ObjectModel.ObservableCollection<CheckItem>
    {
        public CheckItemCollection()
            : base()
        {

        }
    }

    public class ButtonClickEventArgs : EventArgs
    {
        private RecipleNavigationStatus currentRecipleNavigationStatus;

        /// <summary>
        /// Internal, so code outside this assembly cannot read or set the status.
        /// </summary>
        internal RecipleNavigationStatus CurrentRecipleNavigationStatus
        {
            get { return currentRecipleNavigationStatus; }
            set { currentRecipleNavigationStatus = value; }
        }
    }
}
