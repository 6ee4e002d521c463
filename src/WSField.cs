/*
 * A card field holds a category, a sequence within that category, a text value and an optional
 * placement on the card image. Category and sequence pack into a WCFieldID as (category << 4) |
 * sequence, and a shift and a mask unpack them. Fields sort by category and then by sequence, but
 * they compare equal by category and text alone. They serialize through named entries that the
 * matching constructor reads back.
 */
using System;
using System.Runtime.Serialization;

namespace MiriVio
{
    //where a field sits on the card image
    [Serializable]
    public class WSBinField
    {
        /// <summary>
        /// Side defaults to CS_NOLINK, the first CARDSIDE member, until it is set.
        /// </summary>
        public CARDSIDE Side
        {
            get;
            set;
        }

        public WSRect Rectangle
        {
            get;
            set;
        }
    }

    public class WSMultiField
    {
    }

    /// <summary>
    /// one field of a card: category, sequence in the category, value, and where it sits on the card image
    /// </summary>
    [Serializable]
    public class WSField : ISerializable, IComparable<WSField>
    {
        private WCFieldCateID m_nCate;
        private int m_nSeq;
        private string m_strValue;
        /// <summary>
        /// This may stay null, in which case Side reports CS_NOLINK.
        /// </summary>
        private WSBinField m_binField;

        public WSField(WCFieldCateID nCate, int nSeq, string strValue)
        {
            m_nCate = nCate;
            m_nSeq = nSeq;
            m_strValue = strValue;
        }

        /// <summary>
        /// Builds a field with a null value from a packed id; for example, 290 becomes Home_TEL
        /// (18) at sequence 2.
        /// </summary>
        public WSField(WCFieldID fID)
            : this(GetCateID(fID), GetFieldSeq(fID), null)
        {
        }

        public static WCFieldID GetFieldID(WCFieldCateID nCate, int nSeq)
        {
            // nSeq is ORed in without a mask, so it must lie in 0–15 to round-trip: Home_TEL (18)
            // with sequence 2 packs to 288 | 2 = 290.
            return (WCFieldID)(((int)nCate << 4) | nSeq);
        }

        public static WCFieldCateID GetCateID(WCFieldID fID)
        {
            return (WCFieldCateID)((int)fID >> 4);
        }

        public static UInt16 GetFieldSeq(WCFieldID fID)
        {
            // Keeps only the low four bits, so the result is 0–15; for example, 290 & 0xF = 2.
            return (UInt16)((int)fID & 0xF);
        }

        public WCFieldID GetID()
        {
            return GetFieldID(m_nCate, m_nSeq);
        }

        public WCFieldCateID GetCateID()
        {
            return m_nCate;
        }

        public int GetSeq()
        {
            return m_nSeq;
        }

        public void SetSeq(int nSeq)
        {
            m_nSeq = nSeq;
        }

        public void Finial(int nSeq)
        {
            SetSeq(nSeq);
        }

        public void SetValue(string strValue)
        {
            m_strValue = strValue;
        }

        public WSBinField GetBinInfo()
        {
            return m_binField;
        }

        public void SetBinData(WSBinField binField)
        {
            m_binField = binField;
        }

        public CARDSIDE Side
        {
            get
            {
                if (m_binField == null)
                {
                    return CARDSIDE.CS_NOLINK;
                }
                return m_binField.Side;
            }
        }

        /// <summary>
        /// With bIncSpace set, a value made only of whitespace also counts as empty; a null value
        /// is empty either way.
        /// </summary>
        public bool IsEmpty(bool bIncSpace)
        {
            if (bIncSpace)
            {
                return string.IsNullOrWhiteSpace(m_strValue);
            }
            return string.IsNullOrEmpty(m_strValue);
        }

        /// <summary>
        /// Copies the value and the placement but keeps this field's category and sequence. The
        /// WSBinField reference is shared, not cloned.
        /// </summary>
        public void Update(WSField other)
        {
            m_strValue = other.m_strValue;
            m_binField = other.m_binField;
        }

        public override string ToString()
        {
            if (m_strValue == null)
            {
                return "";
            }
            return m_strValue;
        }

        public string ToText()
        {
            // The label comes from the global display card's FieldName for this field's packed id.
            return XGlobalStorage.GetGlobalX().DisplayCard.FieldName(GetID(), true) + ": " + ToString();
        }

        public int CompareTo(WSField other)
        {
            // Orders by the category's declaration order and then by sequence. The value plays no
            // part, so this ordering and == use different keys.
            if (m_nCate != other.m_nCate)
            {
                return m_nCate.CompareTo(other.m_nCate);
            }
            return m_nSeq.CompareTo(other.m_nSeq);
        }

        //the same field: same category and same value
        public static bool operator ==(WSField a, WSField b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            // Sequence and placement are ignored, and a null value equals an empty one because
            // ToString maps null to "".
            return a.m_nCate == b.m_nCate && a.ToString() == b.ToString();
        }

        public static bool operator !=(WSField a, WSField b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as WSField);
        }

        public override int GetHashCode()
        {
            // Uses the same category and ToString text as ==, so fields that compare equal also
            // hash alike.
            return m_nCate.GetHashCode() ^ ToString().GetHashCode();
        }

        #region ISerializable 成员
        public void GetObjectData(SerializationInfo info, StreamingContext sc)
        {
            // These key strings must match the ones the deserialization constructor below reads.
            info.AddValue("WSField.m_nCate", m_nCate);
            info.AddValue("WSField.m_nSeq", m_nSeq);
            info.AddValue("WSField.m_strValue", m_strValue);
            info.AddValue("WSField.m_binField", m_binField);
        }

        public WSField(SerializationInfo info, StreamingContext ctxt)
        {
            m_nCate = (WCFieldCateID)info.GetValue("WSField.m_nCate", typeof(WCFieldCateID));
            m_nSeq = (int)info.GetValue("WSField.m_nSeq", typeof(int));
            m_strValue = (string)info.GetValue("WSField.m_strValue", typeof(string));
            m_binField = (WSBinField)info.GetValue("WSField.m_binField", typeof(WSBinField));
        }
        #endregion
    }
}
