/*
 * Checks WSCateField, a list of category ID and name pairs. It writes them out as IDs or as names,
 * each followed by "@#", and reads them back by resolving IDs against the global vLocalCategoryX.
 */
using Xunit;

namespace MiriVio.Tests
{
    public class CateFieldTests
    {
        readonly XGlobalStorage m_xgs = Setup.Global();

        static CategoryX Category(string strID, string strName)
        {
            CategoryX cx = new CategoryX();
            cx.CategoryID = strID;
            cx.CategoryName = strName;
            return cx;
        }

        [Fact]
        public void CategoriesToAndFromTheDatabase()
        {
            WSCateField cf = new WSCateField();
            cf.AddCate("1", "Friends");
            cf.AddCate("2", "Golf");
            Assert.Equal("1@#2@#", cf.ToDBString());
            Assert.Equal("Friends@#Golf@#", cf.ToNameString());
            Assert.Equal("Category: Friends;Golf", cf.ToText());

            m_xgs.vLocalCategoryX.Add(Category("3", "Family"));
            m_xgs.vLocalCategoryX.Add(Category("4", "Work"));
            // ID 9 is not in the global list. It still counts as an entry but has no name, so
            // ToString lists only Family and Work.
            cf.FromDBString("3@#9@#4@#");
            Assert.Equal(3, cf.Count);
            Assert.Equal("Family;Work", cf.ToString());
            Assert.Equal("Work", WSCateField.CategoryIDToName("4"));
            Assert.Null(WSCateField.CategoryIDToName("9"));
        }

        [Fact]
        public void EmptyAndMissingParts()
        {
            WSCateField cf = new WSCateField();
            cf.AddCate("1", "Friends");
            // Empty input leaves the existing entry in place. UnFormatDBString skips empty parts
            // and gives null when none remain.
            cf.FromDBString("");
            Assert.Equal(1, cf.Count);
            Assert.Null(WSCateField.UnFormatDBString("@#@#"));
            Assert.Equal(new[] { "1", "2" }, WSCateField.UnFormatDBString("1@#@#2@#"));

            cf.AddCate(null, null);
            cf.AddCate(null, "Loose");
            Assert.Equal("", cf.ToDBString());
            // RemoveEmpty drops the entry with neither ID nor name and keeps the one with only a
            // name. RemoveItem(5) is out of range and ignored.
            cf.RemoveEmpty();
            Assert.Equal(2, cf.Count);
            cf.RemoveItem(5);
            cf.RemoveItem(0);
            Assert.Equal("Loose", cf[0].Name);
            Assert.Null(cf[1]);
            cf.RemoveAll();
            Assert.Equal("", cf.ToNameString());
        }
    }
}
