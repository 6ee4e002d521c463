/*
 * Checks WSGroupShare, where fields of several categories share one group and one cap, such as at
 * most 16 phones. The constructor sets up global storage first because ToText and the merge report
 * use its display names. Phones fills Mobile seq 0 to n-1 with "m0", "m1" and so on.
 */
using System.Collections.Generic;
using Xunit;

namespace MiriVio.Tests
{
    public class GroupShareTests
    {
        public GroupShareTests()
        {
            Setup.Global();
        }

        static WCFieldID Fid(WCFieldCateID nCate, int nSeq)
        {
            return WSField.GetFieldID(nCate, nSeq);
        }

        static WSGroupShare Phones(int nCount)
        {
            WSGroupShare gs = new WSGroupShare(SHARE_GROUP.SG_PHONE, SHARE_GROUP_MAX_COUNT.SGMC_PHONE);
            for (int i = 0; i < nCount; i++)
            {
                gs.Add(new WSField(WCFieldCateID.Mobile, i, "m" + i));
            }
            return gs;
        }

        [Fact]
        public void SetGetUpdateRemoveAndText()
        {
            WSGroupShare gs = Phones(0);
            // Setting an ID already present replaces its value, and a new ID is appended, so three
            // calls leave two fields. ToText lists them in insertion order, each line ending in
            // CRLF.
            Assert.True(gs.SetFieldString(Fid(WCFieldCateID.Office_TEL, 0), "02-2345-6789"));
            Assert.True(gs.SetFieldString(Fid(WCFieldCateID.Mobile, 0), "0912-345-678"));
            Assert.True(gs.SetFieldString(Fid(WCFieldCateID.Office_TEL, 0), "02-2345-0000"));
            Assert.Equal(2, gs.Count);
            Assert.Equal("02-2345-0000", gs.GetField(Fid(WCFieldCateID.Office_TEL, 0)).ToString());
            Assert.Equal("Office Phone: 02-2345-0000\r\nMobile: 0912-345-678\r\n", gs.ToText());

            WSGroupShare other = Phones(0);
            other.Add(new WSField(WCFieldCateID.Mobile, 0, "0988-000-111"));
            other.Add(new WSField(WCFieldCateID.Mobile, 1, "0977-222-333"));
            // Update replaces Mobile 0 and adds Mobile 1, giving 3 fields.
            gs.Update(other);
            Assert.Equal(3, gs.Count);
            Assert.Equal("0988-000-111", gs.GetField(Fid(WCFieldCateID.Mobile, 0)).ToString());
            Assert.Equal("0977-222-333", gs.GetField(Fid(WCFieldCateID.Mobile, 1)).ToString());

            Assert.True(gs.RemoveField(Fid(WCFieldCateID.Mobile, 1)));
            // A second removal of the same ID and an index past the end both return false, and the
            // indexer past the end gives null.
            Assert.False(gs.RemoveField(Fid(WCFieldCateID.Mobile, 1)));
            Assert.True(gs.RemoveAt(0));
            Assert.False(gs.RemoveAt(5));
            Assert.Equal("Mobile: 0988-000-111\r\n", gs.ToText());
            Assert.Null(gs[3]);
        }

        [Fact]
        public void AddStopsAtTheMaximum()
        {
            // The 17th Add is ignored, and the full group refuses even a Pager. GetNewID gives
            // NULLFIELD for Mobile, whose seqs 0 to 15 are taken, but still offers Pager seq 0.
            WSGroupShare gs = Phones(17);
            Assert.Equal(16, gs.Count);
            Assert.True(gs.IsFull);
            Assert.False(gs.SetFieldString(Fid(WCFieldCateID.Pager, 0), "123"));
            Assert.Equal(WCFieldID.NULLFIELD, gs.GetNewID(WCFieldCateID.Mobile));
            Assert.Equal(Fid(WCFieldCateID.Pager, 0), gs.GetNewID(WCFieldCateID.Pager));

            WSGroupShare unlimited = new WSGroupShare(SHARE_GROUP.SG_NORMAL, SHARE_GROUP_MAX_COUNT.SGMC_NOLIMIT);
            for (int i = 0; i < 20; i++)
            {
                // NOLIMIT takes 20 fields with the same ID and never reports full.
                unlimited.Add(new WSField(WCFieldCateID.Note, 0, "n"));
            }
            Assert.Equal(20, unlimited.Count);
            Assert.False(unlimited.IsFull);
        }

