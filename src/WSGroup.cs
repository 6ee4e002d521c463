/*
 * Keeps card fields in capped lists and keeps category IDs in a delimited text form. WSGroupShare
 * holds a list of WSField objects limited by a maximum, where a negative maximum means no limit;
 * adding, updating and merging all respect that limit. Its Finial sorts the list, drops empty
 * fields and hands each field its position within its own category. CateItem pairs a category ID
 * with a name, and WSCateField keeps a list of them, converting to and from strings shaped like
 * "ID1@#ID2@#" and resolving names through the global category data. Each type serializes under
 * fixed key strings that its deserialization constructor must read back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace MiriVio
{
    /// <summary><para>类名：WSGroupShare</para>表示组的类，该类的特点是一组共享罢了，因为，一些组是可以多个共享重复字段的
    /// </summary>
    [Serializable]
    public class WSGroupShare : ISerializable
    {
    
        /// <summary>
        /// Group type given to the constructor; in this class it is only written and read back
        /// through serialization.
        /// </summary>
        private SHARE_GROUP m_sg;                 //该组的类型
        private List<WSField> m_rField;           // 该组中的所有字段
        /// <summary>
        /// Cast from SHARE_GROUP_MAX_COUNT. A negative value makes IsFull always false and makes
        /// MergeGroup skip trimming.
        /// </summary>
        private int m_nMaxCount;                   // 该组的最多能够拥有的字段数量定义

        /// <summary>
        /// Each field's text is followed by a CRLF, so a group with two fields yields two lines
        /// each ending in CRLF, and an empty group yields an empty string.
        /// </summary>
        public string ToText()
        {

            string strInfo = "";
            foreach (WSField fItem in m_rField)
            {
                 strInfo += fItem.ToText()+"\r\n";
            }

            return strInfo;
        } 


        /// <summary>
        /// Walks backward so that RemoveAt does not shift fields that are still to be checked.
        /// </summary>
        public void ClearEmpty()
        {
            for (int i = m_rField.Count - 1; i >= 0; i--)
            {
                if (m_rField[i].IsEmpty(true))
                {
                    m_rField.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// The next sequence in a category equals the number of fields already in it; for example,
        /// with three fields of the category present, the new ID gets sequence 3. This assumes
        /// sequences run contiguously from zero, which Finial establishes. Once one category holds
        /// 16 fields, NULLFIELD comes back instead of a usable ID.
        /// </summary>
        public WCFieldID GetNewID(WCFieldCateID nCate)
        {
            int nCount = 0;
            foreach (WSField fItem in m_rField)
            {
                if (fItem.GetCateID() == nCate)
                {
                    ++nCount;
                }
            }

            if (nCount >= 16)
            {
                return WCFieldID.NULLFIELD;
            }
            

            return WSField.GetFieldID(nCate, nCount);
        }

        /// <summary>
        /// Appends each field of otherWsgs that is not already present, as judged by the ==
        /// operator, and gives it a fresh sequence in its category. The field objects themselves
        /// are added, not copied, so SetSeq changes them inside otherWsgs too. If the result
        /// exceeds MaxCount, the text of each extra field is appended to strFullField after a CRLF,
        /// and those fields are dropped.
        /// </summary>
        public void MergeGroup(WSGroupShare otherWsgs,ref string strFullField)
        {
            
            foreach (WSField srcField in otherWsgs.m_rField)
            {

                bool bExist = false;

                foreach (WSField f in m_rField)
                {
                    if (f == srcField)
                    {
                        bExist = true;
                        break;
                    }
                }
                if (!bExist)
                {
                    WCFieldID fid = GetNewID(srcField.GetCateID());
                    srcField.SetSeq(WSField.GetFieldSeq(fid));
                    m_rField.Add(srcField);
                }
                
            }

            // Runs before the cap check so that empty fields are removed first and do not count
            // against MaxCount.
            Finial();

            if (this.m_nMaxCount < 0)
            {
                return;
            }

            // Example: with MaxCount 3 and five fields left after Finial, the list is sorted by
            // WSFieldSortByIDSeq, the fields at positions 3 and 4 are reported in strFullField,
            // and then they are removed.
            if (m_rField.Count > MaxCount)
            {
                WSFieldSortByIDSeq ws =new WSFieldSortByIDSeq();
                m_rField.Sort(ws);
                for (int i = m_nMaxCount; i < m_rField.Count; ++i)
                {
                    strFullField += "\r\n"+ m_rField[i].ToText();
                }

                // Removes from the end backward so that each RemoveAt leaves the lower indices
                // untouched.
                for (int i = m_rField.Count - 1; i >= m_nMaxCount; --i)
                {
                    m_rField.RemoveAt(i);
                }
                // Restores the default WSField ordering that Finial uses, because the trimming
                // step sorted with a different comparer.
                m_rField.Sort();

            }
        }

        /// <summary>
        /// Sorts the list, drops empty fields, then passes each field a counter that restarts at 0
        /// whenever the category changes. For categories A, A, B the fields receive 0, 1 and 0. The
        /// counter relies on the sort placing fields of one category next to each other; a category
        /// that reappeared later in the list would restart at 0.
        /// </summary>
        public void Finial()
        {
            m_rField.Sort();
            ClearEmpty();
            // Starting from NULL makes the first field open a new run, unless its own category is
            // NULL.
            WCFieldCateID CFCurr = WCFieldCateID.NULL;

            int nCount = 0;
            foreach (WSField f in m_rField)
            {
                if (f.GetCateID() != CFCurr)
                {
                    CFCurr = f.GetCateID();
                    nCount = 0;
                }
                f.Finial(nCount);


                ++nCount;
            }
        }

        /// <summary>
        /// When the group is full, the field is dropped without any signal to the caller. No
        /// duplicate-ID check is made.
        /// </summary>
        public void Add(WSField aField)
        {
            if(!IsFull)
            {
            m_rField.Add(aField);
	        }
    	}
        
        //得到在一个分组中相同分类的Field数量
        public int GetCountInSameCate(WCFieldCateID nCate)
        {

            // Counts every field whose category matches; walking backward has no effect on the
            // result.
            int nCount = 0;

            for (int i = m_rField.Count - 1; i >= 0; i--)
            {

                if (m_rField[i].GetCateID() == nCate)
                {
                    ++nCount;
                }
            }

            return nCount;
        }


        /// <summary>
        /// Only fields whose bin info is on the given side are removed; fields whose GetBinInfo is
        /// null stay.
        /// </summary>
        public void RemoveSideData(CARDSIDE cs)
        {
            for (int i = m_rField.Count - 1; i >= 0; i--)
            {
                if (m_rField[i].GetBinInfo() != null && m_rField[i].GetBinInfo().Side == cs)
                {
                    m_rField.RemoveAt(i);
                }
            }
        }

 

        #region ISerializable 成员

        /// <summary>
        /// These three keys must match the ones read by the deserialization constructor below;
        /// renaming either side breaks reading of stored data.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext sc)
        {
            info.AddValue("WSGroupShare.m_sg",m_sg);
            info.AddValue("WSGroupShare.m_nMaxCount",m_nMaxCount);
            info.AddValue("WSGroupShare.m_rField", m_rField);



        }

        #endregion
        
        /// <summary>
        /// SerializationInfo.GetValue throws if a key is missing, so data written without one of
        /// these keys cannot be loaded.
        /// </summary>
        public WSGroupShare(SerializationInfo info, StreamingContext ctxt)
        {
            m_sg = (SHARE_GROUP)info.GetValue("WSGroupShare.m_sg", typeof(SHARE_GROUP));
            m_nMaxCount = (int)info.GetValue("WSGroupShare.m_nMaxCount", typeof(int));
            m_rField = (List<WSField>)info.GetValue("WSGroupShare.m_rField", typeof(List<WSField>));


        }

        //构造函数不要Copy组
        public WSGroupShare(SHARE_GROUP sg,SHARE_GROUP_MAX_COUNT nMaxCount)
        {
            // Starts with an empty list. The enum value becomes the cap, and a negative value
            // leaves the group unlimited.
            m_nMaxCount = (int)nMaxCount;
            m_sg = sg;
            m_rField = new List<WSField>();
        }



        /// <summary>
        /// Returns the first field with that ID, or null when none matches.
        /// </summary>
        public WSField GetField(WCFieldID fID)
        {
            foreach (WSField f in m_rField)
            {

                if (f.GetID() == fID)
                {
                    return f;
                }
            }

            return null;
        }

        /// <summary>
        /// Fields of otherws are matched to this group's fields by ID. Matches are updated in
        /// place, and unmatched fields are added as the same objects while room remains. Finial
        /// then re-sorts, removes empty fields and renumbers within each category, so positions may
        /// change after the call.
        /// </summary>
        public void Update(WSGroupShare otherws)
        {

            foreach (WSField thisField in otherws.m_rField)
            {
                WSField DstField = GetField(thisField.GetID());

                if (DstField != null)
                {
                    DstField.Update(thisField);
                }
                else
                {
                    //干脆就把该字段整个COPY过来
                    if (!IsFull)
                    {
                        m_rField.Add(thisField);
                    }
                }

            }
            Finial();

        }

        //根据WCFieldID来删除字段
        public bool RemoveField(WCFieldID fID)
        {
            
            // Searches from the end, so if two fields share the ID, only the last one is removed.
            for (int i = m_rField.Count - 1; i >= 0; i--)
            {

                WSField f = m_rField[i];
                if (f.GetID() == fID)
                {
                    m_rField.RemoveAt(i);
                    return true;
                }

                

            }

            return false;
        }

        //根据索引来删除字段
        public bool RemoveAt(int nIdx)
        {

            // Only the upper bound is checked; a negative index reaches List.RemoveAt, which
            // throws ArgumentOutOfRangeException.
            if (nIdx >= this.Count)
            {

                return false;
            }


            m_rField.RemoveAt(nIdx);

            return true;

        }

  
        /// <summary>
        /// Appends to the caller's list in the current list order, without clearing it first.
        /// </summary>
        public void GetAllFieldID(ref List<WCFieldID> lFieldID)
        {
            foreach (WSField f in m_rField)
            {
                lFieldID.Add(f.GetID());
            }

        }

        public void ClearField()
        {
            m_rField.Clear();
        }


        public int MaxCount
        {
            get
            {
                return m_nMaxCount;
            }
        }


        /// <summary>
        /// Example: MaxCount 3 with 3 fields is full; with a negative MaxCount the group is never
        /// full.
        /// </summary>
        public bool IsFull
        {
            get
            {

                if (this.MaxCount < 0)
                {
                    return false;
                }

                if (this.Count >= this.MaxCount)
                {
                    return true;
                }

                return false;
            }
        }

        public int Count
        {
            get
            {
                return m_rField.Count;
            }
        }

        /// <summary>
        /// An out-of-range read returns null, and an out-of-range write is ignored without error.
        /// </summary>
        public WSField this[int nIdx]
        {
            get
            {
                if (nIdx >= m_rField.Count || nIdx < 0)
                {
                    return null;
                }

                return m_rField[nIdx];
            }
            set
            {
                if (nIdx < m_rField.Count && nIdx >= 0)
                {
                    m_rField[nIdx] = value;
                }

            }
        }


        //按照ID来设置字符型，如果没有就插入，不是UPDATE
        public bool SetFieldString(WCFieldID fid,string strValue)
        {

            // Only the first field with the ID is set. Returns false only when no field has the ID
            // and the group is full.
            foreach (WSField fItem in m_rField)
            {
                if (fItem.GetID() == fid)
                {
                    //存在，那么就设置其值
                    fItem.SetValue(strValue);
                    return true;

                }

            }

            
            //不存在，那么就插入新的
            if (!IsFull)
            {
                WSField nNewField = new WSField(fid);
                nNewField.SetValue(strValue);
                m_rField.Add(nNewField);
                return true;

            }

            return false;

        }


        /// <summary>
        /// A field with the same ID is replaced by rField, which is placed at the end of the list.
        /// Returns false only when the ID is absent and the group is full.
        /// </summary>
        public bool SetField(ref WSField rField)
        {

            WCFieldID fid = rField.GetID();

            foreach (WSField fItem in m_rField)
            {
                if (fItem.GetID() == fid)
                {
                    //存在，那么就更新一下
                    m_rField.Remove(fItem);
                    // The list has been changed inside the foreach, so the method must return at
                    // once; moving on would make the enumerator throw InvalidOperationException.
                    m_rField.Add(rField);
                    return true;

                }
            }

            //不存在，那么就插入新的
            if (!IsFull)
            {
                m_rField.Add(rField);
                return true;
            }

            return false;

        }


    }

    /// <summary>
    /// 类名： CateItem，类别的类
    /// </summary>
    [Serializable]
    public class CateItem : ISerializable
    {
        /// <summary>
        /// Stays null for items created by WSCateField.FromDBString, which sets only the ID.
        /// </summary>
        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_ID;

        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }


        /// <summary>
        /// Returns the name, which is null when none was set.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }

        #region ISerializable 成员

        /// <summary>
        /// These keys must match the ones read by the deserialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext sc)
        {
            info.AddValue("CateItem.m_Name", m_Name);
            info.AddValue("CateItem.m_ID", m_ID);

        }

        #endregion

        //反序列化 构造函数
        public CateItem(SerializationInfo info, StreamingContext ctxt)
        {
            m_Name = (string)info.GetValue("CateItem.m_Name", typeof(string));
            m_ID = (string)info.GetValue("CateItem.m_ID", typeof(string));
        }

        //普通构造函数
        public CateItem()
        {

        }



    }



    /// <summary>
    /// 类名： WSCateField，该类用于表示名片所有的类别字段，是一个特殊的分组
    /// 
    /// </summary>
    [Serializable]
    public class WSCateField : ISerializable
    {
        /// <summary>
        /// Ordered category items; no method here prevents two items with the same ID.
        /// </summary>
        List<CateItem> m_rList;       //这些类别的数组链表

        /// <summary>
        /// True after the parameterless constructor; otherwise it is set only through
        /// IsNeedToModify or restored by deserialization.
        /// </summary>
        private bool m_bNeedToModify;
        public bool IsNeedToModify         //是否需要被更改
        {
            get { return m_bNeedToModify; }
            set { m_bNeedToModify = value; }
        }

        public WSCateField()
        {
            m_bNeedToModify = true;
            m_rList = new List<CateItem>();
        }


        public int Count                     //获得该分组名片类别的数量
        {

            get
            {
                return m_rList.Count;
            }
        }

        /// <summary>
        /// Read-only; an out-of-range index returns null rather than throwing.
        /// </summary>
        public CateItem this[int nIdx]    //获得该分组的某个类别
        {
            get
            {
                if (nIdx < 0 || nIdx >= Count)
                    return null;

                return m_rList[nIdx];
            }
        }


        //添加某个类别
        public void AddCate(string strID, string strName)
        {
            // Appends without checking for an existing ID.
            CateItem ci = new CateItem();
            ci.ID = strID;
            ci.Name = strName;
            m_rList.Add(ci);
        }

        /// <summary>
        /// 将类别ID转化为类别名称
        /// </summary>
        public static string CategoryIDToName(string strCateID)
        {
            //查找全局存储数据
            List<CategoryX> rCateXs = XGlobalStorage.GetGlobalX().vLocalCategoryX;
            // Linear search of the global category list. The first entry with an equal ID wins,
            // and null comes back when the list is missing or nothing matches.
            if (rCateXs != null)
            {
                foreach (CategoryX cx in rCateXs)
                {
                    if (cx.CategoryID == strCateID)
                    {
                        return cx.CategoryName;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Builds the label from the display card's field name for CategoryID, then joins the names
        /// with ";" and no trailing separator. Example: names "A" and "B" give "label: A;B", and
        /// with no items only "label: " remains. Items loaded by FromDBString have null names,
        /// which add nothing.
        /// </summary>
        public string ToText()
        {

            string r = XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WCFieldID.CategoryID, true) + ": ";


            for (int i = 0; i < Count; ++i)
            {
                if (i != Count - 1)
                {
                    r = r + m_rList[i].Name + ";";
                    
                }
                else
                {
                    r = r + m_rList[i].Name;
                }

            }
            return r;
        }

        public void RemoveAll()
        {
            m_rList.Clear();
          
        }


        /// <summary>
        /// Out-of-range indexes are ignored. Remove finds the item by equality, and CateItem does
        /// not override Equals, so the object at nIdx is matched by reference.
        /// </summary>
        public void RemoveItem(Int32 nIdx)
        {
            if (nIdx<0 || nIdx>=this.Count)
            {
                return;
            }
            m_rList.Remove(m_rList[nIdx]);
        }


        //将类别名称存入String
        public string ToNameString()
        {

            // Each name is followed by "@#", so names "A" and "B" give "A@#B@#". If any item has a
            // null ID, the whole result is "", even when names exist.
            if (m_rList == null || m_rList.Count == 0)
            {
                return "";
            }

            string str = "";

            foreach(CateItem ci in m_rList)
            {
                if(ci.ID == null)
                {
                    return "";
                }

                str += ci.Name + "@#";
            }
            return str;
        }

        /// <summary>
        /// 将类别ID存入String,格式为ID1@#ID2@#
        /// </summary>
        public string ToDBString()
        {

            // Uses the same format with IDs; for example, IDs "3" and "7" give "3@#7@#". An empty
            // list also yields "", and a single null ID makes the whole result "".
            if (m_rList == null)
            {
                return "";
            }

            string str="";
 
            foreach(CateItem ci in m_rList)
            {
                if(ci.ID == null)
                {
                    return "";
                }
                str += ci.ID + "@#";
            }
            return str;
        }



        /// <summary>
        /// 将数据库存储格式的类别数据转化为类内部存储格式
        /// </summary>
        /// <param name="strIDs"></param>
        public void FromDBString(string strIDs)
        {
            // Null or empty input leaves the current items untouched instead of clearing them.
            // Otherwise the list is replaced: "3@#7@#" splits into "3", "7" and a trailing "", and
            // only the two non-empty parts become items, with IDs set and names left null.
            if (strIDs == null)
            {
                return;
            }

            if (strIDs.Length == 0)
            {
                return;
            }
            m_rList.Clear();


            string[] strSplit = strIDs.Split(new string[]{"@#"}, System.StringSplitOptions.None);

            foreach(string strCateID in strSplit)
            {
                if (strCateID.Length > 0)
                {
                    CateItem ci = new CateItem();
                    ci.ID = strCateID;
                    m_rList.Add(ci);
                }
            }
        }
       
        
        /// <summary>
        /// Names come from CategoryIDToName. IDs it cannot resolve are skipped, and the rest are
        /// joined with ";". Example: for IDs 3 and 7 where only 7 resolves, the result is just that
        /// one name.
        /// </summary>
        public override string ToString()
        {
            if (m_rList == null)
            {
                return "";
            }
            string strCatename="";

            foreach (CateItem ci in m_rList)
            {
                    string strCategoryName = CategoryIDToName(ci.ID);
                    if (string.IsNullOrEmpty(strCategoryName))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(strCatename))
                    {
                        strCatename = strCatename + ";" + strCategoryName;
                    }
                    else
                    {
                        strCatename = strCategoryName;
                    }
                
            }

            return strCatename;
        }


        /// <summary>
        /// 分解DBString为String[]数组，没有类别时返回null
        /// </summary>
        /// <param name="strDBString"></param> 
        public static string[] UnFormatDBString(string strDBString)
        {
            // Calling Split on a null argument throws NullReferenceException. The first pass
            // counts the non-empty parts so the output array can be sized exactly, and the second
            // pass copies them. "a@#@#b@#" gives {"a", "b"}, and a string with no non-empty part
            // gives null.
            string[] strCate = strDBString.Split(new string[] { "@#" }, System.StringSplitOptions.None);
            int nCount = 0;
            foreach (string str in strCate)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    nCount++;
                }

            }

            if (nCount > 0)
            {
                string[] strOut = new string[nCount];
                int i = 0;
                foreach (string str in strCate)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        strOut[i] = str;
                        i++;
                    }

                }
                return strOut;

            }
            return null;
        }


        #region ISerializable 成员

        /// <summary>
        /// These keys must match the ones read by the deserialization constructor at the end of the
        /// class.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext sc)
        {
            info.AddValue("WSCateField.m_bNeedToModify", m_bNeedToModify);
            info.AddValue("WSCateField.m_rList", m_rList);

        }

        #endregion

        /// <summary>
        /// An item is removed only when both ID and Name are null or empty; an item with just an ID
        /// or just a name stays. Walks backward so that removals do not skip items.
        /// </summary>
        public void RemoveEmpty()
        {


            int nCount = m_rList.Count;

            for (int i = nCount - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(m_rList[i].ID) && string.IsNullOrEmpty(m_rList[i].Name))
                {
                    m_rList.RemoveAt(i);
                }
            }
        }

        //反序列化 构造函数
        public WSCateField(SerializationInfo info, StreamingContext ctxt)
        {
            // Restores the flag and the list under the same keys that GetObjectData wrote.
            m_bNeedToModify = (bool)info.GetValue("WSCateField.m_bNeedToModify", typeof(bool));
            m_rList = (List<CateItem>)info.GetValue("WSCateField.m_rList", typeof(List<CateItem>));

        }


    }

}
