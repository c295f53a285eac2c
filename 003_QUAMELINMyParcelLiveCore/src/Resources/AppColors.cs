/*
 * Keeps the app's colour palette as shared, read-only System.Drawing.Color values for brand, text,
 * input field, button, tab and shadow colours. Three-argument FromArgb values are fully opaque
 * with alpha 255, and four-argument ones take alpha first.
 */
using System.Drawing;

namespace QUAMELIN.MyParcelLive.Core.Resources
{
    public static class AppColors
    {
        public static readonly Color QuamelinRed = Color.FromArgb(204, 0, 0); // cc0000
        public static readonly Color QuamelinBlue = Color.FromArgb(0, 83, 155); // 00539b
        /// <summary>
        /// Alpha is 0, so this colour is fully transparent whatever its RGB parts are.
        /// </summary>
        public static readonly Color Clear = Color.FromArgb(0, 0, 0, 0); // 00000000
        public static readonly Color White = Color.White;
        public static readonly Color Black = Color.Black;
        public static readonly Color LightGray = Color.FromArgb(236, 236, 238);
        /// <summary>
        /// Alpha 128 of 255 gives LightGray's RGB at about half opacity.
        /// </summary>
        public static readonly Color LightGrayHalfAlpha = Color.FromArgb(128, 236, 236, 238);
        public static readonly Color DarkGray = Color.FromArgb(74, 74, 74);
        /// <summary>
        /// TableCellText and LighterLabel use the same RGB, but each is set on its own, so changing
        /// this value leaves them as they are.
        /// </summary>
        public static readonly Color AlmostBlack = Color.FromArgb(53, 60, 67);
        public static readonly Color LabelText = Color.FromArgb(102, 102, 102);
        public static readonly Color DefaultTextFieldBackground = Color.FromArgb(241, 244, 248);
        public static readonly Color DefaultTextFieldBorder = Color.FromArgb(157, 157, 157);
        /// <summary>
        /// Main buttons follow the brand red, so changing QuamelinRed changes them too.
        /// </summary>
        public static readonly Color EnabledMainBtnBackground = QuamelinRed;
        public static readonly Color DisabledMainBtnBackground = Color.FromArgb(204, 206, 208);
        /// <summary>
        /// The order rule above also applies here: White must be declared before this line.
        /// </summary>
        public static readonly Color EnabledMainBtnText = White;
        public static readonly Color DisabledMainBtnText = Black;
        /// <summary>
        /// Same RGB as QuamelinBlue, but kept as a separate value, so it does not follow changes to
        /// it.
        /// </summary>
        public static readonly Color HyperLinkBtnText = Color.FromArgb(0, 83, 155);
        public static readonly Color TableCellText = Color.FromArgb(53, 60, 67);
        /// <summary>
        /// Alpha 127 of 255 gives the TableCellText RGB at about half opacity.
        /// </summary>
        public static readonly Color LighterLabel = Color.FromArgb(127, 53, 60, 67); // 7F353C43
        public static readonly Color LightestLabel = Color.FromArgb(30, 30, 30); // 1e1e1e
        public static readonly Color NotSet = Color.FromArgb(164, 164, 164);
        public static readonly Color InactiveTab = Color.FromArgb(154, 157, 161);
        public static readonly Color SelectedTabLine = Color.FromArgb(41, 41, 41);
        /// <summary>
        /// Alpha 26 of 255 makes this black at roughly 10 percent opacity.
        /// </summary>
        public static readonly Color Shadow = Color.FromArgb(26, 0, 0, 0); // 1a000000
        public static readonly Color PlaceholderText = Color.FromArgb(157, 157, 157); // 9d9d9d
        public static readonly Color SelveTorRed = Color.FromArgb(218, 32, 42); // da202a
    }
}