        [Fact]
        public void MergeSkipsDuplicatesAndReportsOverflow()
        {
            WSGroupShare gs = Phones(16);
            WSGroupShare other = Phones(0);
            other.Add(new WSField(WCFieldCateID.Mobile, 7, "m3"));
            other.Add(new WSField(WCFieldCateID.Office_TEL, 4, "t0"));
            string strFull = "";
            // Worked case: "m3" under Mobile 7 matches an existing value and is skipped. "t0" goes
            // in first as Office_TEL 0, which pushes the last Mobile, m15, past the cap of 16. m15
            // is reported under its display name with seq plus one.
            gs.MergeGroup(other, ref strFull);

            Assert.Equal("\r\nMobile 16: m15", strFull);
            Assert.Equal(16, gs.Count);
            Assert.Equal("t0", gs[0].ToString());
            Assert.Equal(Fid(WCFieldCateID.Office_TEL, 0), gs[0].GetID());
            Assert.Equal(1, gs.GetCountInSameCate(WCFieldCateID.Office_TEL));
            Assert.Equal(15, gs.GetCountInSameCate(WCFieldCateID.Mobile));

            WSGroupShare small = Phones(1);
            strFull = "";
            // Merging m0 to m2 into m0 skips the duplicate and adds two, with no overflow text.
            small.MergeGroup(Phones(3), ref strFull);
            Assert.Equal("", strFull);
            Assert.Equal(3, small.Count);
        }

        [Fact]
        public void FinialSortsDropsEmptiesAndRenumbers()
        {
            WSGroupShare gs = Phones(0);
            gs.Add(new WSField(WCFieldCateID.Mobile, 5, "m5"));
            gs.Add(new WSField(WCFieldCateID.Mobile, 2, "   "));
            gs.Add(new WSField(WCFieldCateID.Office_TEL, 3, "t3"));
            gs.Add(new WSField(WCFieldCateID.Mobile, 1, "m1"));
            // Finial drops the whitespace-only field, puts Office_TEL before Mobile, orders by seq
            // and renumbers from 0. So t3 becomes Office_TEL 0, m1 becomes Mobile 0 and m5 becomes
            // Mobile 1.
            gs.Finial();

            List<WCFieldID> rIDs = new List<WCFieldID>();
            gs.GetAllFieldID(ref rIDs);
            Assert.Equal(new List<WCFieldID> { Fid(WCFieldCateID.Office_TEL, 0), Fid(WCFieldCateID.Mobile, 0),
                Fid(WCFieldCateID.Mobile, 1) }, rIDs);
            Assert.Equal("m1", gs[1].ToString());
            Assert.Equal("m5", gs[2].ToString());
        }

        [Fact]
        public void RemoveSideDataKeepsOtherSides()
        {
            WSGroupShare gs = Phones(3);
            WSBinField back = new WSBinField();
            back.Side = CARDSIDE.CS_BACK;
            gs[1].SetBinData(back);
            // Only the field whose bin data is on the back is removed. The others, which have no
            // bin data, also stay when CS_NOLINK is removed.
            gs.RemoveSideData(CARDSIDE.CS_BACK);
            Assert.Equal(2, gs.Count);
            Assert.Equal("m2", gs[1].ToString());
            gs.RemoveSideData(CARDSIDE.CS_NOLINK);
            Assert.Equal(2, gs.Count);
        }
    }
}
