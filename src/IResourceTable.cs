/*
 * Names the images and the icon that ResMgr.Table supplies for one resolution. Most buttons come
 * in normal, hover and down states, while menu entries come in normal and hover only.
 */
using System.Drawing;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// The images and icon of one resolution; ResMgr.Table holds the one that suits the screen.
    /// </summary>
    interface IResourceTable
    {
        /// <summary>
        /// Caption-button images by state. Restore has its own set, separate from maximize.
        /// </summary>
        Image HeaderMinBtnNormal { get; }
        Image HeaderMinBtnHover { get; }
        Image HeaderMinBtnDown { get; }
        Image HeaderMaxBtnNormal { get; }
        Image HeaderMaxBtnHover { get; }
        Image HeaderMaxBtnDown { get; }
        Image HeaderRestoreBtnNormal { get; }
        Image HeaderRestoreBtnHover { get; }
        Image HeaderRestoreBtnDown { get; }
        Image HeaderCloseBtnNormal { get; }
        Image HeaderCloseBtnHover { get; }
        Image HeaderCloseBtnDown { get; }
        /// <summary>
        /// Header menu, message and account buttons. Message and account also have an Alert image
        /// besides their three states.
        /// </summary>
        Image HeaderMenuNormal { get; }
        Image HeaderMenuHover { get; }
        Image HeaderMenuDown { get; }
        Image HeaderMessageNormal { get; }
        Image HeaderMessageHover { get; }
        Image HeaderMessageDown { get; }
        Image HeaderMessageAlert { get; }
        Image HeaderAccountNormal { get; }
        Image HeaderAccountHover { get; }
        Image HeaderAccountDown { get; }
        Image HeaderAccountAlert { get; }
        /// <summary>
        /// One icon per message-box kind: error, warning, information and question.
        /// </summary>
        Image MessageBoxError { get; }
        Image MessageBoxWarn { get; }
        Image MessageBoxInfo { get; }
        Image MessageBoxQuestion { get; }
        /// <summary>
        /// CustomRadioButton shows Checked whenever the button is selected, then Hover, then
        /// Normal.
        /// </summary>
        Image RadioButtonChecked { get; }
        Image RadioButtonHover { get; }
        Image RadioButtonNormal { get; }
        Image MainMenuSettingsNormal { get; }
        Image MainMenuSettingsHover { get; }
        Image MainMenuLangNormal { get; }
        Image MainMenuLangHover { get; }
        /// <summary>
        /// CustomCheckBox shows Down whenever the box is checked, not only while it is pressed.
        /// </summary>
        Image CheckBoxNormal { get; }
        Image CheckBoxHover { get; }
        Image CheckBoxDown { get; }
        /// <summary>
        /// Tray menu entries. MainForm's AddMenuItem swaps to the hover image on mouse enter and
        /// back on leave.
        /// </summary>
        Image ShowMainWinMenuNormal { get; }
        Image ShowMainWinMenuHover { get; }
        Image ExitMenuNormal { get; }
        Image ExitMenuHover { get; }
        Image BrowseDirBtnNormal { get; }
        Image BrowseDirBtnHover { get; }
        Image BrowseDirBtnDown { get; }
        Image OpenDirBtnNormal { get; }
        Image OpenDirBtnHover { get; }
        Image OpenDirBtnDown { get; }
        Image RegisterLogo { get; }
        Image Tick { get; }
        /// <summary>
        /// Used as the notification-area icon.
        /// </summary>
        Icon AppIcon { get; }
    }
}
