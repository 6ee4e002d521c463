/*
 * Checks WSGroups, a list of multi-field groups such as names and organizations, addressed by seq
 * and capped unless built with -1. It covers merge that skips duplicates, Update, Finial and
 * card-side removal. Name text follows the global full-name order and whether the name is in Asian
 * script. The test that sets unAsiaFullNameArray therefore changes the shared storage.
 */
using System.Collections.Generic;
using Xunit;

namespace MiriVio.Tests
{
    public class GroupsTests
    {
        readonly XGlobalStorage m_xgs = Setup.Global();

        static WSNameGroup NameGroup(string strFirst, string strLast)
        {
            WSNameGroup ng = new WSNameGroup();
            ng.FirstName = strFirst;
            ng.LastName = strLast;
            return ng;
        }

        [Fact]
        public void NamesByFieldIdAndFullNames()
        {
            WSGroups<WSNameGroup> names = new WSGroups<WSNameGroup>(-1);
            WSField first = new WSField(WCFieldCateID.First_Name, 1, "Taro");
            WSField last = new WSField(WCFieldCateID.Last_Name, 1, "Yamada");
            // Fields with seq 1 land in one group created for that seq, and seq 0 finds nothing.
            Assert.True(names.SetField(ref first));
            Assert.True(names.SetField(ref last));
            Assert.Equal(1, names.Count);
            Assert.Equal("Yamada", names.GetField(WSField.GetFieldID(WCFieldCateID.Last_Name, 1)).ToString());
            Assert.Null(names.GetField(WSField.GetFieldID(WCFieldCateID.Last_Name, 0)));

            WSNameGroup ng = names[0];
            // Name uses the default first-last order for Latin names, and ToText numbers the group
            // by seq plus one.
            Assert.Equal("Taro Yamada", ng.Name);
            Assert.Equal("Yamada Taro", ng.GetFullName(false, XGlobalStorage.NAME_ARRAY.NA_LF));
            Assert.Equal("Name 2: Taro Yamada", ng.ToText());

            // Removing a field blanks it, and a second removal returns false. Removing the last
            // filled field drops the whole group.
            Assert.True(names.RemoveField(WSField.GetFieldID(WCFieldCateID.First_Name, 1)));
            Assert.Equal("", ng.FirstName);
            Assert.False(names.RemoveField(WSField.GetFieldID(WCFieldCateID.First_Name, 1)));
            Assert.True(names.RemoveField(WSField.GetFieldID(WCFieldCateID.Last_Name, 1)));
            Assert.Equal(0, names.Count);

            ng = NameGroup("Taro", "Yamada");
            ng.MiddleName = "K";
            // With last-first order the middle name stays between, giving "Yamada K Taro".
            m_xgs.unAsiaFullNameArray = XGlobalStorage.NAME_ARRAY.NA_LF;
            Assert.Equal("Yamada K Taro", ng.Name);
        }

        [Fact]
        public void AsianNamesAndPhonetics()
        {
            // Asian-script names are joined without a space and default to last-first.
            WSNameGroup ng = NameGroup("太郎", "山田");
            Assert.True(ng.IsNameBelongAsia());
            Assert.Equal("山田太郎", ng.Name);
            Assert.Equal("太郎山田", ng.GetFullName(true, XGlobalStorage.NAME_ARRAY.NA_FL));

            ng.FirstNamePhonetic = "たろう";
            ng.LastNamePhonetic = "やまだ";
            // Asian phonetics join last then first with no space and skip an empty part. Latin
            // phonetics join first and last with a space.
            Assert.Equal("やまだたろう", ng.NamePhonetic);
            ng.FirstNamePhonetic = "";
            Assert.Equal("やまだ", ng.NamePhonetic);

            WSNameGroup western = NameGroup("Ann", "Lee");
            western.FirstNamePhonetic = "an";
            western.LastNamePhonetic = "lee";
            Assert.False(western.IsNameBelongAsia());
            Assert.Equal("an lee", western.NamePhonetic);
        }

