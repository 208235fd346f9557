/*
 * Holds four service address strings, each exposed as a read/write property over its own private
 * field and marked DataMember; the setters store whatever they are given, null included, with no
 * checks.
 */
using System.Runtime.Serialization;

namespace DataEntity
{
    public class Address
    {
        /// <summary>
        /// Each backing field starts null and changes only through its property setter.
        /// </summary>
        private string adsServiceAddress;

        private string recipleServiceAddress;

        private string foodServiceAddress;

        private string configureServiceAddress;

        [DataMember]
        public string AdsServiceAddress
        {
            get { return adsServiceAddress; }
            set { adsServiceAddress = value; }
        }

        [DataMember]
        public string RecipleServiceAddress
        {
            get { return recipleServiceAddress; }
            set { recipleServiceAddress = value; }
        }

        [DataMember]
        public string FoodServiceAddress
        {
            get { return foodServiceAddress; }
            set { foodServiceAddress = value; }
        }

        [DataMember]
        public string ConfigureServiceAddress
        {
            get { return configureServiceAddress; }
            set { configureServiceAddress = value; }
        }

    }
}
