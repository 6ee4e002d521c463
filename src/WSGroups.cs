/*
 * Holds an ordered list of groups with an optional cap, where -1 means no limit. Nearly every
 * operation casts each element to WSGroup with "as", so for a T that is not a WSGroup the cast
 * yields null and the next member call throws NullReferenceException. Field calls split a
 * WCFieldID into a category and a sequence: the sequence picks the group whose current sequence
 * equals it, and the category picks the field inside that group. Update pairs groups by index,
 * MergeGroup appends groups not already present and reports overflow as text, and Finial renumbers
 * groups by position and drops empty ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MiriVio
{
    /// <summary>
    /// 类名：WSGroups
    /// 表示人的名片结构类
    /// </summary>
    [Serializable]
    public class WSGroups<T> where T : ISerializable,new ()
    {
        /// <summary>
        /// Groups in list order; a group's index here is what Finial passes to it as its sequence.
        /// </summary>
        List<T> m_rList;

        /// <summary>
        /// Add and AddEmpty refuse only when Count equals this value exactly, while IsFull and
        /// SetField treat any negative value as unlimited.
        /// </summary>
        private int m_nMaxCount = -1;       //最多有几个，如果为-1，表示无限多

        #region ISerializable 成员

        public void GetObjectData(SerializationInfo info, StreamingContext sc)
        {
            info.AddValue("WSGroups.m_rList", m_rList);
            info.AddValue("WSGroups.m_nMaxCount", m_nMaxCount);

        }

        #endregion

        //反序列化 构造函数
        public WSGroups(SerializationInfo info, StreamingContext ctxt)
        {
            // Reads back the same two keys that GetObjectData writes; a missing key makes GetValue
            // throw.
            m_rList = (List<T>)info.GetValue("WSGroups.m_rList", typeof(List<T>));
            m_nMaxCount = (int)info.GetValue("WSGroups.m_nMaxCount", typeof(int));
        }


        public WSGroups(int nMaxCount)
        {
            m_rList = new List<T>();
            m_nMaxCount = nMaxCount;

        }

        //得到某个指定索引的组，如果没有的话插入一个空的，从0开始
        public T GetandInsert(int nIdx)
        {
            // Any index at or past Count appends exactly one empty group, so the returned group
            // can sit lower than nIdx: with 2 groups and nIdx 5, it lands at index 2. Returns
            // default(T) when the cap blocks the insert, and a negative nIdx throws through the
            // indexer.
            T rRet = default(T);

            if (nIdx >= this.Count)
            {
                int i = AddEmpty();
                if (i >= 0)
                {
                    rRet = this[i];
                }
            }
            else
            {
                rRet = this[nIdx];
            }

            return rRet;
        }

        //增加一个组
        public int Add(T t)
        {
            // Returns the new index, or -1 when the cap is reached. The same group may be added
            // more than once.
            if (m_nMaxCount == this.Count)
            {
                return -1;
            }
            m_rList.Add(t);

            return m_rList.Count - 1;

        }

        //增加一个空的组，返回该组的位置
        public int AddEmpty()
        {
            // Creates the group through the new() constraint and returns its index, or -1 at the
            // cap.
            if (m_nMaxCount == this.Count)
            {
                return -1;
            }

            T t = new T();
            m_rList.Add(t);

            return m_rList.Count - 1;
        }

        //交换两个指定的组的位置
        public void Exchange(int iIdxSrc, int iIdxDest)
        {
            // No bounds check is made; an invalid index throws ArgumentOutOfRangeException from
            // the list indexer.
            T temp = m_rList[iIdxSrc];
            m_rList[iIdxSrc] = m_rList[iIdxDest];
            m_rList[iIdxDest] = temp;

        }

        //得到该组的最大的成员数
        public int MaxCount
        {
            get
            {
                return m_nMaxCount;
            }
        }

        //得到该组当前的成员个数
        public int Count
        {
            get
            {
                return m_rList.Count;
            }
        }


        /// <summary>
        /// An index at or past Count gives default(T); a negative index is not checked and makes
        /// the list throw.
        /// </summary>
        public T this[int nIdx]                 //获得该组的某个成员
        {
            get
            {
                if (nIdx < m_rList.Count)
                {
                    return m_rList[nIdx];
                }

                return default(T);
            }
        }



        //去除属于指定卡面的组
         public void RemoveSideData(CARDSIDE cs)
         {
             // Walks backward so that removals do not shift groups still to be checked.
             for (int i = m_rList.Count - 1; i >= 0; i--)
             {
                 T tItem = m_rList[i];
                WSGroup item= tItem as WSGroup;
                 if(item.CardSide == cs)
                 {
                     m_rList.RemoveAt(i);
                 }
             }

           
         }


         /// <summary>
         /// Group i of otherGroup updates group i of this list. Past this list's end, empty groups
         /// are appended until the cap stops the loop. Finial then renumbers the groups and drops
         /// empty ones, which may remove groups that were just appended.
         /// </summary>
         public void Update(WSGroups<T> otherGroup)
         {
             for (int i = 0; i < otherGroup.Count; ++i)
             {
                 if (i < this.Count)
                 {
                     WSGroup thisGroup = this[i] as WSGroup;
                     WSGroup otherGroup1 = otherGroup[i] as WSGroup;
                     thisGroup.Update(otherGroup1);
                 }
                 else
                 {
                     //需要插入一个新的组
                     int nNewidx = this.AddEmpty();
                     if (nNewidx < 0)
                     {
                         break;
                     }
                     WSGroup thisGroup = this[nNewidx] as WSGroup;
                     WSGroup otherGroup1 = otherGroup[i] as WSGroup;
                     thisGroup.Update(otherGroup1);
                 }
             }

             Finial();
         }

         /// <summary>
         /// The full check comes before the presence check, so once the list is full, every
         /// remaining incoming group is reported in strFullField, even one equal to an existing
         /// group. An added group gets the current count as its sequence and is stored as the same
         /// object. Finial is not called here.
         /// </summary>
         public void MergeGroup(WSGroups<T> otherGroup, ref string strFullField)
         {
            
             foreach(T tItem in otherGroup.m_rList)
             {
                 WSGroup srcGroup = tItem as WSGroup;
                 bool bExist = false;
                 foreach (T tThisItem in m_rList)
                 {
                     WSGroup thisGroup = tThisItem as WSGroup;
                     if (thisGroup.Equals(srcGroup))
                     {
                         bExist = true;
                         break;
                     }
                 }

                 if (IsFull)
                 {
                     //说明自己是满的
                     strFullField += "\r\n" + srcGroup.ToText();
                 }
                 else if (!bExist)
                 {
                     srcGroup.SetSeq(m_rList.Count);
                     m_rList.Add(tItem);
                 }
                 

             }


         }



         /// <summary>
         /// Example: MaxCount 2 with two groups is full; a negative MaxCount never is.
         /// </summary>
         public bool IsFull
         {
             get 
             {
                 if ((this.Count < this.MaxCount) || (this.MaxCount<0))
                 {
                     return false;
                 }
                 return true;
             }
         }


         /// <summary>
         /// Walks backward, giving each group its current index as its sequence before checking
         /// whether it is empty. Removing a group does not renumber the groups above it, which were
         /// already numbered.
         /// </summary>
         public void Finial()
         {
             for (int i = m_rList.Count - 1; i >= 0; --i)
             {
                 T tItem = m_rList[i];
                 WSGroup item = tItem as WSGroup;
                 item.Finial(i);
                 if (item.IsEmpty(true))
                 {
                     m_rList.RemoveAt(i);
                 }
             }
         }





        /// <summary>
        /// The sequence part of the ID selects the group and must be below MaxCount unless there is
        /// no cap: with MaxCount 3, an ID with sequence 5 returns false and changes nothing. Every
        /// group with that sequence receives the field, and the result from the last one is
        /// returned. If none matches and there is room, a new group is appended only when its
        /// SetField succeeds.
        /// </summary>
        public bool SetField(ref WSField rField)
         {
             WCFieldID fID = rField.GetID();
             WCFieldCateID cateID = WSField.GetCateID(fID);
             UInt16 nGroupID = WSField.GetFieldSeq(fID);

             bool bRet = false;

             if ((nGroupID < this.MaxCount) || (this.MaxCount < 0))
             {

                     bool bExist = false;
                     foreach(T tItem in m_rList)
                     {
                         WSGroup item = tItem as WSGroup;
                        if(item.GetCurrSeq()== nGroupID)
                        {
                            bExist = true;

                            bRet = item.SetField(cateID ,ref rField);
                        }
                     }

                     if (!bExist)
                     {
                         //可能该组未建立起来, 那么就插入第一个空的组
                         if(!IsFull)
                         {
                             T grp =  new T();
                             WSGroup item = grp as WSGroup ;
                             bRet = item.SetField(cateID, ref rField);
                             if(bRet)
                             {
                                 m_rList.Add(grp);
                             }
                         }

                     }


                     
                 
             }
             else
             {
                 bRet = false;
             }


             return bRet;


         }


         /// <summary>
         /// Searches from the end for the first group with the ID's sequence and removes the field
         /// of that category; a group left with no fields is dropped. Returns false when no group
         /// matches.
         /// </summary>
         public bool RemoveField(WCFieldID fID)
         {
             WCFieldCateID cateID = WSField.GetCateID(fID);
             UInt16 nGroupID = WSField.GetFieldSeq(fID);

             bool bRet = false;

             for (int i = m_rList.Count-1; i >=0 ; --i)
             {
                 T grp = m_rList[i];
                 WSGroup item = grp as WSGroup;

                 if (item.GetCurrSeq() == nGroupID)
                 {
                     bRet = item.RemoveField(cateID);
                     if (item.Count == 0)
                     {
                         m_rList.Remove(grp);
                     }
                     break;
                 }

             }


             return bRet;


         }



         public void Clear()
         {
             m_rList.Clear();
         }

         /// <summary>
         /// Returns the field of the ID's category from the first group whose sequence matches, or
         /// null when no group has that sequence.
         /// </summary>
         public WSField GetField(WCFieldID fID)
         {

             WCFieldCateID cateID = WSField.GetCateID(fID);
             UInt16 nGroupID = WSField.GetFieldSeq(fID);

             foreach (T grp in m_rList)
             {
                 WSGroup item = grp as WSGroup;
                 if (item.GetCurrSeq() == nGroupID)
                 {
                     return item[cateID];

                 }

             }


             return null;
         }

        /// <summary>
        /// Appends every group's field IDs to the caller's list without clearing it first.
        /// </summary>
        public void GetAllFieldID(ref List<WCFieldID> lFieldID)
        {
            foreach (T tItem in m_rList)
            {
                WSGroup group = tItem as WSGroup;
               group.GetAllFieldID(ref lFieldID);
            }

        }

        /// <summary>
        /// Each group's text is followed by a CRLF; an empty list yields "".
        /// </summary>
        public string ToText()
        {

            string strInfo = "";
            foreach (T tItem in m_rList)
            {
                WSGroup group = tItem as WSGroup;
                strInfo += group.ToText()+"\r\n";
            }
            return strInfo;
 
        }
        /// <summary>
        /// Only the upper bound is checked; a negative index throws from List.RemoveAt.
        /// </summary>
        public void Remove(int nIdx)
        {
            if (nIdx >= this.Count)
            {
                return;
            }

            m_rList.RemoveAt(nIdx);

        }



    }

}
