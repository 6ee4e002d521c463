/*
 * Describes user-defined entries attached to a WCFieldID, plus CategoryX, a plain record of
 * category id, name, parent id and tree path. CheckValidate holds the validation rule: a non-empty
 * name is always required, and UD_ASIA and UD_ALPHA also need a non-empty key.
 * Update(WCUserDefine) applies that rule and throws on failure, while Update(string, string,
 * WCUDUserfor) assigns with no check. ToString falls back to the shared XGlobalStorage display
 * card, so XGlobalStorage.SetGlobalX must have been called before an entry without a name is
 * turned into text.
 */
using System;
using System.Linq;

namespace MiriVio
{
    public class CategoryX
    {
        public string CategoryID
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }

        public string ParentID
        {
            get;
            set;
        }

        public string CategoryTreePath
        {
            get;
            set;
        }
    }

    //This class include the information of one user define control
    public class WCUserDefine
    {
	    //Which control this user-defined belong to
        public WCFieldID FieldID
        {
            get;
            set;
        }

        //User-defined GUI caption,it can be null,but at the same time, the user-defined key must be not blank
        public string Name
        {
            get;
            set;
        }

        //User-defined key
	    public string Key
        {
            get;
            set;
        }

        //Real save at database  "Is_Temp"
        //use to control  the format "P" or "P-userdefined"
        public bool IsTemp
        {
            get;
            set;
        }

        public WCUDUserfor UserFor
        {
            get;
            set;
        }

        /// <summary>
        /// Only Name is checked here. The key and UserFor rules applied by CheckValidate are not
        /// considered, so an entry can pass this test and still fail CheckValidate.
        /// </summary>
        public bool IsValidate()
        {
            if (Name != null && Name.Length > 0)
            {
                return true;
            }
            return false;
        }

        public WCUserDefine()
        {
            IsTemp = false;
        }

        /// <summary>
        /// Examples: ("Tel", "", UD_ALPHA) gives VUFKEYEMPTY, ("", "k", UD_ASIA) gives
        /// VUFNAMEEMPTY, and ("Tel", null, UD_UNRECOG) gives VUFSUCCESS, as does any UserFor value
        /// not listed in the switch.
        /// </summary>
        public static ValidateUsefor CheckValidate(string strName, string strKey, WCUDUserfor usfor)
        {
            if (strName != null && strName.Length > 0)
            {
                switch (usfor)
                {
                    case WCUDUserfor.UD_UNRECOG:
                    default:
                        return ValidateUsefor.VUFSUCCESS;
                    case WCUDUserfor.UD_ASIA:
                    case WCUDUserfor.UD_ALPHA:
                        if(strKey == null || strKey.Length == 0)
                        {
                            return ValidateUsefor.VUFKEYEMPTY;
                        }
                        else
                        {
                            return ValidateUsefor.VUFSUCCESS;
                        }
                }
            }
            else
            {
                return ValidateUsefor.VUFNAMEEMPTY;
            }

        }

        //Copy from the other one class
        public WCUserDefine Clone()
        {
            WCUserDefine zResult = new WCUserDefine();
            zResult.FieldID = FieldID;
            zResult.Name    = Name;
            zResult.UserFor = UserFor;
            zResult.Key     = Key;
            zResult.IsTemp  = IsTemp;
            return zResult;
        }

        public void Update(WCUserDefine other)
        {
            // Unlike Clone, IsTemp is not copied, so this entry keeps its own flag. The other
            // entry must not be null.
            if (CheckValidate(other.Name, other.Key, other.UserFor) == ValidateUsefor.VUFSUCCESS)
            {
                FieldID = other.FieldID;
                Name    = other.Name;
                UserFor = other.UserFor;
                Key     = other.Key;
            }
            else
            {
                throw new Exception("not validate update fail");
            }
        }

        public override string ToString()
        {
            if (IsValidate())
            {
                return Name;
            }
            else if (IsTemp)
            {
                // With no name, a temp entry passes false to FieldName and a normal entry passes
                // true. GetGlobalX must not return null here.
                return XGlobalStorage.GetGlobalX().DisplayCard.FieldName(FieldID, false);
            }
            else
            {
                return XGlobalStorage.GetGlobalX().DisplayCard.FieldName(FieldID, true);
            }
        }

        public void Update(string strName, string strKey, WCUDUserfor userfor)
        {
            // Nothing is validated here, and FieldID and IsTemp stay unchanged.
            Key = strKey;
            Name = strName;
            UserFor = userfor;
        }
    }
}
