/*
 * Holds string constants used as event identifiers; the class has no other members. Because they
 * are const, each value is copied into referencing code at compile time, so a changed value takes
 * effect only where that code is rebuilt.
 */
using UnityEngine;

namespace LoveDance.Client.Common
{
    public class UmengEventDef
    {
        /// <summary>
        /// The value is what any consumer receives, and several values differ from the lowercased
        /// name, such as JINGQUAN_MFZ_ONE holding jinquan_mzd_one, so search by value when tracing
        /// an event.
        /// </summary>
        public const string XINGYUN_MF = "xingyun_mf";
        public const string XINGYUN_MF_HUOYUE = "xingyun_mf_huoyue_in";
        /// <summary>
        /// Each value from here to BIND_MBI_MFZ_TEN ends in _slide, _click, _one or _ten.
        /// </summary>
        public const string JINQUAN_MFZ_SLIDE = "jinquan_mfz_slide";
        public const string JINGQUAN_MFZ_CLICK = "jinquan_mfz_click";
        public const string JINGQUAN_MFZ_ONE = "jinquan_mzd_one";
        public const string JINGQUAN_MFZ_TEN = "jiquan_mfz_ten";
        public const string MBI_MFZ_SLIDE = "mbi_mfz_slide";
        public const string MBI_MFZ_CLICK = "mbi_mfz_click";
        public const string MBI_MFZ_ONE = "mbi_mfz_one";
        public const string MBI_MFZ_TEN = "mbi_mfz_ten";
        public const string BIND_MBI_MFZ_ONE = "bind_mbi_mfz_one";
        public const string BIND_MBI_MFZ_TEN = "bind_mbi_mfz_ten";
        /// <summary>
        /// Values here share the mofa_sd prefix; MOFA_SD_SEND_ALL and MOFA_SD_XUYUAN hold the
        /// spellings sent_all and xunyuan.
        /// </summary>
        public const string MOFA_SD_BUILD_IN = "mofa_sd_build_in";
        public const string MOFA_SD_FAST_IN = "mofa_sd_fast_in";
        public const string MOFA_SD_HUOYUE_IN = "mofa_sd_huoyue_in";
        public const string MOFA_SD_GET_ALL = "mofa_sd_get_all";
        public const string MOFA_SD_SEND_ALL = "mofa_sd_sent_all";
        public const string MOFA_SD_PAY_TILI = "mofa_sd_pay_tili";
        public const string MOFA_SD_CUO = "mofa_sd_cuo";
        public const string MOFA_SD_XUYUAN = "mofa_sd_xunyuan";
        public const string MOFA_SD_SUIPIAN = "mofa_sd_suipian";
        public const string SHIKONG_ZT_BUILD_IN = "shikong_zt_build_in";
        public const string SHIKONG_ZT_FINDING = "shikong_zt_finding";
        /// <summary>
        /// The value is spelled create, not creat.
        /// </summary>
        public const string SHIKONG_ZT_CREAT = "shikong_zt_create";
        public const string WUTUAN_BUILD_IN = "wutuan_build_in";
        public const string WUTUAN_MYPARTY = "wutuan_myparty";
        public const string WUTUAN_MYPARTY_INFO = "wutuan_myparty_info";
        public const string WUTUAN_GIVE = "wutuan_give";
        public const string WUTUAN_HUODONG_FIRE = "wutuan_huodong_fire";
        /// <summary>
        /// The value ends in bigmother, not dama.
        /// </summary>
        public const string WUTUAN_HUODONG_DAMA = "wutuan_huodong_bigmother";
        public const string WUTUAN_HUODONG_SECRET = "wutuan_huodong_secret";
        public const string PINTU_PT = "pintu_pt";
        public const string SHANGDIAN_BUILD_IN = "shangdian_sdj_build_in";
        public const string SHANGDIAN_BUY_TUANGOU = "shangdian_sdj_buy_tuang";
        public const string SHANGDIAN_BUY_XIANLIANG = "shangdian_sdj_buy_xianl";
        public const string SHANGDIAN_BUY_JINGMH = "shangdian_sdj_buy_jingmh";
        public const string MOFA_MGF_BUILD_IN = "mofa_mgf_build_in";
        public const string MOFA_MGF_GUANZHU = "mofa_mgf_mofgz";
        public const string MOFA_MGF_JINGJIE = "mofa_mgf_mofjj";
        /// <summary>
        /// The value begins tujain, unlike the other tujian values.
        /// </summary>
        public const string TUJIAN_MOFA = "tujain_mofa";
        public const string TUJIAN_MALL = "tujian_mall";
        public const string TUJIAN_MYBAG = "tujian_mybag";
        public const string TUJIAN_INFO = "tujian_info";
        public const string TUJIAN_WORLD = "tujian_world";
        public const string SHIKONG_PHOTO_MUMA = "shikong_photo_muma";
        public const string SHIKONG_PHOTO_BEAR = "shikong_photo_bear";
        /// <summary>
        /// The last five values use PascalCase without underscores, unlike the lowercase style
        /// above, and ordinal string comparison does not equate the two cases.
        /// </summary>
        public const string APPLYAUTOROOM = "ApplyAutoRoom";
        public const string AUTOMATCH = "AutoMatch";
        public const string ACTIVEMATCH = "ActiveMatch";
        public const string APPLY_ACTIVEROOM = "ApplyActiveRoom";
        public const string SMALLTOBIG = "SmallToBig";

    }
}
