/*
 * Event data carrying the Reciple chosen by a double-click on a recipe list. The constructor sets
 * it, and the property also lets handlers replace it.
 */
using System;

namespace RecipleModule
{
    public class RecipleListDoubleClickEventArgs : EventArgs
    {
        public RecipleListDoubleClickEventArgs(Reciple recipleSelected)
        {
            this.recipleSelected = recipleSelected;
        }
        private Reciple recipleSelected;

        public Reciple RecipleSelected
        {
            get { return recipleSelected; }
            set { recipleSelected = value; }
        }
    }
}
