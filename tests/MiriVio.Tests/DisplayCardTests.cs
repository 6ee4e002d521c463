/*
 * Checks WDisplayCard, reached through the global storage. It gives display names for fields,
 * categories, share groups, labels, special categories, PIM programs, address parts and search
 * kernels from entries added by string ID. It also keeps index-based lists of shown categories and
 * CSV import categories, which Init rebuilds from global display flags. The Cates and
 * CSVImportCates helpers copy those lists so the tests can compare them.
 */
using System.Collections.Generic;
using WCBasicType;
using Xunit;

namespace MiriVio.Tests
{
    public class DisplayCardTests
    {
        readonly XGlobalStorage m_xgs = Setup.Global();

        List<WCFieldCateID> Cates(WDisplayCard dc)
        {
            List<WCFieldCateID> rList = new List<WCFieldCateID>();
            for (int i = 0; i < dc.CountCate; i++)
            {
                rList.Add(dc.Cate(i));
            }
            return rList;
        }

        List<WCFieldCateID> CSVImportCates(WDisplayCard dc)
        {
            List<WCFieldCateID> rList = new List<WCFieldCateID>();
            for (int i = 0; i < dc.CountCSVImportCate; i++)
            {
                rList.Add(dc.CSVImportCate(i));
            }
            return rList;
        }

        [Fact]
        public void NamesOfFieldsGroupsLabelsAndPrograms()
        {
            WDisplayCard dc = m_xgs.DisplayCard;
            dc.AddField(MLG_WSBCARDFIELD.strID.SG_PHONE, "Phones");
            dc.AddField(MLG_WSBCARDFIELD.strID.LABEL_GOOGLE, "Google contacts");
            dc.AddField(MLG_WSBCARDFIELD.strID.SIMP_LABEL_GOOGLE, "Google");
            dc.AddField(MLG_WSBCARDFIELD.strID.SIMP_EXTEND_LABEL_GOOGLE, "Google (all)");
            dc.AddField(MLG_WSBCARDFIELD.strID.SPCATE_LOCAL_FRIEND, "Friends");
            dc.AddField(MLG_WSBCARDFIELD.strID.PIM_OUTLOOK_FULLNAME, "Microsoft Outlook");
            dc.AddField(MLG_WSBCARDFIELD.strID.PIM_OUTLOOKEXPRESS_SHORTNAME, "OE");
            dc.AddField(MLG_WSBCARDFIELD.strID.DISTRICT, "District");
            dc.AddField(MLG_WSBCARDFIELD.strID.ASK_Google, "Google Maps");

            // Seq 0 gives the bare category name, and seq 1 appends the number 2 after a space.
            Assert.Equal("Office Phone", dc.FieldName(WSField.GetFieldID(WCFieldCateID.Office_TEL, 0)));
            Assert.Equal("Office Phone 2", dc.FieldName(WSField.GetFieldID(WCFieldCateID.Office_TEL, 1)));
            Assert.Equal("Company", dc.CateName(WCFieldCateID.Company));
            Assert.Equal("Phones", dc.GroupName(SHARE_GROUP.SG_PHONE));
            Assert.Equal("Google contacts", dc.LabelName(WCLabelID.LABEL_GOOGLE));
            Assert.Equal("Google", dc.SimpLabelName(WCLabelID.LABEL_GOOGLE));
            Assert.Equal("Google (all)", dc.SimpExtendLabelName(WCLabelID.LABEL_GOOGLE));
            Assert.Equal("Friends", dc.SpecCateName(WCSpecCate.SPCATE_LOCAL_FRIEND));
            Assert.Equal("Microsoft Outlook", dc.PIMFullName(APPID.Outlook));
            Assert.Equal("OE", dc.PIMShortName(APPID.OutlookExpress));
            Assert.Equal("District", dc.AddrName(AddrID.ADDR_DISTRICT));
            Assert.Equal("Google Maps", dc.AddressSearchKernelName(XGlobalStorage.AddressSearchKernel.ASK_Google));
            Assert.Equal(new List<WCFieldCateID> { WCFieldCateID.First_Name, WCFieldCateID.Last_Name, WCFieldCateID.Name,
                WCFieldCateID.Prefix, WCFieldCateID.Suffix }, dc.GetCatesByGroup(SHARE_GROUP.SG_NAME));
            Assert.Equal(14, dc.GroupCount);

            // UpdateField replaces a name already present, and CateName reflects it without Init.
            dc.UpdateField(MLG_WSBCARDFIELD.strID.Company, "Firm");
            Assert.Equal("Firm", dc.CateName(WCFieldCateID.Company));
        }

