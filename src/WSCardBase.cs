/*
 * Gathers the storage slots of one card: shared field groups for phone, e-mail, web, instant
 * messaging, address and date, one category field, three multi-field slots, and indexed
 * collections of name, custom and organization groups. None of them is initialized in this class.
 */
namespace MiriVio
{
    public class WSCardBase
    {

        protected WSGroupShare m_gsPhone;             //电话组
        protected WSGroupShare m_gsEmail;            //电子邮件组
        protected WSGroupShare m_gsWeb;               //网站组
        protected WSGroupShare m_gsIms;                //即时通讯
        protected WSGroupShare m_gsAddr;                //地址组
        protected WSCateField m_gsCate;               //类别组
        protected WSGroupShare m_gsDate;                //日期组

        protected WSMultiField m_gfPic;             //照片组
        protected WSMultiField m_rNormalField;      //一般字段组
        protected WSMultiField m_UserDefine;          //用户自定义字段

        protected WSGroups<WSNameGroup> m_NameGroups;
        protected WSGroups<WSUserCustomGroup> m_UserCustomGroups;
        protected WSGroups<WSOrgianGroup> m_nOrganizations; 

    }

}
