/*
 * Observable list of PictureItem objects that raises CollectionChanged when items are added,
 * removed or reset.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace RecipleModule
{
    public class PictureItemCollection : ObservableCollection<PictureItem>
    {
        public PictureItemCollection()
        {

        }
    }
}
