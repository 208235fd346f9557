/*
 * Reads and writes family records through FamilyDA, creating a new FamilyDA for each call.
 * GetFamily fills each family's Diseases with one extra query per family, so n families cost n + 1
 * queries. Add and delete pass straight through to FamilyDA.
 */
using System.Collections.ObjectModel;
using DataEntity;
using DataAccessObject;

namespace RecipleModule
{
    public class FamilyManager
    {
        public Collection<Family> GetFamily()
        {
            FamilyDA da = new FamilyDA();
            Collection<Family> families = da.GetFamily();
            // A null or empty result is returned as it came, with no disease lookups.
            if (null != families && families.Count > 0)
            {
                foreach (Family f in families)
                {
                    f.Diseases = da.GetFamilyDisease(f.FamilyId);
                }
            }
            return families;
        }

        public void AddFamily(Family family)
        {
            FamilyDA da = new FamilyDA();
            da.AddFamily(family);
        }

        public void DeleteFamilyById(int familyId)
        {
            FamilyDA da = new FamilyDA();
            da.DeleteFamilyById(familyId);
        }
    }
}
