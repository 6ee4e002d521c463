/*
 * Card data objects are built by hand, sent through a binary serialize-and-deserialize round trip
 * in ReadBack, and compared with what was put in. The objects are a phone group holding a field
 * with front-side position data, a category list, and three kinds of groups.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace MiriVio.Tests
{
    public class SerializationTests
    {
        public SerializationTests()
        {
            Setup.Global();
        }

        /// <summary>
        /// Serializes into memory and deserializes from the same stream, returning a new object
        /// graph of the same type.
        /// </summary>
        static T ReadBack<T>(T obj)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                // Rewinds to the start, since otherwise Deserialize would read from the end of the
                // written data.
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }

        [Fact]
        public void CardDataWrittenAndReadBack()
        {
            WSRect rect = new WSRect();
            rect.left = 10;
            rect.bottom = 40;
            WSBinField front = new WSBinField();
            front.Side = CARDSIDE.CS_FRONT;
            front.Rectangle = rect;
            WSField mobile = new WSField(WCFieldCateID.Mobile, 1, "0912-345-678");
            mobile.SetBinData(front);
            WSGroupShare phones = new WSGroupShare(SHARE_GROUP.SG_PHONE, SHARE_GROUP_MAX_COUNT.SGMC_PHONE);
            phones.Add(mobile);

            WSCateField cates = new WSCateField();
            cates.AddCate("3", "Family");
            cates.IsNeedToModify = false;

            WSGroups<WSNameGroup> names = new WSGroups<WSNameGroup>(2);
            names.GetandInsert(0).FirstName = "Ann";
            WSGroups<WSOrgianGroup> orgs = new WSGroups<WSOrgianGroup>(-1);
            orgs.GetandInsert(0).Company = "Acme";
            WSGroups<WSUserCustomGroup> customs = new WSGroups<WSUserCustomGroup>(-1);
            customs.GetandInsert(0).Content = "blue";

            WSGroupShare phonesBack = ReadBack(phones);
            // The maximum count given at construction must survive the round trip, and it is
            // expected to be 16 here.
            Assert.Equal(16, phonesBack.MaxCount);
            WSField mobileBack = phonesBack.GetField(WSField.GetFieldID(WCFieldCateID.Mobile, 1));
            Assert.Equal("0912-345-678", mobileBack.ToString());
            Assert.Equal(CARDSIDE.CS_FRONT, mobileBack.Side);
            // Only left and bottom were set, so the untouched right and top read back as zero.
            Assert.Equal("l=10r=0t=0b=40", mobileBack.GetBinInfo().Rectangle.ToString());

            WSCateField catesBack = ReadBack(cates);
            Assert.Equal("3@#", catesBack.ToDBString());
            Assert.Equal("Family", catesBack[0].Name);
            // IsNeedToModify was cleared before serializing, so the flag is expected to travel
            // with the object.
            Assert.False(catesBack.IsNeedToModify);

            WSGroups<WSNameGroup> namesBack = ReadBack(names);
            Assert.Equal("Ann", namesBack[0].FirstName);
            Assert.Equal(2, namesBack.MaxCount);
            Assert.Equal("Acme", ReadBack(orgs)[0].Company);
            Assert.Equal("blue", ReadBack(customs)[0].Content);
        }
    }
}
