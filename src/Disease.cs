/*
 * A disease as an id and a name, as DiseaseDA reads it and as a family member's Diseases
 * collection holds it.
 */
namespace RecipleModule
{
    /// <summary>
    /// 疾病
    /// </summary>
    public class Disease
    {
        private int diseaseId;

        public int DiseaseId
        {
            get { return diseaseId; }
            set { diseaseId = value; }
        }

        private string diseaseName;

        public string DiseaseName
        {
            get { return diseaseName; }
            set { diseaseName = value; }
        }
    }
}