        [Fact]
        public void OrganizationAndCustomGroups()
        {
            // The cap is 2. ToString gives the company, ToText lists position, department and
            // company, and the list adds CRLF per group.
            WSGroups<WSOrgianGroup> orgs = new WSGroups<WSOrgianGroup>(2);
            WSOrgianGroup og = orgs.GetandInsert(0);
            og.Company = "Acme";
            og.Department = "R&D";
            og.Position = "CTO";
            og.CompanyPhonetic = "akume";
            Assert.Equal("Acme", og.ToString());
            Assert.Equal("akume", og.CompanyPhonetic);
            Assert.Equal("Position: CTO Department: R&D Company: Acme", og.ToText());
            Assert.Equal("Position: CTO Department: R&D Company: Acme\r\n", orgs.ToText());

            WSUserCustomGroup cg = new WSUserCustomGroup();
            cg.Content = "blue";
            // Without a Head the label defaults to "Custom".
            Assert.Equal("Custom: blue", cg.ToText());
            cg.Head = "Colour";
            Assert.Equal("Colour: blue", cg.ToText());
            Assert.Equal("blue", cg.ToString());
        }

        [Fact]
        public void MergeFindsDuplicatesAndReportsWhenFull()
        {
            WSGroups<WSNameGroup> names = new WSGroups<WSNameGroup>(2);
            names.Add(NameGroup("Ann", "Lee"));
            WSGroups<WSNameGroup> other = new WSGroups<WSNameGroup>(-1);
            other.Add(NameGroup("Ann", "Lee"));
            other.Add(NameGroup("Bob", "Ray"));
            other.Add(NameGroup("Cy", "Tam"));
            string strFull = "";
            // Worked case with cap 2: the duplicate Ann Lee is skipped and Bob Ray fills seq 1. Cy
            // Tam no longer fits and is reported in strFull, and a later Add returns -1.
            names.MergeGroup(other, ref strFull);

            Assert.Equal(2, names.Count);
            Assert.True(names.IsFull);
            Assert.Equal("Bob", names[1].FirstName);
            Assert.Equal(1, names[1].GetCurrSeq());
            Assert.Equal("\r\nName: Cy Tam", strFull);
            Assert.Equal(-1, names.Add(NameGroup("Di", "Fox")));
        }

        [Fact]
        public void UpdateFinialAndSides()
        {
            WSGroups<WSNameGroup> names = new WSGroups<WSNameGroup>(-1);
            names.Add(NameGroup("Ann", "Lee"));
            names.Add(NameGroup(" ", ""));
            WSGroups<WSNameGroup> other = new WSGroups<WSNameGroup>(-1);
            WSNameGroup anna = new WSNameGroup();
            anna.FirstName = "Anna";
            other.Add(anna);
            other.Add(NameGroup("Bob", "Ray"));
            other.Add(NameGroup("Cy", "Tam"));
            // Update merges by position. "Anna" replaces the first name while the unset last name
            // keeps Lee, the blank second group becomes Bob Ray, and Cy Tam is added at seq 2. The
            // capped list takes only the first two.
            names.Update(other);
            WSGroups<WSNameGroup> two = new WSGroups<WSNameGroup>(2);
            two.Update(other);

            Assert.Equal(3, names.Count);
            Assert.Equal(2, two.Count);
            Assert.Equal("Anna Lee", names[0].Name);
            Assert.Equal("Bob", names[1].FirstName);
            Assert.Equal(2, names[2].GetCurrSeq());

            names.Remove(2);
            names[1].SetSeq(5);
            names.Add(NameGroup("  ", ""));
            // Finial drops the blank group added just before and renumbers Bob from seq 5 back to
            // 1.
            names.Finial();
            Assert.Equal(1, names[1].GetCurrSeq());
            Assert.Equal(2, names.Count);

            WSBinField back = new WSBinField();
            back.Side = CARDSIDE.CS_BACK;
            WSField fd = new WSField(WCFieldCateID.First_Name, 1, "Bob");
            fd.SetBinData(back);
            // The group's CardSide follows the bin data of its field, and RemoveSideData drops the
            // whole group.
            names[1].SetField(WCFieldCateID.First_Name, ref fd);
            Assert.Equal(CARDSIDE.CS_BACK, names[1].CardSide);
            names.RemoveSideData(CARDSIDE.CS_BACK);
            Assert.Equal(1, names.Count);

            List<WCFieldID> rIDs = new List<WCFieldID>();
            names.GetAllFieldID(ref rIDs);
            // Anna Lee remains, with two fields: first and last name.
            Assert.Equal(2, rIDs.Count);
        }
    }
}
