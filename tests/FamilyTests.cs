/*
 * Tests FamilyManager's storage of family members with their disease links, and the energy need
 * that Family.GetNeedEnergy derives from body weight and labor level. The first test seeds
 * diseases, adds two members, reads them back, then deletes one.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace RecipleModule.Tests
{
    public class FamilyTests
    {
        [Fact]
        public void MemberIsAddedWithDiseasesListedAndDeleted()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Execute(@"
                    insert into Disease(DiseaseId, DiseaseName) values(1, '糖尿病');
                    insert into Disease(DiseaseId, DiseaseName) values(2, '高血压');
                    insert into Disease(DiseaseId, DiseaseName) values(3, '痛风');");
                FamilyManager manager = new FamilyManager();
                Family father = new Family();
                father.NickName = "爸爸";
                father.Age = 45;
                father.Sex = SEX.Man;
                father.Labor = Labor.High_Labor;
                father.Weigth = 70.5;
                father.StapleKind = StapleKind.Flour;
                // Only the disease ids are given. The names asserted later must come from the
                // Disease table when the member is read.
                father.Diseases = new Collection<Disease> { new Disease { DiseaseId = 1 }, new Disease { DiseaseId = 3 } };
                Family mother = new Family();
                mother.NickName = "妈妈";
                mother.Age = 40;
                mother.Sex = SEX.Woman;
                mother.Labor = Labor.Light_Labor;
                mother.Weigth = 50;
                mother.StapleKind = StapleKind.Rice;

                // AddFamily has to set FamilyId on the object it is passed, because the lookups
                // below use father.FamilyId.
                manager.AddFamily(father);
                manager.AddFamily(mother);

                Collection<Family> families = manager.GetFamily();
                Assert.Equal(2, families.Count);
                Family read = families.Single(f => f.FamilyId == father.FamilyId);
                Assert.Equal("爸爸", read.NickName);
                Assert.Equal(45, read.Age);
                Assert.Equal(SEX.Man, read.Sex);
                Assert.Equal(Labor.High_Labor, read.Labor);
                Assert.Equal(70.5, read.Weigth);
                Assert.Equal(StapleKind.Flour, read.StapleKind);
                Assert.Equal(new[] { "糖尿病", "痛风" }, read.Diseases.OrderBy(d => d.DiseaseId).Select(d => d.DiseaseName));
                // Mother was added with no diseases and must read back with an empty collection,
                // since Assert.Empty fails on null.
                Assert.Empty(families.Single(f => f.FamilyId == mother.FamilyId).Diseases);

                manager.DeleteFamilyById(father.FamilyId);

                Assert.Equal(mother.FamilyId, Assert.Single(manager.GetFamily()).FamilyId);
                // Deleting a member also removes its Family_Disease links.
                Assert.Empty(new FamilyDA().GetFamilyDisease(father.FamilyId));
            }
        }

        [Fact]
        public void NeedEnergyIsBodyWeightTimesTheLaborRate()
        {
            // For 60 kg the rate per kilogram is 30 for light labor (1800), 35 for middle (2100)
            // and 40 for high (2400).
            Family member = new Family();
            member.Weigth = 60;
            member.Labor = Labor.Light_Labor;
            Assert.Equal(1800, member.GetNeedEnergy());
            member.Labor = Labor.Middle_Labor;
            Assert.Equal(2100, member.GetNeedEnergy());
            member.Labor = Labor.High_Labor;
            Assert.Equal(2400, member.GetNeedEnergy());
        }
    }
}
