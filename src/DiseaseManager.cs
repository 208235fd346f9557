/*
 * Returns every disease by creating a new DiseaseDA on each call and passing its collection
 * straight through.
 */
using System.Collections.ObjectModel;

namespace RecipleModule
{
    public class DiseaseManager
    {
        /// <summary>
        /// 获取所有的病，并返回。
        /// </summary>
        /// <returns></returns>
        public Collection<Disease> GetAllDisease()
        {
            DiseaseDA da = new DiseaseDA();
            return da.GetAllDisease();
        }
    }
}