        [Fact]
        public void InitFollowsTheSettings()
        {
            WDisplayCard dc = m_xgs.DisplayCard;
            // By default the shown list leaves out middle name, phonetic fields, corporate number
            // and user-defined fields. The CSV list starts First, Last, Prefix.
            List<WCFieldCateID> rCates = Cates(dc);
            Assert.Contains(WCFieldCateID.First_Name, rCates);
            Assert.DoesNotContain(WCFieldCateID.Middle_Name, rCates);
            Assert.DoesNotContain(WCFieldCateID.Pronu_First_Name, rCates);
            Assert.DoesNotContain(WCFieldCateID.Corpate_Number, rCates);
            Assert.DoesNotContain(WCFieldCateID.User_Define, rCates);
            Assert.Equal(new List<WCFieldCateID> { WCFieldCateID.First_Name, WCFieldCateID.Last_Name, WCFieldCateID.Prefix },
                CSVImportCates(dc).GetRange(0, 3));

            // The flags change nothing until Init. Korean phonetics add the name phonetics but not
            // company phonetic. The CSV list then puts middle name between first and last, with
            // the phonetics right after.
            m_xgs.IsDisplayMiddleName = true;
            m_xgs.IsDislpayCorpateNum = true;
            m_xgs.IsDisplayKoreanPhonetic = true;
            dc.Init();
            rCates = Cates(dc);
            Assert.Contains(WCFieldCateID.Middle_Name, rCates);
            Assert.Contains(WCFieldCateID.Pronu_First_Name, rCates);
            Assert.Contains(WCFieldCateID.Corpate_Number, rCates);
            Assert.DoesNotContain(WCFieldCateID.Pronu_Company, rCates);
            List<WCFieldCateID> rCSV = CSVImportCates(dc);
            Assert.Equal(new List<WCFieldCateID> { WCFieldCateID.First_Name, WCFieldCateID.Middle_Name, WCFieldCateID.Last_Name,
                WCFieldCateID.Pronu_First_Name, WCFieldCateID.Pronu_Last_Name }, rCSV.GetRange(0, 5));
            Assert.Contains(WCFieldCateID.Corpate_Number, rCSV);
            Assert.DoesNotContain(WCFieldCateID.Pronu_Company, rCSV);

            // The Japanese phonetic flag also brings in company phonetic, in both lists.
            m_xgs.IsDisplayJapanPhonetic = true;
            dc.Init();
            Assert.Contains(WCFieldCateID.Pronu_Company, Cates(dc));
            Assert.Contains(WCFieldCateID.Pronu_Company, CSVImportCates(dc));
        }

        [Fact]
        public void FieldNumberingAsianAndUserDefined()
        {
            WDisplayCard dc = m_xgs.DisplayCard;
            WCFieldID fid = WSField.GetFieldID(WCFieldCateID.User_Define2, 0);
            // User_Define is named plain "User", while User_Define2 at seq 0 is already "User 3".
            Assert.Equal("User", dc.FieldName(WSField.GetFieldID(WCFieldCateID.User_Define, 0)));
            Assert.Equal("User 3", dc.FieldName(fid));

            // AddUserDefine stores a custom name that FieldName returns when asked with true and
            // bypasses with false. It also puts the category into the shown list without Init.
            dc.AddUserDefine(fid, "Hobby");
            Assert.Equal("Hobby", dc.FieldName(fid, true));
            Assert.Equal("User 3", dc.FieldName(fid, false));
            Assert.Contains(WCFieldCateID.User_Define2, Cates(dc));

            // IsAsia drops the space before the number, giving "User3" and "Mobile2".
            m_xgs.IsAsia = true;
            Assert.Equal("User3", dc.FieldName(fid, false));
            Assert.Equal("Mobile2", dc.FieldName(WSField.GetFieldID(WCFieldCateID.Mobile, 1)));

            // ClearUserDefine removes the custom names, so even true falls back to the standard
            // name, and it takes the category out of the shown list.
            dc.ClearUserDefine();
            Assert.Equal("User3", dc.FieldName(fid, true));
            Assert.DoesNotContain(WCFieldCateID.User_Define2, Cates(dc));
        }

        [Fact]
        public void MissingNamesAreEmpty()
        {
            WDisplayCard dc = m_xgs.DisplayCard;
            // Missing names come back as empty strings, not null.
            Assert.Equal("", dc.CateName(WCFieldCateID.Note));
            Assert.Equal("", dc.CateName(WCFieldCateID.Datasrc_charset));
            Assert.Equal("", dc.FieldName(WSField.GetFieldID(WCFieldCateID.Note, 2)));
            Assert.Equal("", dc.PIMFullName(APPID.Dropbox));
        }
    }
}
