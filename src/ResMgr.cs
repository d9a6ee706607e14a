/*
 * Supplies every image and the icon the UI draws through one IResourceTable, in two sets with the
 * same members. LargeResourceTable returns the _2x resources from ResourceUnlimited, and
 * NormalResourceTable returns the plain ones. ResMgr picks one set a single time, in its static
 * constructor, from DpiHelper.Scaled, and shares that instance through Table. Neither table holds
 * state or caches anything; each property read goes straight to the matching ResourceUnlimited
 * member. Because the choice is fixed at first use, a later DPI change does not switch sets.
 */
using System.Drawing;
using System.Resources;
using Zenvitor.Unlimited.Resources;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// The set used when DpiHelper.Scaled is true. Its members mirror NormalResourceTable one for
    /// one and in the same order. An image added to IResourceTable needs a _2x getter here and a
    /// plain getter there, and comparing the two lists side by side shows a missing entry.
    /// </summary>
    class LargeResourceTable : IResourceTable
    {
        /// <summary>
        /// Each header button has Normal, Hover and Down images, each backed by its own resource.
        /// </summary>
        public Image HeaderMinBtnNormal { get { return ResourceUnlimited.min_normal_2x; } }
        public Image HeaderMinBtnHover { get { return ResourceUnlimited.min_hover_2x; } }
        public Image HeaderMinBtnDown { get { return ResourceUnlimited.min_down_2x; } }

        public Image HeaderMaxBtnNormal { get { return ResourceUnlimited.max_normal_2x; } }
        public Image HeaderMaxBtnHover { get { return ResourceUnlimited.max_hover_2x; } }
        public Image HeaderMaxBtnDown { get { return ResourceUnlimited.max_down_2x; } }

        public Image HeaderRestoreBtnNormal { get { return ResourceUnlimited.restore_normal_2x; } }
        public Image HeaderRestoreBtnHover { get { return ResourceUnlimited.restore_hover_2x; } }
        public Image HeaderRestoreBtnDown { get { return ResourceUnlimited.restore_down_2x; } }

        public Image HeaderCloseBtnNormal { get { return ResourceUnlimited.close_normal_2x; } }
        public Image HeaderCloseBtnHover { get { return ResourceUnlimited.close_hover_2x; } }
        public Image HeaderCloseBtnDown { get { return ResourceUnlimited.close_down_2x; } }

        public Image HeaderMenuNormal { get { return ResourceUnlimited.top_menu_set_normal_2x; } }
        public Image HeaderMenuHover { get { return ResourceUnlimited.top_menu_set_hover_2x; } }
        public Image HeaderMenuDown { get { return ResourceUnlimited.top_menu_set_down_2x; } }

        /// <summary>
        /// The message and account headers add a fourth image, Alert, backed by a separate alert_
        /// resource rather than a variant of the normal one.
        /// </summary>
        public Image HeaderMessageNormal { get { return ResourceUnlimited.message_2x; } }
        public Image HeaderMessageHover { get { return ResourceUnlimited.message_hover_2x; } }
        public Image HeaderMessageDown { get { return ResourceUnlimited.message_down_2x; } }
        public Image HeaderMessageAlert { get { return ResourceUnlimited.alert_message_2x; } }

        public Image HeaderAccountNormal { get { return ResourceUnlimited.top_menu_account_normal_2x; } }
        public Image HeaderAccountHover { get { return ResourceUnlimited.top_menu_account_hover_2x; } }
        public Image HeaderAccountDown { get { return ResourceUnlimited.top_menu_account_down_2x; } }
        public Image HeaderAccountAlert { get { return ResourceUnlimited.alert_account_2x; } }

        /// <summary>
        /// Error, warning, information, question and OK each map to a pop_ image. The error entry
        /// reads pop_erro_image_2x as named.
        /// </summary>
        public Image MessageBoxError { get { return ResourceUnlimited.pop_erro_image_2x; } }
        public Image MessageBoxWarn { get { return ResourceUnlimited.pop_alert_image_2x; } }
        public Image MessageBoxInfo { get { return ResourceUnlimited.pop_info_image_2x; } }
        public Image MessageBoxQuestion { get { return ResourceUnlimited.pop_help_image_2x; } }
        public Image MessageBoxOK { get { return ResourceUnlimited.pop_ok_image_2x; } }

        /// <summary>
        /// Radio buttons have Checked, Hover and Normal images but no Down entry, unlike the check
        /// box set below.
        /// </summary>
        public Image RadioButtonChecked { get { return ResourceUnlimited.radio_down_2x; } }
        public Image RadioButtonHover { get { return ResourceUnlimited.radio_hover_2x; } }
        public Image RadioButtonNormal { get { return ResourceUnlimited.radio_normal_2x; } }

        /// <summary>
        /// Main menu entries pair a Normal image with a Hover image only.
        /// </summary>
        public Image MainMenuSettingsNormal { get { return ResourceUnlimited.settings_normal_2x; } }
        public Image MainMenuSettingsHover { get { return ResourceUnlimited.settings_hover_2x; } }
        public Image MainMenuLangNormal { get { return ResourceUnlimited.language_2x; } }
        public Image MainMenuLangHover { get { return ResourceUnlimited.language_hover_2x; } }
        public Image MainMenuUpdateNormal { get { return ResourceUnlimited.update_2x; } }
        public Image MainMenuUpdateHover { get { return ResourceUnlimited.update_hover_2x; } }
        public Image MainMenuAboutNormal { get { return ResourceUnlimited.about_us_2x; } }
        public Image MainMenuAboutHover { get { return ResourceUnlimited.about_us_hover_2x; } }
        public Image MainMenuHelpNormal { get { return ResourceUnlimited.help_2x; } }
        public Image MainMenuHelpHover { get { return ResourceUnlimited.help_hover_2x; } }
        public Image MainMenuFeedbackNormal { get { return ResourceUnlimited.feedback_2x; } }
        public Image MainMenuFeedbackHover { get { return ResourceUnlimited.feedback_hover_2x; } }

        public Image CheckBoxNormal { get { return ResourceUnlimited.check_normal_2x; } }
        public Image CheckBoxHover { get { return ResourceUnlimited.check_hover_2x; } }
        public Image CheckBoxDown { get { return ResourceUnlimited.check_down_2x; } }

        /// <summary>
        /// Both states return the same logo32 resource, which has no _2x name. NormalResourceTable
        /// uses logo16 here, so the scaled set gets its logo from a different resource rather than
        /// from a suffix.
        /// </summary>
        public Image ShowMainWinMenuNormal { get { return ResourceUnlimited.logo32; } }
        public Image ShowMainWinMenuHover { get { return ResourceUnlimited.logo32; } }

        public Image ExitMenuNormal { get { return ResourceUnlimited.exit_normal_2x; } }
        public Image ExitMenuHover { get { return ResourceUnlimited.exit_hover_2x; } }

        /// <summary>
        /// Hover and Down share one resource, so these folder buttons have no separate pressed
        /// image. The same holds for OpenDir below.
        /// </summary>
        public Image BrowseDirBtnNormal { get { return ResourceUnlimited.select_folder_2x; } }
        public Image BrowseDirBtnHover { get { return ResourceUnlimited.select_folder_hover_down_2x; } }
        public Image BrowseDirBtnDown { get { return ResourceUnlimited.select_folder_hover_down_2x; } }

        public Image OpenDirBtnNormal { get { return ResourceUnlimited.openfolder_2x; } }
        public Image OpenDirBtnHover { get { return ResourceUnlimited.openfolder_hover_down_2x; } }
        public Image OpenDirBtnDown { get { return ResourceUnlimited.openfolder_hover_down_2x; } }

        public Image MenuSubArrowNormal { get { return ResourceUnlimited.right_click_arrow_normal_2x; } }
        public Image MenuSubArrowHover { get { return ResourceUnlimited.right_click_arrow_hover_2x; } }

        /// <summary>
        /// Single images with no state variants.
        /// </summary>
        public Image AboutLogo { get { return ResourceUnlimited.aboutuslogo_2x; } }
        public Image RegisterLogo { get { return ResourceUnlimited.register_logo_2x; } }

        public Image Tick { get { return ResourceUnlimited.right_2x; } }

        /// <summary>
        /// Both tables return the same ixroro icon; only the Image members differ between the sets.
        /// Program reads this through ResMgr.Table when it builds the CommWindowInfo.
        /// </summary>
        public System.Drawing.Icon AppIcon { get { return ResourceUnlimited.ixroro; } }
    }

    /// <summary>
    /// The set used when DpiHelper.Scaled is false. It has the same members and order as
    /// LargeResourceTable and returns the resources without the _2x suffix.
    /// </summary>
    class NormalResourceTable : IResourceTable
    {
        public Image HeaderMinBtnNormal { get { return ResourceUnlimited.min_normal; } }
        public Image HeaderMinBtnHover { get { return ResourceUnlimited.min_hover; } }
        public Image HeaderMinBtnDown { get { return ResourceUnlimited.min_down; } }

        public Image HeaderMaxBtnNormal { get { return ResourceUnlimited.max_normal; } }
        public Image HeaderMaxBtnHover { get { return ResourceUnlimited.max_hover; } }
        public Image HeaderMaxBtnDown { get { return ResourceUnlimited.max_down; } }

        public Image HeaderRestoreBtnNormal { get { return ResourceUnlimited.restore_normal; } }
        public Image HeaderRestoreBtnHover { get { return ResourceUnlimited.restore_hover; } }
        public Image HeaderRestoreBtnDown { get { return ResourceUnlimited.restore_down; } }

        public Image HeaderCloseBtnNormal { get { return ResourceUnlimited.close_normal; } }
        public Image HeaderCloseBtnHover { get { return ResourceUnlimited.close_hover; } }
        public Image HeaderCloseBtnDown { get { return ResourceUnlimited.close_down; } }

        public Image HeaderMenuNormal { get { return ResourceUnlimited.top_menu_set_normal; } }
        public Image HeaderMenuHover { get { return ResourceUnlimited.top_menu_set_hover; } }
        public Image HeaderMenuDown { get { return ResourceUnlimited.top_menu_set_down; } }

        public Image HeaderMessageNormal { get { return ResourceUnlimited.message; } }
        public Image HeaderMessageHover { get { return ResourceUnlimited.message_hover; } }
        public Image HeaderMessageDown { get { return ResourceUnlimited.message_down; } }
        public Image HeaderMessageAlert { get { return ResourceUnlimited.alert_message; } }

        public Image HeaderAccountNormal { get { return ResourceUnlimited.top_menu_account_normal; } }
        public Image HeaderAccountHover { get { return ResourceUnlimited.top_menu_account_hover; } }
        public Image HeaderAccountDown { get { return ResourceUnlimited.top_menu_account_down; } }
        public Image HeaderAccountAlert { get { return ResourceUnlimited.alert_account; } }

        public Image MessageBoxError { get { return ResourceUnlimited.pop_erro_image; } }
        public Image MessageBoxWarn { get { return ResourceUnlimited.pop_alert_image; } }
        public Image MessageBoxInfo { get { return ResourceUnlimited.pop_info_image; } }
        public Image MessageBoxQuestion { get { return ResourceUnlimited.pop_help_image; } }
        public Image MessageBoxOK { get { return ResourceUnlimited.pop_ok_image; } }

        public Image RadioButtonChecked { get { return ResourceUnlimited.radio_down; } }
        public Image RadioButtonHover { get { return ResourceUnlimited.radio_hover; } }
        public Image RadioButtonNormal { get { return ResourceUnlimited.radio_normal; } }

        public Image MainMenuSettingsNormal { get { return ResourceUnlimited.settings_normal; } }
        public Image MainMenuSettingsHover { get { return ResourceUnlimited.settings_hover; } }
        public Image MainMenuLangNormal { get { return ResourceUnlimited.language; } }
        public Image MainMenuLangHover { get { return ResourceUnlimited.language_hover; } }
        public Image MainMenuUpdateNormal { get { return ResourceUnlimited.update; } }
        public Image MainMenuUpdateHover { get { return ResourceUnlimited.update_hover; } }
        public Image MainMenuAboutNormal { get { return ResourceUnlimited.about_us; } }
        public Image MainMenuAboutHover { get { return ResourceUnlimited.about_us_hover; } }
        public Image MainMenuHelpNormal { get { return ResourceUnlimited.help; } }
        public Image MainMenuHelpHover { get { return ResourceUnlimited.help_hover; } }
        public Image MainMenuFeedbackNormal { get { return ResourceUnlimited.feedback; } }
        public Image MainMenuFeedbackHover { get { return ResourceUnlimited.feedback_hover; } }

        public Image CheckBoxNormal { get { return ResourceUnlimited.check_normal; } }
        public Image CheckBoxHover { get { return ResourceUnlimited.check_hover; } }
        public Image CheckBoxDown { get { return ResourceUnlimited.check_down; } }

        /// <summary>
        /// Uses logo16 for both states, the counterpart of logo32 in the scaled set.
        /// </summary>
        public Image ShowMainWinMenuNormal { get { return ResourceUnlimited.logo16; } }
        public Image ShowMainWinMenuHover { get { return ResourceUnlimited.logo16; } }

        public Image ExitMenuNormal { get { return ResourceUnlimited.exit_normal; } }
        public Image ExitMenuHover { get { return ResourceUnlimited.exit_hover; } }

        /// <summary>
        /// As in the scaled set, Hover and Down share select_folder_hover_down here, and
        /// openfolder_hover_down below.
        /// </summary>
        public Image BrowseDirBtnNormal { get { return ResourceUnlimited.select_folder; } }
        public Image BrowseDirBtnHover { get { return ResourceUnlimited.select_folder_hover_down; } }
        public Image BrowseDirBtnDown { get { return ResourceUnlimited.select_folder_hover_down; } }

        public Image OpenDirBtnNormal { get { return ResourceUnlimited.openfolder; } }
        public Image OpenDirBtnHover { get { return ResourceUnlimited.openfolder_hover_down; } }
        public Image OpenDirBtnDown { get { return ResourceUnlimited.openfolder_hover_down; } }

        public Image MenuSubArrowNormal { get { return ResourceUnlimited.right_click_arrow_normal; } }
        public Image MenuSubArrowHover { get { return ResourceUnlimited.right_click_arrow_hover; } }

        public Image AboutLogo { get { return ResourceUnlimited.aboutuslogo; } }
        public Image RegisterLogo { get { return ResourceUnlimited.register_logo; } }

        public Image Tick { get { return ResourceUnlimited.right; } }

        /// <summary>
        /// The same icon as the scaled set.
        /// </summary>
        public Icon AppIcon { get { return ResourceUnlimited.ixroro; } }
    }

    /// <summary>
    /// Holds the one table the whole UI reads from. It has only static members, and Table has no
    /// setter, so once the static constructor has run the instance stays the same for the life of
    /// the process.
    /// </summary>
    class ResMgr
    {
        /// <summary>
        /// Assigned only in the static constructor.
        /// </summary>
        private static IResourceTable table;
        public static IResourceTable Table { get { return table; } }

        /// <summary>
        /// The runtime runs a static constructor at most once per app domain, so DpiHelper.Scaled
        /// is read a single time. The cast on the first branch gives the conditional expression a
        /// common type, since LargeResourceTable and NormalResourceTable do not convert to each
        /// other.
        /// </summary>
        static ResMgr()
        {
            // The static constructor runs on the first access to Table. In Main, that first access
            // is GetCommWindowInfo, which comes after DpiHelper.SetDpiAware, so DpiHelper.Scaled
            // is read once DPI awareness is set. Moving the first access to ResMgr before it
            // changes which table is chosen.
            table = DpiHelper.Scaled ? (IResourceTable)new LargeResourceTable() : new NormalResourceTable();
        }
    }
}
