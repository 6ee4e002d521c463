/*
 * Holds card recognition data as serializable entities: a rectangle, a character with its
 * rectangle, and groups of WSField entries keyed by category ID. WSGroup keeps its fields in one
 * list guarded by a private lock object, and its indexer is the lookup that most other members go
 * through. The derived groups expose named string properties that read through GetFieldString and
 * write through SetFieldString, which updates the matching field or adds a new one. ToText builds
 * labelled text, using field names taken from the global display card for the sequence of the
 * group's first field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WSBUtility;

namespace MiriVio
{
    [Serializable]
    public class WSRect : System.Runtime.Serialization.ISerializable
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        // default constructor
        public WSRect()
        {
            left = 0;
            top = 0;
            right = 0;
            bottom = 0;
        }

        /// <summary>
        /// Emits the four edges with no separators, in left, right, top, bottom order; for example,
        /// left 1, top 2, right 3, bottom 4 gives "l=1r=3t=2b=4".
        /// </summary>
        public override string ToString()
        {
            return "l="+left.ToString()+"r="+right.ToString()+"t="+top.ToString()+"b="+bottom.ToString();
        }

        #region ISerializable 成员
        /// <summary>
        /// The value names written here must match the ones read back in the deserialization
        /// constructor below, or existing serialized data will no longer load.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext sc)
        {
            info.AddValue("WSRect.left", left);
            info.AddValue("WSRect.top", top);
            info.AddValue("WSRect.right", right);
            info.AddValue("WSRect.bottom", bottom);
        }

        public WSRect(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            left = (int)info.GetValue("WSRect.left", typeof(int));
            top = (int)info.GetValue("WSRect.top", typeof(int));
            right = (int)info.GetValue("WSRect.right", typeof(int));
            bottom = (int)info.GetValue("WSRect.bottom", typeof(int));
        }
        #endregion
    }

    public class WSChar
    {
        public string m_strCand;
        public WSRect m_rect;
    }
    
    public class WSGroup
    {
        protected List<WSField> m_rField;
        private Object thislock = new Object();
    
        public WSGroup()
        {
            m_rField = new List<WSField>();
        }

        /// <summary>
        /// Returns true only when every field reports empty, so a group with no fields counts as
        /// empty; bIncSpace is passed through unchanged to each field's own check.
        /// </summary>
        public bool IsEmpty(bool bIncSpace = false)
        {
            lock (thislock)
            {
                foreach (WSField fd in m_rField)
                {
                    if (!fd.IsEmpty(bIncSpace))
                        return false;
                }
            }
            return true;
        }

        public virtual string ToText()
        {
            return "";
        }

        /// <summary>
        /// Scans in list order and returns the first field whose category matches, or null. Update
        /// and the Equals overrides call this while already holding thislock, which works because
        /// C# lock is reentrant on the same thread.
        /// </summary>
        public WSField this[WCFieldCateID fCateID]
        {
            get
            {
                lock (thislock)
                {
                    foreach (WSField field in m_rField)
                    {
                        if (field.GetCateID() == fCateID)
                        {
                            return field;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Merges another group by category: a matching field here is updated from the incoming
        /// one, and an unmatched one is appended as the same object, so both groups then hold that
        /// WSField instance.
        /// </summary>
        public void Update(WSGroup otherws)
        {
            WSField tField;
            lock (thislock)
            {
                foreach (WSField field in otherws.m_rField)
                {
                    tField = this[field.GetCateID()];
                    if (tField!=null)
                    {
                        tField.Update(field);
                    }
                    else
                    {
                        m_rField.Add(field);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the indexer's result, so null means the category is absent.
        /// </summary>
        protected WSField GetField(WCFieldCateID fid)
        {
            WSField field = this[fid];
            return field;
        }

        /// <summary>
        /// Returns an empty string for an absent category, which lets callers test Length without a
        /// null check.
        /// </summary>
        protected string GetFieldString(WCFieldCateID fid)
        {
            WSField field = this[fid];
            if (field != null)
                return field.ToString();
            else
                return "";
        }

        /// <summary>
        /// An absent category gets a new field with sequence 0, so a field created this way does
        /// not inherit the sequence of the group's other fields.
        /// </summary>
        protected void SetFieldString(WCFieldCateID fid, string strValue)
        {
            WSField field = this[fid];
            if (field != null)
            {
                field.SetValue(strValue);
            }
            else
            {
                field = new WSField(fid, 0, strValue);
                SetField(fid, ref field);
            }
        }

        /// <summary>
        /// Reports the side of the first field that has bin info and a side other than CS_NOLINK;
        /// fields with no bin info are skipped, and CS_NOLINK is returned when no field qualifies.
        /// </summary>
        public CARDSIDE CardSide
        {
            get
            {
                lock (thislock)
                {
                    foreach (WSField field in m_rField)
                    {
                        if (field.GetBinInfo() != null && field.GetBinInfo().Side != CARDSIDE.CS_NOLINK)
                            return field.GetBinInfo().Side;
                    }
                }
                return CARDSIDE.CS_NOLINK;
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so IDs from several groups can be
        /// gathered into one list.
        /// </summary>
        public void GetAllFieldID(ref List<WCFieldID> lFieldID)
        {
            lock (thislock)
            {
                foreach (WSField field in m_rField)
                {
                    lFieldID.Add(field.GetID());
                }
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
        /// Scans from the end and removes only the last field of that category, returning false
        /// when none matches.
        /// </summary>
        public bool RemoveField(WCFieldCateID fCateID)
        {
            lock (thislock)
            {
                for (int i = m_rField.Count - 1; i >= 0; i--)
                {
                    WSField field = m_rField[i];
                    if (field.GetCateID() == fCateID)
                    {
                        m_rField.RemoveAt(i);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the sequence of the first field only, on the assumption that SetSeq keeps all
        /// fields on one sequence; returns -1 for an empty group.
        /// </summary>
        public int GetCurrSeq()
        {
            lock (thislock)
            {
                foreach (WSField field in m_rField)
                {
                    return field.GetSeq();
                }
            }
            return -1;
        }

        public void SetSeq(int nSeq)
        {
            lock (thislock)
            {
                foreach (WSField field in m_rField)
                {
                    field.SetSeq(nSeq);
                }
            }
        }

        /// <summary>
        /// Replaces at most one existing field of the category (the last one found) and then
        /// appends rField, so the new field moves to the end of the list. The result is true in
        /// every case.
        /// </summary>
        public bool SetField(WCFieldCateID fCateID, ref WSField rField)
        {
            lock (thislock)
            {
                int i;
                for (i = m_rField.Count - 1; i >= 0; i--)
                {
                    WSField field = m_rField[i];
                    if (field.GetCateID() == fCateID)
                    {
                        m_rField.RemoveAt(i);
                        break;
                    }
                }
                //只添加一笔记录
                m_rField.Add(rField);
            }
            return true;
        }

        /// <summary>
        /// Forwards nIdx to every field under the lock.
        /// </summary>
        public void Finial(int nIdx)
        {
            lock (thislock)
            {
                foreach (WSField field in m_rField)
                {
                    field.Finial(nIdx);
                }
            }
        }
    }

    [Serializable]
    public class WSOrgianGroup : WSGroup,System.Runtime.Serialization.ISerializable
    {
        #region ISerializable 成员
        /// <summary>
        /// Serializes the whole field list under a name specific to this class, so only this
        /// class's deserialization constructor reads it back.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext sc)
        {
            info.AddValue("WSOrgianGroup.m_rField", m_rField);
        }

        /// <summary>
        /// The implicit base constructor first creates an empty list, which is then replaced by the
        /// deserialized one; thislock still gets its initializer.
        /// </summary>
        public WSOrgianGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            m_rField = (List<WSField>)info.GetValue("WSOrgianGroup.m_rField", typeof(List<WSField>));
        }
        #endregion

        public WSOrgianGroup ():base()
        {
        }

        /// <summary>
        /// Two groups are equal when the Position, Department, Company and Pronu_Company lookups
        /// compare equal with the == operator of WSField; fields of other categories are ignored.
        /// </summary>
        public override bool Equals(Object obj)
        {
            WSOrgianGroup other = obj as WSOrgianGroup;
            if (other == null)
                return false;
            if (this[WCFieldCateID.Position] == other[WCFieldCateID.Position]
                && this[WCFieldCateID.Department] == other[WCFieldCateID.Department]
                && this[WCFieldCateID.Company] == other[WCFieldCateID.Company]
                && this[WCFieldCateID.Pronu_Company] == other[WCFieldCateID.Pronu_Company])
                return true;
            else
                return false;
        }
        public string Company
        {
            get
            {
                return GetFieldString(WCFieldCateID.Company);
            }
            set
            {
                SetFieldString(WCFieldCateID.Company, value);
            }
        }

        public string Department
        {
            get
            {
                return GetFieldString(WCFieldCateID.Department);
            }
            set
            {
                SetFieldString(WCFieldCateID.Department, value);
            }
        }

        public string Position
        {
            get
            {
                return GetFieldString(WCFieldCateID.Position);
            }
            set
            {
                SetFieldString(WCFieldCateID.Position, value);
            }
        } 

        /// <summary>
        /// An empty or null value clears the phonetic field through SetFieldString rather than
        /// removing it. Otherwise the new field copies the Company field's sequence, side and
        /// rectangle so it is tied to the same place on the card. If there is no Company field, it
        /// gets sequence 0 and CS_NOLINK.
        /// </summary>
        public void SetCompanyPhonetic(string strPhonetic)
        {
            if (string.IsNullOrEmpty(strPhonetic))
            {
                SetFieldString(WCFieldCateID.Pronu_Company, "");
                return;
            }
            WSField fd = GetField(WCFieldCateID.Company);
            if (fd != null)
            {
                WSBinField wbf = new WSBinField();
                wbf.Side = fd.Side;
                if (fd.GetBinInfo() != null)
                    wbf.Rectangle = fd.GetBinInfo().Rectangle;
                WSField fd1 = new WSField(WCFieldCateID.Pronu_Company,fd.GetSeq(),strPhonetic);
                fd1.SetBinData(wbf);
                SetField(WCFieldCateID.Pronu_Company, ref fd1);
            }
            else
            {
                WSBinField wbf = new WSBinField();
                wbf.Side = CARDSIDE.CS_NOLINK;
                WSField fd1 = new WSField(WCFieldCateID.Pronu_Company,0,strPhonetic);
                fd1.SetBinData(wbf);
                SetField(WCFieldCateID.Pronu_Company, ref fd1);
            }
        }

        public string CompanyPhonetic
        {
            get
            {
                return GetFieldString(WCFieldCateID.Pronu_Company);
            }
            set
            {
                SetCompanyPhonetic(value);
            }
        }

        /// <summary>
        /// Gives the first non-empty of Company, Department and Position, in that priority, or an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            if (Company.Length != 0)
                return Company;
            else if (Department.Length != 0)
                return Department;
            else if (Position.Length != 0)
                return Position;
            return "";
        }

        /// <summary>
        /// Labels are looked up with the sequence of the first field in the list. With all three
        /// values set, the output is "PositionName: value DepartmentName: value CompanyName:
        /// value"; when Company is empty, a trailing space remains. An empty group yields an empty
        /// string without touching the global display card.
        /// </summary>
        public override string ToText()
        {
            string strVal = "";
            if (m_rField.Count > 0)
            {
                int seq = m_rField[0].GetSeq();
                if (Position.Length != 0)
                {
                    strVal += XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WSField.GetFieldID(WCFieldCateID.Position,seq),true);
                    strVal += ": " + Position + " ";
                }
                if (Department.Length != 0)
                {
                    strVal += XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WSField.GetFieldID(WCFieldCateID.Department,seq),true);
                    strVal += ": " + Department + " ";
                }
                if (Company.Length != 0)
                {
                    strVal += XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WSField.GetFieldID(WCFieldCateID.Company,seq),true);
                    strVal += ": " + Company;
                }
            }
            return strVal;
        }
    }

    [Serializable]
    public class WSUserCustomGroup : WSGroup,System.Runtime.Serialization.ISerializable
    {
        #region ISerializable 成员
        /// <summary>
        /// Uses its own value name, so data serialized from WSOrgianGroup cannot be read by this
        /// class's constructor.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext sc)
        {
            info.AddValue("WSUserCustomGroup.m_rField", m_rField);
        }

        public WSUserCustomGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            m_rField = (List<WSField>)info.GetValue("WSUserCustomGroup.m_rField", typeof(List<WSField>));
        }
        #endregion

        public WSUserCustomGroup ():base()
        {
        }

        /// <summary>
        /// Compares only the head and content lookups with the == operator of WSField.
        /// </summary>
        public override bool Equals(Object obj)
        {
            WSUserCustomGroup other = obj as WSUserCustomGroup;
            if (other == null)
                return false;
            if (this[WCFieldCateID.User_Custom_Head] == other[WCFieldCateID.User_Custom_Head]
                && this[WCFieldCateID.User_Custom_Content] == other[WCFieldCateID.User_Custom_Content])
                return true;
            else
                return false;
        }

        public string Content
        {
            get
            {
                return GetFieldString(WCFieldCateID.User_Custom_Content);
            }
            set
            {
                SetFieldString(WCFieldCateID.User_Custom_Content, value);
            }
        }

        public string Head
        {
            get
            {
                return GetFieldString(WCFieldCateID.User_Custom_Head);
            }
            set
            {
                SetFieldString(WCFieldCateID.User_Custom_Head, value);
            }
        }

        /// <summary>
        /// Prefers Content over Head, so Head shows only when Content is empty.
        /// </summary>
        public override string ToString()
        {
            if (Content.Length != 0)
                return Content;
            if (this.Head.Length != 0)
                return Head;
            return "";
        }

        /// <summary>
        /// Nothing is produced unless Content is set. A custom Head serves as the label; otherwise
        /// the display card's name for the content field at the first field's sequence is used, for
        /// example "Label: text".
        /// </summary>
        public override string ToText()
        {
            string strVal = "";
            if (m_rField.Count > 0 && Content.Length != 0)
            {
                int seq = m_rField[0].GetSeq();
                if (this.Head.Length != 0)
                {
                    strVal = this.Head + ": " + Content;
                }
                else
                {
                    strVal = XGlobalStorage.GetGlobalX().DisplayCard.FieldName(WSField.GetFieldID(WCFieldCateID.User_Custom_Content,seq), true) + ": " + Content;
                }
            }
            return strVal;
        }
    }

    
}
