/*
 * User-defined field entries are checked for how their shown name is chosen, how Update and Clone
 * copy them, and how name and key are validated for each use. The field initialiser gives every
 * test instance its own global storage, where AddUserDefine registers names.
 */
using System;
using Xunit;

namespace MiriVio.Tests
{
    public class UserDefineTests
    {
        readonly XGlobalStorage m_xgs = Setup.Global();

        [Fact]
        public void UpdateCloneAndShownName()
        {
            WCFieldID fid = WSField.GetFieldID(WCFieldCateID.User_Define1, 0);
            WCUserDefine ud = new WCUserDefine();
            ud.FieldID = fid;
            Assert.Equal("User 2", ud.ToString());
            m_xgs.DisplayCard.AddUserDefine(fid, "Hobby");
            // Once a name is registered for this field id, ToString shows that name instead of the
            // default label.
            Assert.Equal("Hobby", ud.ToString());
            ud.IsTemp = true;
            // A temporary entry ignores the registered name and falls back to the default label.
            Assert.Equal("User 2", ud.ToString());

            WCUserDefine other = new WCUserDefine();
            other.Update("Blood type", "BT", WCUDUserfor.UD_ALPHA);
            other.FieldID = fid;
            ud.Update(other);
            Assert.Equal("Blood type", ud.ToString());

            WCUserDefine copy = ud.Clone();
            Assert.Equal("BT", copy.Key);
            Assert.Equal(WCUDUserfor.UD_ALPHA, copy.UserFor);
            Assert.Equal(fid, copy.FieldID);
            // IsTemp was set before Update, and the clone is expected to keep it.
            Assert.True(copy.IsTemp);
        }

        [Fact]
        public void ValidationPerUse()
        {
            // The name is tested first, so an empty or null name fails whatever the key or use.
            Assert.Equal(ValidateUsefor.VUFNAMEEMPTY, WCUserDefine.CheckValidate("", "k", WCUDUserfor.UD_UNRECOG));
            Assert.Equal(ValidateUsefor.VUFNAMEEMPTY, WCUserDefine.CheckValidate(null, "k", WCUDUserfor.UD_ALPHA));
            Assert.Equal(ValidateUsefor.VUFSUCCESS, WCUserDefine.CheckValidate("Hobby", null, WCUDUserfor.UD_UNRECOG));
            Assert.Equal(ValidateUsefor.VUFKEYEMPTY, WCUserDefine.CheckValidate("Hobby", "", WCUDUserfor.UD_ASIA));
            Assert.Equal(ValidateUsefor.VUFSUCCESS, WCUserDefine.CheckValidate("Hobby", "k", WCUDUserfor.UD_ASIA));
        }

        [Fact]
        public void UpdateRefusesWhatIsNotValid()
        {
            WCUserDefine ud = new WCUserDefine();
            ud.Update("Hobby", "H", WCUDUserfor.UD_ALPHA);
            WCUserDefine other = new WCUserDefine();
            other.Update("Sport", "", WCUDUserfor.UD_ALPHA);
            // Assert.Throws needs the exact type, so a subclass of Exception would fail here. The
            // empty key for UD_ALPHA is what makes this update invalid, and the target is expected
            // to be left unchanged.
            Exception ex = Assert.Throws<Exception>(() => ud.Update(other));
            Assert.Equal("not validate update fail", ex.Message);
            Assert.Equal("Hobby", ud.Name);
            Assert.Equal("H", ud.Key);
        }
    }
}
